/*
 * Defeat screen shown after a lost battle. On load it binds six buttons by child name and plays
 * the failure sound, and each button moves the UI to another session. Exit and retry route by the
 * runtime type of Globals.Instance.ActorMgr.CurScene, so one screen serves world, skin-tower,
 * copy, PVP and guild battles; a scene type with no branch makes that button do nothing. The hero,
 * equipment and rune buttons open their panels whatever the scene. Closing the screen restores the
 * main background music and calls ClearData on the actor manager.
 */
using UnityEngine;

public class GUIWorldSceneFailure : GameUISession
{
	UISprite mExit;
	UISprite mHeroUp;
	UISprite mEquipUp;
	UISprite mFuWenUp;
	UISprite mChange;
	UISprite mReCombat;
	
	/// <summary>
	/// Sends the player back to the combat selection panel, with the normal combat list for a world
	/// scene and the skin-tower list for a skin-tower scene; in any other scene nothing happens.
	/// </summary>
	void OnChangeClicked(GameObject go)
	{
        if (Globals.Instance.ActorMgr.CurScene is WorldScene)
        {
            SelectPanelData data = new SelectPanelData();
            data.type = SelectPanelType.Combat;
            GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(
                    null, false, data);
        }
        else if (Globals.Instance.ActorMgr.CurScene is SkinTowerScene)
        {
            SelectPanelData sdata = new SelectPanelData();
            sdata.type = SelectPanelType.SkinTower;
            GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(
                null, false, sdata);
        }
    }
	void OnEquipUpClicked(GameObject go)
	{
        GameUIManager.mInstance.ChangeSession<UIFurnaceSelectionPanel>(
            null, false, null);
    }
	void OnFuWenUpClicked(GameObject go)
	{
        GameUIManager.mInstance.ChangeSession<UIRuneEquipPanel>(null, false, ItemType.Hero);
    }
	void onHeroUpClicked(GameObject go)
	{
        GameUIManager.mInstance.ChangeSession<UIHeroBagPanel>(
            null, false, null);
    } 
	/// <summary>
	/// Each scene type returns to its own hub. The world scene opens the level map on the chapter
	/// of the level being challenged. Skin tower re-queries tower info. Copy and PVP switch to the
	/// main panel, then re-query their data. The two guild scenes switch to the guild lobby and
	/// request boss or copy data.
	/// </summary>
	void OnExitClicked(GameObject go)
	{
        if (Globals.Instance.ActorMgr.CurScene is WorldScene)
        {
            var map = MainCtroller._instance.m_ChallengeLevel;
            MainCtroller._instance.mapManager.ShowLevelMapPanel(false,
                false,
                map.chapterid, 
                0);
        }
        else if(Globals.Instance.ActorMgr.CurScene is SkinTowerScene)
        {
            LocalPlayer.mInstance.mSkinTowerSubSystem.RequestQueryTowerInfo(false, true);
        }
        else if (Globals.Instance.ActorMgr.CurScene is CopyScene)
        {
            GameUIManager.mInstance.ChangeSession<UIMainPanel>(null, false, null);
            LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(LocalPlayer.mInstance.mCopySubSystem.currentCopyType, LocalPlayer.mInstance.mCopySubSystem.currentActiveMapInfo);
        }
        else if (Globals.Instance.ActorMgr.CurScene is PVPScene)
        {
            GameUIManager.mInstance.ChangeSession<UIMainPanel>(null, false, null);
            LocalPlayer.mInstance.mPVPSubSystem.RequestQueryPVPInfo(true);
        }
        else if (Globals.Instance.ActorMgr.CurScene is GuildScene)
        {
            GameUIManager.mInstance.ChangeSession<UIGuildLobbyPanel>(null, false, null);
            MainCtroller._instance.guildManager.RequestQueryGuildBoss();
        }
        else if (Globals.Instance.ActorMgr.CurScene is GuildCopyScene)
        {
            GameUIManager.mInstance.ChangeSession<UIGuildLobbyPanel>(null, false, null);
            MainCtroller._instance.guildManager.RequestQueryGuildCopy();
        }
    }
	/// <summary>
	/// Transform.Find returns null for a missing child, so the prefab must contain children named
	/// Exit, HeroUp, EquipUp, FuWenUp, Change and ReCombat, or the GetComponent call throws.
	/// </summary>
	protected override void OnPostLoadGUI(object data = null)
	{
		mExit = this.transform.Find("Exit").GetComponent<UISprite>();
		mHeroUp = this.transform.Find("HeroUp").GetComponent<UISprite>();
		mEquipUp = this.transform.Find("EquipUp").GetComponent<UISprite>();
		mFuWenUp = this.transform.Find("FuWenUp").GetComponent<UISprite>();
		mChange = this.transform.Find("Change").GetComponent<UISprite>();
        mReCombat = this.transform.Find("ReCombat").GetComponent<UISprite>();

		UIEventListener.Get(mExit.gameObject).onClick = OnExitClicked;
		UIEventListener.Get(mHeroUp.gameObject).onClick = onHeroUpClicked;
		UIEventListener.Get(mFuWenUp.gameObject).onClick = OnFuWenUpClicked;
		UIEventListener.Get(mEquipUp.gameObject).onClick = OnEquipUpClicked;
		UIEventListener.Get(mChange.gameObject).onClick = OnChangeClicked;
        UIEventListener.Get(mReCombat.gameObject).onClick = OnReCombatClicked;
        // The sound plays as soon as the widgets are bound, before OnLoadedFinished, which does
        // nothing here.
        Globals.Instance.AudioMgr.PlaySound("Fail");
    }
    /// <summary>
    /// Retry does the same as exit for PVP, skin-tower and guild-copy scenes. A world scene goes
    /// straight to combat selection instead of the level map. A copy scene also stores the current
    /// map id in cacheSelectID after the query.
    /// </summary>
    void OnReCombatClicked(GameObject go)
    {
        // This PVP check stands apart from the if/else chain below, so that chain is still
        // evaluated after it matches.
        if (Globals.Instance.ActorMgr.CurScene is PVPScene)
        {
            GameUIManager.mInstance.ChangeSession<UIMainPanel>(null, false, null);
            LocalPlayer.mInstance.mPVPSubSystem.RequestQueryPVPInfo(true);
        }
        if (Globals.Instance.ActorMgr.CurScene is WorldScene)
        {
            SelectPanelData data = new SelectPanelData();
            data.type = SelectPanelType.Combat;
            GameUIManager.mInstance.ChangeSession<GUICombatSelectPanel>(
                    null, false, data);
        }
        else if (Globals.Instance.ActorMgr.CurScene is SkinTowerScene)
        {
            LocalPlayer.mInstance.mSkinTowerSubSystem.RequestQueryTowerInfo(false, true);
        }
        else if (Globals.Instance.ActorMgr.CurScene is CopyScene)
        {
            GameUIManager.mInstance.ChangeSession<UIMainPanel>(null, false, null);
            LocalPlayer.mInstance.mCopySubSystem.RequestQueryCopyInfo(LocalPlayer.mInstance.mCopySubSystem.currentCopyType,
                LocalPlayer.mInstance.mCopySubSystem.currentActiveMapInfo);
            LocalPlayer.mInstance.mCopySubSystem.cacheSelectID = 
                LocalPlayer.mInstance.mCopySubSystem.currentActiveMapInfo.mapid;
        }
        else if (Globals.Instance.ActorMgr.CurScene is GuildCopyScene)
        {
            GameUIManager.mInstance.ChangeSession<UIGuildLobbyPanel>(null, false, null);
            MainCtroller._instance.guildManager.RequestQueryGuildCopy();
        }
    }

	/// <summary>
	/// Runs as the session is torn down; the victory screen ends with the same music and ClearData
	/// calls, so both results leave the actor manager in the same state.
	/// </summary>
	protected override void OnPreDestroyGUI()
	{
        Globals.Instance.AudioMgr.PlayBackgroundMusic("MainBG", true);
        Globals.Instance.ActorMgr.ClearData();
    }
	protected override void OnLoadedFinished()
	{
	}
}
