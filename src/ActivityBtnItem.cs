/*
 * Renders one activity button and keeps it in step with the other buttons in its grid. StartInit
 * caches the child objects and the labels' default positions and subscribes to red-dot events.
 * Refresh takes an ActivityBtnData and redraws the name, icon and selection from either the
 * activity config or the token shop config. Selecting a button deselects its siblings through the
 * parent grid's data list and broadcasts ActivityRefresh.
 */
using System;
using UnityEngine;

public class ActivityBtnItem : UICustomGridItem
{
    private GameObject normalBg;
    private GameObject highLight;
    private UILabel activityName_N;
    private UILabel activityName_H;
    private GameObject redReminder;
    private GameObject activityIcon;
    private ActivityBtnData btnData;
    private GameObject redDot;
    private Vector3 defaultNLabelPos;
    private Vector3 defaultHLabelPos;

    public void StartInit()
    {
        // StartInit must run before Refresh, because every later method uses the objects found
        // here.
        redDot = GameUtils.FindDeepChild(this.gameObject, "Red").gameObject;
        normalBg = GameUtils.FindDeepChild(this.gameObject, "NormalBg").gameObject;
        highLight = GameUtils.FindDeepChild(this.gameObject, "HighLight").gameObject;
        activityName_N = GameUtils.FindDeepChild<UILabel>(this.gameObject, "ActivityName_N");
        activityName_H = GameUtils.FindDeepChild<UILabel>(this.gameObject, "ActivityName_H");
        defaultNLabelPos = activityName_N.transform.localPosition;
        defaultHLabelPos = activityName_H.transform.localPosition;
        redReminder = GameUtils.FindDeepChild(this.gameObject, "RedReminder").gameObject;
        activityIcon = GameUtils.FindDeepChild(this.gameObject, "ActivityIcon").gameObject;

        this.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(BtnClick));

        Singleton<EventManager>.Instance.AddEventListener(EventId.RefreshActivityRedDot, RedDotRefresh);
    }

    public override void Refresh(object data)
    {
        // Null data re-renders the current btnData. The same data object passed again returns at
        // once, skipping both the redraw and the red-dot update.
        if (data != null)
        {
            if (btnData == (ActivityBtnData)data)
            {
                return;
            }
            btnData = (ActivityBtnData)data;
        }
        RefreshData();
        RedDotRefresh();
    }

    void RedDotRefresh()
    {
        if (redDot != null)
        {
            redDot.SetActive(Singleton<ActivityManager>.Instance.IsShowRedDot((UInt32)btnData.GetID()));
        }
    }

    void RefreshData()
    {
        normalBg.SetActive(true);
        highLight.SetActive(false);
        redReminder.SetActive(false);
        if (!btnData.isLimitShop)
        {
            cylemex.ACTIVITY _config = Singleton<ExcelReadManager>.Instance.GetActivityInfoById((uint)btnData.GetID());
            string iconName = string.Empty;
            // Tab type 8 uses a fixed sprite and keeps the widget's current size. Any other type
            // builds the sprite name from the number, so tab_type 3 gives ActivityIcon_3, and then
            // MakePixelPerfect resizes the widget to that sprite.
            if (_config.tab_type == 8)
            {
                iconName = "40_0034";
            }
            else
            {
                iconName = $"ActivityIcon_{_config.tab_type}";
            }
            activityIcon.GetComponent<UISprite>().spriteName = iconName;
            if (_config.tab_type != 8)
            {
                activityIcon.GetComponent<UIWidget>().MakePixelPerfect();
            }
        
            activityName_N.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(_config.name);
            activityName_H.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(_config.name);
            // Festival type 1 hides the icon and moves both labels to the slots from the data. Any
            // other type restores the saved default positions, since the same item may be
            // refreshed with different data.
            if (_config.festival_type == 1)
            {
                activityIcon.SetActive(false);
                activityName_N.transform.localPosition = btnData.mNLabelSlot;
                activityName_H.transform.localPosition = btnData.mHLabelSlot;
            }
            else
            {
                activityIcon.SetActive(true);
                activityName_N.transform.localPosition = defaultNLabelPos;
                activityName_H.transform.localPosition = defaultHLabelPos;
            }
        }
        else
        {
            cylemex.TOKENSHOP _config = Singleton<ExcelReadManager>.Instance.GetTokenShopInfo(btnData.shopItemId);
            // The shop name text holds several names separated by ';' and shopIndex picks one. For
            // example, the text A;B;C with shopIndex 1 shows B.
            string[] txt = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(_config.nameKEY).Split(';');
            activityName_N.text = txt[btnData.shopIndex];
            activityName_H.text = txt[btnData.shopIndex];
        }
        SelectState(btnData.isSelect);
    }

    public void SelectState(bool state = true)
    {
        // Selecting a button that is already highlighted does nothing, so repeat clicks send no
        // duplicate event.
        if (state && highLight.activeSelf)
        {
            return;
        }
        normalBg.SetActive(!state);
        highLight.SetActive(state);
        if (state)
        {
            // Every other button in the parent grid's data list that has a live object is set to
            // false. That call only swaps its backgrounds, so it cannot recurse.
            var list = this.transform.parent.GetComponent<ActivityBtnGrid>().mDatas;
            foreach (BaseData _item in list)
            {
                if (_item.go != null && _item.go != gameObject)
                {
                    _item.go.GetComponent<ActivityBtnItem>().SelectState(false);
                }
            }
            // An ID of 0 sends the shop item id in the event instead of the activity id.
            if(btnData.GetID() == 0)
            {
                Singleton<EventManager>.Instance.DispachEvent(EventId.ActivityRefresh, btnData.shopItemId);
            }
            else
            {
                Singleton<EventManager>.Instance.DispachEvent(EventId.ActivityRefresh, (UInt32)btnData.GetID());
            }
        } 
    }

    void BtnClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        SelectState(true);
    }

    private void OnDestroy()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshActivityRedDot);
    }
}
