using System.Collections.Generic;
using cylemex;

/// <summary>
/// 常规活动: one button per regular activity (ACTIVITY.festival_type 0) of ACTIVITY_SET whose dates
/// hold the server time, the first one selected. The selected button's activity opens in Content
/// as the page its tab type picks (ActivityManager.ChangeActivity); each button keeps its own red
/// dot.
/// </summary>
public class UIRegularActivityPanel : UIActivityTabPanel
{
    protected override void InitBtnData()
    {
        List<ACTIVITY_SET> _set = Singleton<ExcelReadManager>.Instance.GetActivitySetList();
        bool isFirst = true;
        for (int i = 0; i < _set.Count; i++)
        {
            ACTIVITY _info = Singleton<ExcelReadManager>.Instance.GetActivityInfoById(_set[i].activity_id);
            // Festival and seven-day activities have panels of their own.
            if (_info == null || _info.festival_type != 0 || !IsRunning(_set[i]))
            {
                continue;
            }
            ActivityBtnData _btnData = new ActivityBtnData(_info.id);
            _btnData.isSelect = isFirst;
            isFirst = false;
            btnGrid.AddData(_btnData);
        }
    }
}
