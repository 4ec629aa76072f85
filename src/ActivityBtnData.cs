/*
 * Holds the data for one activity panel button: the activity or token-shop item it shows, its
 * selection flag, and the label positions used when an activity hides its icon.
 */
using System;
using UnityEngine;

public class ActivityBtnData : BaseData
{
    public Boolean isLimitShop = false;
    private UInt32 activityId;
    public UInt32 shopItemId;
    public UInt32  shopIndex; 
    public Boolean isSelect;
    public Vector3 mHLabelSlot;
    public Vector3 mNLabelSlot;
    public ActivityBtnData(UInt32 activityId = 0, UInt32 shopItemId = 0, Vector3 h_LabelSlot = new Vector3(), Vector3 n_LabelSlot = new Vector3())
    {
        this.activityId = activityId;
        this.shopItemId = shopItemId;
        mHLabelSlot = h_LabelSlot;
        mNLabelSlot = n_LabelSlot;
    }

    public override ulong GetID()
    {
        return activityId;
    }
}
