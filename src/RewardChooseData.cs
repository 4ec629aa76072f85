using System;

/// <summary>
/// What UIRewardChoosePopup offers: the activity, the entry of its reward list (index) and that
/// entry's text ("flag|reward id|reward id…", the flag first). callBack gets 1 once the chosen
/// reward has been claimed.
/// </summary>
public class RewardChooseData
{
    public cylemex.ACTIVITY activity;
    public int index;
    public string reward;
    public Action<uint> callBack;
}
