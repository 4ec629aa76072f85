/*
 * Opens the help popup and fills it with text chosen by a key. Each public Show method first calls
 * ShowHelpPop, which creates the popup through GUIPopupManager at the given sort order and resets
 * it. It then looks up text in ExcelReadManager by text key, or in StringManager by string key,
 * and queues it with AddLabel. The rows appear when the popup's opening tween finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpManager : Singleton<HelpManager>
{
	private GameObject helpPopupObj;

	private UIHelpPopup uiHelpPopup;

	/// <summary>
	/// The order argument reaches only CreatePopup; on the else branch the existing popup is reused
	/// and the order is ignored.
	/// </summary>
	private void ShowHelpPop(int order = 0)
	{
		if (this.helpPopupObj == null)
		{
			this.uiHelpPopup = GUIPopupManager.Instance.CreatePopup<UIHelpPopup>(null, null, false, false, order);
			this.uiHelpPopup.RefreshTable();
		}
		else
		{
			this.uiHelpPopup.gameObject.SetActive(true);
			this.uiHelpPopup = this.helpPopupObj.GetComponentInChildren<UIHelpPopup>();
			this.uiHelpPopup.RefreshTable();
		}
	}

	public void ShowDispatchHelp()
	{
		this.ShowHelpExcelTextInfo("tavernhelpKEY", 0);
	}

	public void ShowDrawCardsHelp()
	{
		this.ShowHelpExcelTextInfo("drawcardhelpKEY", 0);
	}

	public void ShowDrawCardsProbability()
	{
		this.ShowHelpPop(0);
		// The value of setting 68 is itself a text key, which is then resolved to the displayed
		// string.
		string textStringByKey = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetSettingByID(68u).value);
		this.uiHelpPopup.AddLabel(textStringByKey);
	}

	public void ShowSkinTowerHelp()
	{
		this.ShowHelpExcelTextInfo("towerhelpKEY", 15);
	}

	public void ShowStartLevelHelp()
	{
		this.ShowHelpByString("StartLevelHelp", 0);
	}

	public void ShowStartCombatHelp()
	{
		this.ShowHelpByString("StartCombatHelp", 0);
	}

	public void ShowRogueLikeHelp()
	{
		this.ShowHelpExcelTextInfo("roguelikehelpKEY", 0);
	}

	public void ShowHeroDevourHelp(int order)
	{
		this.ShowHelpExcelTextInfo("halohelpKEY", order);
	}

	public void ShowRuneIntensifyHelp()
	{
		this.ShowHelpExcelTextInfo("runeuphelpKEY", 0);
	}

	public void ShowBigMonthCardHelp(uint para1, uint para2, uint para3)
	{
		this.ShowHelpByString("BigMonthCardHelp", para1, para2, para3);
	}

	public void ShowSmallMonthCardHelp(uint para1, uint para2, uint para3)
	{
		this.ShowHelpByString("SmallMonthCardHelp", para1, para2, para3);
	}

	public void ShowGoddessInfoHelp()
	{
		this.ShowHelpExcelTextInfo("goddesshelpKEY", 0);
	}

	public void ShowHelpExcelTextInfo(string key, int sortOrder = 0)
	{
		this.ShowHelpPop(sortOrder);
		string textStringByKey = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(key);
		this.uiHelpPopup.AddLabel(textStringByKey);
	}

	public void ShowHelpByString(string key, uint para1, uint para2, uint para3)
	{
		this.ShowHelpPop(0);
		// The looked-up string is a composite format string; para1 to para3 fill {0}, {1} and {2}.
		string content = string.Format(Singleton<StringManager>.Instance.GetString(key), para1, para2, para3);
		this.uiHelpPopup.AddLabel(content);
	}

	/// <summary>
	/// Overload for strings with no parameters; the uint overload is chosen whenever three numbers
	/// are passed.
	/// </summary>
	public void ShowHelpByString(string stringKey, int order = 0)
	{
		this.ShowHelpPop(order);
		string @string = Singleton<StringManager>.Instance.GetString(stringKey);
		this.uiHelpPopup.AddLabel(@string);
	}
}
