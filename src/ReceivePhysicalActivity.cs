/*
 * Declares widget fields for an activity panel whose init and refresh steps do nothing.
 */
using UnityEngine;

public class ReceivePhysicalActivity : BaseActivity
{
    UISprite mBG;
    UISprite mReward;
    UILabel mTitle;
    UILabel mTime;

    public override void InitContent()
    {
        
    }

    public override void RefreshContent()
    {
        
    }
}
