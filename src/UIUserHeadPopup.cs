/*
 * Lets the player pick a head image or a head frame through two toggled tabs. Switching a tab on
 * clears that tab's grid and rebuilds one entry per table record of the matching image type, 2 for
 * heads and 1 for frames. It resets the scroll view once the grid has laid them out. Each entry's
 * click sends a head change request that keeps the other half of the current head and frame pair
 * unchanged.
 */
using UnityEngine;

public class UIUserHeadPopup : GUIPopupBase
{
    private UIButton backBtn;

    private UIToggle headToggle;
    private UIToggle headFrameToggle;

    private UIGrid headGrid;
    private UIGrid frameGrid;

    private GameObject headObj;
    private GameObject headFrameObj;

    /// <summary>
    /// Holds the setup method of the most recently built entry helper; it is replaced each time a
    /// tab is rebuilt.
    /// </summary>
    DelegateHandler handler;

    public override void OnInit(object message = null)
    {
        InitObject();
        EventBind();
        // Called after EventBind so turning the head tab on reaches HeadToggleClick and builds the
        // head list when the popup opens.
        headToggle.Set(true);
        headFrameToggle.Set(false);
    }

    private void InitObject() {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        headToggle = GameUtils.FindDeepChild<UIToggle>(gameObject, "HeadToggle");
        headFrameToggle = GameUtils.FindDeepChild<UIToggle>(gameObject, "HeadFrameToggle");

        headGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "HeadGrid");
        frameGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "FrameGrid");

        headObj = ResourcesLoader.Load<GameObject>("UserPanel/UserHead");
        headFrameObj = ResourcesLoader.Load<GameObject>("UserPanel/UserHeadFrame");
    }

    private void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, BackClick);
        EventDelegate.Add(headToggle.onChange, HeadToggleClick);
        EventDelegate.Add(headFrameToggle.onChange, HeadFrameToggleClick);
    }

    private void HeadToggleClick()
    {
        // Only the tab that became active rebuilds; the change call for a tab turning off does
        // nothing.
        if (headToggle.value) {
            frameGrid.gameObject.SetActive(false);
            headGrid.gameObject.SetActive(true);

            // Old entries are destroyed first so repeated switching does not stack duplicates.
            NGUITools.DestroyChildren(headGrid.transform);

            if (headObj == null) { 
                Debug.LogError("HeadObj Load Error");
            }

            // One helper object serves every entry: StartInit runs once per spawned child and
            // reassigns the helper's icon field each time, while each click closure captures its
            // own image record.
            UserHeadItem uhi = new UserHeadItem();
            handler = new DelegateHandler(uhi.StartInit);

            var list = Singleton<ExcelReadManager>.Instance.GetHeadImageByType(2u);
            foreach (var data in list) { 
                GameObject go = NGUITools.AddChild(headGrid.gameObject, headObj);
                handler(go, data);
            }

            // Resetting the scroll view after the grid repositions keeps the new list from opening
            // at the previous scroll offset.
            headGrid.onReposition = delegate()
            {
                headGrid.GetComponentInParent<UIScrollView>().ResetPosition();         
            };

            // Asks the grid to lay its children out on its next update, which then runs
            // onReposition.
            headGrid.repositionNow = true;
        }
     }

    private void HeadFrameToggleClick()
    {
        if (headFrameToggle.value) {
            frameGrid.gameObject.SetActive(true);
            headGrid.gameObject.SetActive(false);

            NGUITools.DestroyChildren(frameGrid.transform);

            if (headFrameObj == null)
            {
                Debug.LogError("HeadFrameObj Load Error");
            }
            UserHeadFrameItem uhfi = new UserHeadFrameItem();
            handler = new DelegateHandler(uhfi.StartInit);

            var list = Singleton<ExcelReadManager>.Instance.GetHeadImageByType(1u);
            foreach (var data in list)
            {
                GameObject go = NGUITools.AddChild(frameGrid.gameObject, headFrameObj);
                handler(go, data);
            }

            frameGrid.onReposition = delegate ()
            {
                frameGrid.GetComponentInParent<UIScrollView>().ResetPosition();
            };

            frameGrid.repositionNow = true;
        }
    
    }

    private void BackClick()
    {
        DoClose();
    }

    public override void PreClose()
    {
    }

    private class UserHeadItem {
        private UISprite icon;

        public UserHeadItem() { }

        public void StartInit(GameObject obj , object data)
        {
            cylemex.IMAGE info = new cylemex.IMAGE();
            info = data as cylemex.IMAGE;
            InitObject(obj);
            Refresh(info);
            ItemCLick(obj , info);
        }

        private void InitObject(GameObject obj) {
            icon = GameUtils.FindDeepChild<UISprite>(obj, "Icon");
        }

        private void Refresh(cylemex.IMAGE image) {
            icon.spriteName = image.path;
        }

        private void ItemCLick(GameObject obj, cylemex.IMAGE image) {
            EventDelegate.Add(obj.GetComponent<UIButton>().onClick, delegate ()
            {
                // Sends the chosen image id as the new head together with the current frame id, so
                // only the head changes.
                MainCtroller._instance.userManager.ModifyHeadRequest(image.id, MainCtroller._instance.m_UserInfo.u_headframe);
            });
        }
    }

    private class UserHeadFrameItem
    {
        private UISprite icon;
        private UIButton unlock;

        public UserHeadFrameItem() { }

        public void StartInit(GameObject obj, object data)
        {
            cylemex.IMAGE info = new cylemex.IMAGE();
            info = data as cylemex.IMAGE;
            InitObject(obj);
            Refresh(info);
            ItemCLick(obj, info);
        }

        private void InitObject(GameObject obj)
        {
            icon = GameUtils.FindDeepChild<UISprite>(obj, "Icon");
            unlock = GameUtils.FindDeepChild<UIButton>(obj, "Unlock");
        }

        private void UnlockClick() {

        }

        private void Refresh(cylemex.IMAGE image)
        {
            icon.spriteName = image.path;
        }

        private void ItemCLick(GameObject obj, cylemex.IMAGE image)
        {
            EventDelegate.Add(obj.GetComponent<UIButton>().onClick, delegate ()
            {
                // Mirror of the head item: it keeps the current head id and sends the chosen image
                // id as the new frame.
                MainCtroller._instance.userManager.ModifyHeadRequest(MainCtroller._instance.m_UserInfo.u_headid, image.id);
            });
        }
    }
}
