/*
 * Confirm popup with a do-not-remind toggle. OnInit keeps the caller's SweepExpOverflowParameter,
 * finds the label, button and toggle, wires them and sets fixed text. Confirm runs the parameter's
 * confirmEvent and then closes. The toggle writes the alert setting on each change, and closing
 * saves the cache when GameCache.UpdateNow is set.
 */
using System;
using UnityEngine;

public class UISweepExpOverflowPopup : GUIPopupBase
{
	private UILabel contentLabel;

	private UIButton confirmBtn;

	private UIToggle noRemindToggle;

	private SweepExpOverflowParameter parameter;

	public override void OnInit(object message = null)
	{
		if (message != null)
		{
			this.parameter = (message as SweepExpOverflowParameter);
		}
		this.InitObject();
		this.EventAdd();
		this.StartRefresh();
	}

	private void InitObject()
	{
		this.contentLabel = GameUtils.FindDeepChild<UILabel>(base.gameObject, "ContentLabel", true);
		this.confirmBtn = GameUtils.FindDeepChild<UIButton>(base.gameObject, "ConfirmBtn", true);
		this.noRemindToggle = GameUtils.FindDeepChild<UIToggle>(base.gameObject, "NoRemindToggle", true);
	}

	private void EventAdd()
	{
		// Set replaces existing click handlers, whereas Add appends, so the button carries
		// ConfirmClick alone.
		EventDelegate.Set(this.confirmBtn.onClick, new EventDelegate.Callback(this.ConfirmClick));
		this.noRemindToggle.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.RefreshCache)));
	}

	private void StartRefresh()
	{
		this.contentLabel.text = "扫荡后有角色无法获取满额经验是否继续？";
	}

	private void ConfirmClick()
	{
		if (this.parameter.confirmEvent != null)
		{
			this.parameter.confirmEvent();
		}
		this.BackClick();
	}

	private void RefreshCache()
	{
		// Checked stores 0 plus the current Unix time; unchecked stores 1 and leaves the stored
		// time as it was.
		if (this.noRemindToggle.value)
		{
			GameSetting.SetSweepExpOverflowAlert(0u);
			GameSetting.SetCloseExpOverflowAlertTime(GameUtils.GetUnixTime(DateTime.Now));
		}
		else
		{
			GameSetting.SetSweepExpOverflowAlert(1u);
		}
	}

	public void BackClick()
	{
		GUIPopupManager.Instance.ClosePopUp<UISweepExpOverflowPopup>("UISweepExpOverflowPopup");
	}

	public override void PreClose()
	{
		if (GameCache.UpdateNow)
		{
			GameCache.UpdateNow = false;
			GameCache.SaveCacheData();
		}
	}
}
