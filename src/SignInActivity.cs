/*
 * Builds the sign-in list as a page of 30 rows chosen by the sign-in day count. Only rows whose
 * index falls in the current block of 30 are added. Each row gets the sign-in days, the login days
 * (attribute 5003) and a received bit taken relative to the page.
 */
using System;
using UnityEngine;


public class SignInActivity : BaseActivity
{
    UISprite titleSprite;
    UISignItemGrid signInGrid;
    /// <summary>
    /// This initializer runs when the component is created, so the value is read once and not
    /// refreshed later.
    /// </summary>
    ulong signDay = MainCtroller._instance.GetUserAttr(5007);
    public override void InitContent()
    {
        InitObject();
        InitSignInGrid();
    }

    void InitObject()
    {
        titleSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "TitleSprite");
    }

    void InitSignInGrid()
    {
        signInGrid = GameUtils.FindDeepChild(gameObject, "ItemGrid").gameObject.AddComponent<UISignItemGrid>();

        signInGrid.arrangement = UICustomGrid.Arrangement.Vertical;
        signInGrid.maxPerLine = 1;
        signInGrid.cellHeight = 129;
        signInGrid.gapHeight = 10;
        InitBtnData();
    }

    void InitBtnData()
    {
        // Example: signDay 45 gives index 1, so rows 30 to 59 are shown. Row 30 uses bit 0 because
        // the bits are read as i % 30.
        uint index = (uint)signDay / 30;

        string[] condition = mActivity.condition.Split(';');

        for (int i = 0; i < condition.Length; i++)
        {
            if (i >= index * 30 && i < (index + 1) * 30)
            {
                UISignItemData data = new UISignItemData(mActivity, (uint)i);
                data.signDays = signDay;
                data.loginDays = MainCtroller._instance.GetUserAttr(5003);
                data.received = (uint)BitValue(i % 30);
                signInGrid.AddData(data);
            }
        }

        signInGrid.SetFocus(0);
    }

    public override void RefreshContent()
    {

    }

    public override void DestroyContent()
    {
    }
}
