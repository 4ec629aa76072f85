/*
 * Shows a reward popup near the UI element that was clicked. CreatPopup loads the prefab, adds it
 * under "UI Root" at panel depth 50, attaches this component and sets its position. The caller
 * then calls OnShow with reward ids, which fills the grid and widens the background. Clicking the
 * popup's root destroys it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShowRewardPopup : MonoBehaviour
{
    UISprite bg;
    GameObject grid;

    UIWidget rewardFrame;

    public static ShowRewardPopup CreatPopup(Transform clickObj, bool isUp = true, int offsetY = 10)
    {
        // When the prefab fails to load, an error is logged and null is returned, so callers must
        // check the result before calling OnShow.
        GameObject popupObj = ResourcesLoader.Load<GameObject>("RewardPanel/ShowRewardPopup");
        if (popupObj == null)
        {
            Debug.LogError("Load ShowRewardPopup Error");
            return null;
        }

        GameObject curPopup = NGUITools.AddChild(GameObject.Find("UI Root"), popupObj);
        curPopup.GetComponent<UIPanel>().depth = 50;
        ShowRewardPopup popup = curPopup.AddComponent<ShowRewardPopup>();
        popup.OnInit();
        popup.RefreshPosition(clickObj, isUp, offsetY);
        return popup;
    }

    void OnInit()
    {
        bg = transform.Find("RewardFrame/Bg").GetComponent<UISprite>();
        grid = transform.Find("RewardFrame/Grid").gameObject;
        rewardFrame = transform.Find("RewardFrame").GetComponent<UIWidget>();
        // The listener sits on the popup's root object, so a click on it closes the whole popup.
        UIEventListener.Get(gameObject).onClick = OnBgClick;
    }

    void RefreshPosition(Transform clickobj, bool isUp, int offsetY)
    {
        // The frame is temporarily made a child of the clicked object so that its localPosition is
        // relative to that object. It is then moved back under the popup while keeping its world
        // position.
        rewardFrame.transform.parent = clickobj;
        // Half of each height, using integer division. Example: frame height 100 and widget height
        // 60 give 80, and with isUp and offsetY 10 the frame sits 90 above the object's center.
        float localdy = rewardFrame.height / 2 + clickobj.GetComponent<UIWidget>().height / 2;
        if (isUp)
        {
            rewardFrame.transform.localPosition = new Vector3(0, localdy + offsetY, 0);
        }
        else
        {
            rewardFrame.transform.localPosition = new Vector3(0, -localdy - offsetY, 0);
        }
        rewardFrame.transform.parent = this.transform;
    }

    public void OnShow(params string[] rewardid)
    {
        List<CommonRewardItem> list = GameUtils.CreatReward(grid, rewardid, true, 0.8f);
        grid.GetComponent<UIGrid>().repositionNow = true;

        // The background is 200 wide for at most two items, 300 for three and 400 for four. With
        // more items the width is left unchanged.
        if (list.Count <= 2)
        {
            bg.GetComponent<UIWidget>().width = 200;
        }
        else if (list.Count == 3)
        {
            bg.GetComponent<UIWidget>().width = 300;
        }
        else if (list.Count == 4)
        {
            bg.GetComponent<UIWidget>().width = 400;
        }
    }

    void OnBgClick(GameObject go)
    {
        Destroy(gameObject);
    }
}
