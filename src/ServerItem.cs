/*
 * Server list for the login panel. ServerItemGrid creates ServerItem rows from a prefab that is
 * loaded once. Each row shows one server's name and status sprites and passes clicks to the
 * callback the grid held when the row was made.
 */
using System;
using System.Text;
using UnityEngine;
using cylemex;

public class ServerItemData : BaseData
{
    public ServerData msgGameServer;
}

public class ServerItem : UICustomGridItem
{
    public delegate void VoidCallBack(ServerItem go);
    /// <summary>
    /// Called with the clicked row; while it is null, clicks do nothing.
    /// </summary>
    public VoidCallBack OnIconClickEvent = null;

    private UILabel mServerName;
    private UISprite mBusy;
    private UISprite mHot;
    private UILabel mBaoMan;

    public ServerItemData Data;

    void OnServerNameClicked(GameObject go)
    {
        if (OnIconClickEvent != null)
        {
            this.OnIconClickEvent(this);
        }
    }

    public override void Refresh(object data)
    {
        // Refreshing with the same data object is skipped, so a row redraws only when given a
        // different instance.
        if (data == (object)this.Data)
        {
            return;
        }
        Data = (ServerItemData)data;
        // Each status sets the indicator colour and an optional badge; a status outside the four
        // cases leaves both sprites as they were.
        switch ((ServerData.ServerStatus)Data.msgGameServer.Status)
        {
            case ServerData.ServerStatus.Normal: //feibusy
                mBusy.spriteName = "green";
                mHot.spriteName = string.Empty;
                break;
            case ServerData.ServerStatus.Busy://busy:
                mBusy.spriteName = "red";
                mHot.spriteName = "HOT";
                mHot.MakePixelPerfect();
                break;
            case ServerData.ServerStatus.Fluency://youchang
                mBusy.spriteName = "red";
                mHot.spriteName = string.Empty;
                break;
            case ServerData.ServerStatus.Maintenance://weihu
                mBusy.spriteName = "orange";
                mHot.spriteName = "weihu";
                mHot.MakePixelPerfect();
                break;
        }
        // New servers get their name through the Server_1 format string.
        if (Data.msgGameServer.NewServer)
        {
            mServerName.text =  Singleton<StringManager>.Instance.GetString("Server_1", Data.msgGameServer.Name);
        }
        else
        {
            mServerName.text = Data.msgGameServer.Name;
        }
    }


    /// <summary>
    /// Looks up child widgets by name; must run before Refresh.
    /// </summary>
    internal void Init()
    {
        mServerName = this.transform.Find("Name").GetComponent<UILabel>();
        mBusy = this.transform.Find("busy").GetComponent<UISprite>();
        mHot = this.transform.Find("hot").GetComponent<UISprite>();
        mBaoMan = this.transform.Find("baoman").GetComponent<UILabel>();

        UIEventListener.Get(this.gameObject).onClick += OnServerNameClicked;
    }
}

public class ServerItemGrid : UICustomGrid
{
    UnityEngine.Object go = null;
    public ServerItem.VoidCallBack OnIconClickEvent = null;

    protected override UICustomGridItem CreateGridItem()
    {
        return this.AddOneTragetItem();
    }

    ServerItem AddOneTragetItem()
    {
        // The prefab is loaded for the first row and cached in go for every later row.
        if (this.go == null)
        {
            this.go = ResourcesLoader.Load<GameObject>("LoginPanel/ServerItem");
        }
        GameObject obj = (GameObject)GameObject.Instantiate(this.go);
        obj.transform.parent = this.gameObject.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        var item = obj.AddComponent<ServerItem>();
        item.Init();
        // This copies the grid's current callback; assigning another callback to the grid later
        // does not reach rows already made.
        item.OnIconClickEvent += this.OnIconClickEvent;
        // Lets a drag that starts on a row scroll the enclosing list.
        obj.AddComponent<UIDragScrollView>();
        return item;
    }
}
