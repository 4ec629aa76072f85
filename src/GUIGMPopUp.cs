using UnityEngine;

/// <summary>
/// The GM (game master) popup that the G key opens from GameUIManager. No GM request exists in the
/// protocol, so it only opens; BackBtn closes it (it opens without closing on a background tap).
/// </summary>
public class GUIGMPopUp : GUIPopupBase
{
    private UIButton backBtn;

    public override void OnInit(object message = null)
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        EventDelegate.Add(backBtn.onClick, BackClick);
    }

    private void BackClick()
    {
        DoClose();
    }
}
