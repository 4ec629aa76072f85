/*
 * Help popup that shows queued text as rows of a UITable. AddLabel only stores strings.
 * RefreshTable clears the old rows and starts a 0.3-second scale-up, and when that tween finishes,
 * ScaleFinish builds one HelpLabelItem row per stored string and repositions the table. The popup
 * closes through BackClick, from either the back button or the background.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHelpPopup : GUIPopupBase
{
	private UIButton fadeBg;

	private UIButton backBtn;

	private UITable helpLabelTable;

	private GameObject helpLabelItem;

	private List<string> labelList = new List<string>();

	public override void OnInit(object message = null)
	{
		this.fadeBg = GameUtils.FindDeepChild<UIButton>(base.gameObject, "FadeBg", true);
		this.backBtn = GameUtils.FindDeepChild<UIButton>(base.gameObject, "BackBtn", true);
		this.helpLabelTable = GameUtils.FindDeepChild<UITable>(base.gameObject, "Table", true);
		this.helpLabelItem = ResourcesLoader.Load<GameObject>("Prefabs/HelpLabelItem");
		EventDelegate.Add(this.backBtn.onClick, new EventDelegate.Callback(this.BackClick));
		EventDelegate.Add(this.fadeBg.onClick, new EventDelegate.Callback(this.BackClick));
	}

	public void AddLabel(string content)
	{
		this.labelList.Add(content);
	}

	private void InstantiateLabel()
	{
		foreach (string text in this.labelList)
		{
			GameObject gameObject = NGUITools.AddChild(this.helpLabelTable.gameObject, this.helpLabelItem);
			gameObject.GetComponent<UILabel>().text = text;
		}
		// Clearing the queue lets the next opening start empty.
		this.labelList.Clear();
	}

	public void ScaleFinish()
	{
		this.InstantiateLabel();
		this.helpLabelTable.repositionNow = true;
	}

	public void RefreshTable()
	{
		NGUITools.DestroyChildren(this.helpLabelTable.transform);
		base.transform.localScale = Vector3.zero;
		TweenScale tweenScale = TweenScale.Begin(base.gameObject, 0.3f, Vector3.one);
		tweenScale.method = UITweener.Method.QuartEaseOut;
		// Cleared first so that reopening the same popup does not register ScaleFinish twice and
		// build every row twice.
		tweenScale.onFinished.Clear();
		tweenScale.onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.ScaleFinish)));
		this.fadeBg.gameObject.SetActive(true);
	}

	private void BackClick()
	{
		Globals.Instance.AudioMgr.PlaySound("Click");
		this.fadeBg.gameObject.SetActive(false);
		base.DoClose();
	}
}
