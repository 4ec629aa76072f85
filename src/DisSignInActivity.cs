/*
 * Builds a vertical sign-in list with one row per ';'-separated condition entry. Each row carries
 * the login day count from user attribute 5003 and its own claim bit. The grid is attached and
 * filled once in InitContent; RefreshContent does nothing, so rows change only through the items
 * themselves.
 */
using UnityEngine;
using DG.Tweening;

public class DisSignInActivity : BaseActivity
{
    private UISprite titleSprite;

    private DisSignInItemGrid signInGrid;

    private ulong signDay;

    public override void InitContent()
    {
        // Read before the grid is built, because InitBtnData copies it into every row.
        signDay = MainCtroller._instance.GetUserAttr(5003);

        InitObject();
        InitSignInGrid();
    }
    private void InitObject()
    {
        titleSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "TitleSprite");
    }
    private void InitSignInGrid()
    {
        signInGrid = GameUtils.FindDeepChild(gameObject, "ItemGrid").gameObject.AddComponent<DisSignInItemGrid>();
        signInGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        signInGrid.maxPerLine = 1;

        signInGrid.cellHeight = 129f;
        signInGrid.gapHeight = 10f;

        InitBtnData();

    }
    private void InitBtnData(ulong focus = 0)
    {
        string[] conditions = mActivity.condition.Split(';');
        for (int i = 0; i < conditions.Length; i++)
        {
            DisSignInItemData data = new DisSignInItemData(mActivity, i);
            data.loginDays = signDay;
            data.received = (uint)BitValue(i);
            signInGrid.AddData(data);

        }
        signInGrid.SetFocus(focus);
    }
    public override void RefreshContent()
    {
    }
    public override void DestroyContent()
    {
    }
}
