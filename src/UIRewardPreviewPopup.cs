/*
 * Fills a grid with reward description entries: six DollDes items initialized with 1 through 5 and
 * then 0; the back button closes the popup.
 */
using cylemex;
using UnityEngine;

public class UIRewardPreviewPopup : GUIPopupBase
{

    //返回
    private UIButton backBtn;

    private UIScrollView scrollView;
    private UIGrid grid;

    private GameObject rewardPreview;

    public override void OnInit(object message = null)
    {
        InitObject();

        InitRewardPreview();
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
        scrollView = GameUtils.FindDeepChild<UIScrollView>(gameObject, "Scroll");
        grid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid");

        rewardPreview = ResourcesLoader.Load<GameObject>("Kursaal/DollDes");

        EventDelegate.Add(backBtn.onClick, DoClose);
    }

    private void InitRewardPreview()
    {
        // The grid is cleared first, so rebuilding does not stack entries.
        NGUITools.DestroyChildren(grid.transform);

        for (int i = 1; i < 6; i++)
        {
            GameObject obj = NGUITools.AddChild(grid.gameObject, rewardPreview);
            var item = obj.AddComponent<DollDes>();
            item.StartInit(i);
        }
        // The entry initialized with 0 is added after the loop, so it always comes last.
        GameObject objSP = NGUITools.AddChild(grid.gameObject, rewardPreview);
        var itemSP = objSP.AddComponent<DollDes>();
        itemSP.StartInit(0);
    }

    public override void PreClose()
    {

    }
}
