/*
 * Maps UI type names to the resource folder that holds their asset, so other code can turn a Type
 * into a load path. InitAssetDict fills one static dictionary shared by the whole process, and
 * GetAssets reads it by the type's short Name, falling back to the bare name when no folder is
 * registered. InitAssetDict has to run before GetAssets for any folder prefix to appear; before
 * that, every lookup returns just the type name. The class derives from MonoBehaviour, but both
 * methods are static, so no instance is needed to call them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AssetsUtils : MonoBehaviour
{
	/// <summary>
	/// Keys are type short names compared with the default case-sensitive string comparer; values
	/// are folder names with no trailing slash, since the slash is added in GetAssets. Because the
	/// field is static, the table is filled once and kept for the life of the process.
	/// </summary>
	private static Dictionary<string, string> AssetPathDict = new Dictionary<string, string>();

	/// <summary>
	/// Fills the table with fixed pairs of type name and folder; call it once at startup, before
	/// any GetAssets call that should see a folder.
	/// </summary>
	public static void InitAssetDict()
	{
		// The non-empty check makes repeated calls a no-op; without it the second call would throw
		// ArgumentException from Dictionary.Add on the first key already present. The same check
		// means that if a call stops partway by throwing, later calls return here and leave the
		// table partly filled.
		if (AssetsUtils.AssetPathDict.Count > 0)
		{
			return;
		}
		// Entries are grouped by folder only for reading; their order does not affect lookups.
		// Every key must be unique across the whole list, because a repeated key makes Add throw.
		AssetsUtils.AssetPathDict.Add("FirstRechargePopup", "ActivityPanel");
		AssetsUtils.AssetPathDict.Add("UIActivityBuyPopup", "ActivityPanel");
		AssetsUtils.AssetPathDict.Add("UIActivitySwopShowItemPopup", "ActivityPanel");
		AssetsUtils.AssetPathDict.Add("UIFestivalActivityPanel", "ActivityPanel");
		AssetsUtils.AssetPathDict.Add("UIRegularActivityPanel", "ActivityPanel");
		AssetsUtils.AssetPathDict.Add("UISevenDayActivityBuyPopup", "ActivityPanel");
		AssetsUtils.AssetPathDict.Add("UISevenDayActivityPanel", "ActivityPanel");
		AssetsUtils.AssetPathDict.Add("UITimeActivityPanel", "ActivityPanel");
		// Combat screens and dialogs. A key has to match Type.Name exactly, so renaming one of
		// these classes without editing its key makes GetAssets return only the bare class name.
		AssetsUtils.AssetPathDict.Add("CombatPausePopUp", "CombatPanel");
		AssetsUtils.AssetPathDict.Add("GUICombatLoadingPanel", "CombatPanel");
		AssetsUtils.AssetPathDict.Add("GUICombatPanel", "CombatPanel");
		AssetsUtils.AssetPathDict.Add("GUICombatSelectPanel", "CombatPanel");
		AssetsUtils.AssetPathDict.Add("GUICombatWhitePopUp", "CombatPanel");
		AssetsUtils.AssetPathDict.Add("GUIPlotDialog", "CombatPanel");
		AssetsUtils.AssetPathDict.Add("GUIWorldSceneFailure", "CombatPanel");
		AssetsUtils.AssetPathDict.Add("GUIWorldSuccess", "CombatPanel");
		AssetsUtils.AssetPathDict.Add("CombatShow", "CombatPanel");
		// Shared popups, tooltips and reusable items are all in CommonPanel; screen types and item
		// types use the same lookup.
		AssetsUtils.AssetPathDict.Add("CommonGetRewardPopup", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("CommonUserBrief", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("GUICommonAlertPopUp", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("GUICommonRankPopUp", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("GUICommonRulePopUp", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("GUIDebugPopUp", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("CommonIconItem", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("CommonPlayerIcon", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("CommonRankItem", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("CommonRewardItem", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("GUIGMPopUp", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("GUIItemToolTip", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("GUINetWorkFade", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("GUIPlayerInfoPopUp", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("GUIRewardItemToolTip", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("RewardItemToolTipItem", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("RuneItemToolTip", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("UICommonFigPopup", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("UICommonPopup", "CommonPanel");
		AssetsUtils.AssetPathDict.Add("UIHelpPopup", "CommonPanel");
		// CopyPanel group; lookups for these names get "CopyPanel" as the folder piece in
		// GetAssets.
		AssetsUtils.AssetPathDict.Add("CopyPanelPopUpItem", "CopyPanel");
		AssetsUtils.AssetPathDict.Add("GUIAlwaysCopyPopUp", "CopyPanel");
		AssetsUtils.AssetPathDict.Add("GUIAlwaysCopySuccess", "CopyPanel");
		AssetsUtils.AssetPathDict.Add("GUIDifficultyDesPopUp", "CopyPanel");
		AssetsUtils.AssetPathDict.Add("GUIDifficultySelectItem", "CopyPanel");
		AssetsUtils.AssetPathDict.Add("GUIDifficultySelectPopUp", "CopyPanel");
		AssetsUtils.AssetPathDict.Add("GUILoopCopyPanelPopUp", "CopyPanel");
		AssetsUtils.AssetPathDict.Add("GUILoopCopyType1PopUp", "CopyPanel");
		AssetsUtils.AssetPathDict.Add("GUILoopCopyType2PopUp", "CopyPanel");
		AssetsUtils.AssetPathDict.Add("GUITimeCopySuccess", "CopyPanel");
		// DispatchNovice and DrawCard each point at a folder that holds only the few types listed
		// under it.
		AssetsUtils.AssetPathDict.Add("UIDispatchPanel", "DispatchNovice");
		AssetsUtils.AssetPathDict.Add("UIDispatchTaskDesPopup", "DispatchNovice");
		AssetsUtils.AssetPathDict.Add("UINoviceGuidePanel", "DispatchNovice");
		AssetsUtils.AssetPathDict.Add("UIReceiveDispatchRewardPopup", "DispatchNovice");
		AssetsUtils.AssetPathDict.Add("UIDrawCardsPanel", "DrawCard");
		AssetsUtils.AssetPathDict.Add("UIDrawCardsSucceedPanel", "DrawCard");
		// FriendChatPanel holds both the chat window and the per-message item types, so the row
		// items and the window resolve to the same folder.
		AssetsUtils.AssetPathDict.Add("ChatMessageItem", "FriendChatPanel");
		AssetsUtils.AssetPathDict.Add("GUIChatWindow", "FriendChatPanel");
		AssetsUtils.AssetPathDict.Add("GUIEmotionSprite", "FriendChatPanel");
		AssetsUtils.AssetPathDict.Add("GUISystemMessageItem", "FriendChatPanel");
		AssetsUtils.AssetPathDict.Add("PrivateChatItem", "FriendChatPanel");
		AssetsUtils.AssetPathDict.Add("UIFriendPopUp", "FriendChatPanel");
		AssetsUtils.AssetPathDict.Add("UIComposeShowPopup", "Furnace");
		AssetsUtils.AssetPathDict.Add("UIEquipComposePanel", "Furnace");
		AssetsUtils.AssetPathDict.Add("UIEquipDecomposePanel", "Furnace");
		AssetsUtils.AssetPathDict.Add("UIEquipLevelChoosePopup", "Furnace");
		AssetsUtils.AssetPathDict.Add("UIEquipLevelPanel", "Furnace");
		AssetsUtils.AssetPathDict.Add("UIFurnaceSelectionPanel", "Furnace");
		AssetsUtils.AssetPathDict.Add("UIFurnaceSelectionPopup", "Furnace");
		AssetsUtils.AssetPathDict.Add("UIGoodsComposePanel", "Furnace");
		AssetsUtils.AssetPathDict.Add("UIHeroDecomposePanel", "Furnace");
		AssetsUtils.AssetPathDict.Add("UIIsDecomposePopup", "Furnace");
		// The value is copied verbatim into the path, so "Goddes" is the folder piece for these
		// three entries.
		AssetsUtils.AssetPathDict.Add("UIGoddessBuffInfoPopup", "Goddes");
		AssetsUtils.AssetPathDict.Add("UIGoddessPopup", "Goddes");
		AssetsUtils.AssetPathDict.Add("UIGoodsShowPopup", "Goddes");
		// GuildPanel is the largest group. Keys such as UIGuildApplyPopUP keep their exact casing
		// because matching is case-sensitive.
		AssetsUtils.AssetPathDict.Add("BuildInvestPopUp", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildBossPanel", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildBossRewardDesPopUp", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildBossSuccess", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildBuyDaoJu", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildCopyDesPopup", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildCopyPanel", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildCopyPopUp", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildCopySuccess", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildLingDiPanel", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildLingDiRankPopUp", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("GUIGuildRankAndReward", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildApplyPopUP", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildBuffPopUp", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildIconPopUP", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildLobbyPanel", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildPanel", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildPropertyPopUp", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildSettingPopup", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildShopPopUp", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildSignPanel", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIGuildTaskPopUp", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIJoinInGuildPopup", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIManagerAppointPopup", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIMemberAppointPopup", "GuildPanel");
		AssetsUtils.AssetPathDict.Add("UIOperationItemPopup", "GuildPanel");
		// HeroPanel entries include page types as well as panels and popups; any type name works
		// as a key.
		AssetsUtils.AssetPathDict.Add("UICommonHintTips", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIDevourSelectHeroPopup", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroArchivePanel", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroArchivePopup", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroBagDetailsPanel", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroBagExpandPopUp", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroBagPanel", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroDetailsAttributePage", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroDetailsOvergildPage", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroDetailsUpLevelPage", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroDetailsUpSkillLevelPage", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroDetailsUpStarPage", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroDevourPanel", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroEquipShowPopup", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroFetterSelectPopup", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIHeroFetterShowPopup", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UILStarSelectHeroPopup", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("UIShowEquipInfoPopup", "HeroPanel");
		AssetsUtils.AssetPathDict.Add("AllPurposeChipUsePopup", "ItemBag");
		AssetsUtils.AssetPathDict.Add("UIBagExpandPopUp", "ItemBag");
		AssetsUtils.AssetPathDict.Add("UIBagPanel", "ItemBag");
		AssetsUtils.AssetPathDict.Add("UIItemGetWayPopup", "ItemBag");
		AssetsUtils.AssetPathDict.Add("UIReturnItemPopup", "ItemBag");
		AssetsUtils.AssetPathDict.Add("UIBuyCoinPopup", "Kursaal");
		AssetsUtils.AssetPathDict.Add("UICatchDollPanel", "Kursaal");
		AssetsUtils.AssetPathDict.Add("UICatchDollRewardPopup", "Kursaal");
		AssetsUtils.AssetPathDict.Add("UIPokerPopup", "Kursaal");
		AssetsUtils.AssetPathDict.Add("UIPokerRoomPanel", "Kursaal");
		AssetsUtils.AssetPathDict.Add("UIRewardPreviewPopup", "Kursaal");
		AssetsUtils.AssetPathDict.Add("GUILoginPanel", "LoginPanel");
		AssetsUtils.AssetPathDict.Add("GUIRegister1PopUp", "LoginPanel");
		AssetsUtils.AssetPathDict.Add("GUIRegisterPopUp", "LoginPanel");
		AssetsUtils.AssetPathDict.Add("GUISelectServerPopUp", "LoginPanel");
		AssetsUtils.AssetPathDict.Add("UIMainPanel", "MainPanel");
		AssetsUtils.AssetPathDict.Add("GUIDiamondToMoneyPopUp", "MainPanel");
		AssetsUtils.AssetPathDict.Add("GUIDiamondToPowerPopUp", "MainPanel");
		// GUIMailPopUp maps to "MailPanel", a different folder from the MainPanel entries just
		// before it.
		AssetsUtils.AssetPathDict.Add("GUIMailPopUp", "MailPanel");
		AssetsUtils.AssetPathDict.Add("UIMainLineTaskPopup", "MainLine");
		AssetsUtils.AssetPathDict.Add("UIMainLineGuidancePopup", "MainLine");
		AssetsUtils.AssetPathDict.Add("ChapterUnlockPopup", "MapPanel");
		AssetsUtils.AssetPathDict.Add("UIReceiveAwardPopup", "MapPanel");
		AssetsUtils.AssetPathDict.Add("UIBuyMapFightPopup", "MapPanel");
		AssetsUtils.AssetPathDict.Add("UIDropDetailsPopup", "MapPanel");
		AssetsUtils.AssetPathDict.Add("UILevelDetailsPopup", "MapPanel");
		AssetsUtils.AssetPathDict.Add("UILevelMapPanel", "MapPanel");
		AssetsUtils.AssetPathDict.Add("UIMapHangPanel", "MapPanel");
		AssetsUtils.AssetPathDict.Add("UISweepAwardPopup", "MapPanel");
		AssetsUtils.AssetPathDict.Add("UISweepExpOverflowPopup", "MapPanel");
		AssetsUtils.AssetPathDict.Add("UIWorldMapPanel", "MapPanel");
		AssetsUtils.AssetPathDict.Add("GUIPVPAnalysisPopUp", "PVPPanel");
		AssetsUtils.AssetPathDict.Add("GUIPVPPanel", "PVPPanel");
		AssetsUtils.AssetPathDict.Add("GUIPVPRecordPopUp", "PVPPanel");
		AssetsUtils.AssetPathDict.Add("GUIPVPRuleInfoItem", "PVPPanel");
		AssetsUtils.AssetPathDict.Add("GUIPVPRuleInfoPopUp", "PVPPanel");
		AssetsUtils.AssetPathDict.Add("GUIPVPSuccessPanel", "PVPPanel");
		AssetsUtils.AssetPathDict.Add("PVPRecordItem", "PVPPanel");
		AssetsUtils.AssetPathDict.Add("ShowRewardPopup", "RewardPanel");
		AssetsUtils.AssetPathDict.Add("ShowTaskRewardPopUp", "RewardPanel");
		AssetsUtils.AssetPathDict.Add("UIRewardChoosePopup", "RewardPanel");
		// Keys are matched as written, so GUIRouGeLikeCombatSelectPanel resolves only for a type
		// whose Name has that exact spelling and casing.
		AssetsUtils.AssetPathDict.Add("GUIRouGeLikeCombatSelectPanel", "RogueLike");
		AssetsUtils.AssetPathDict.Add("GUIRougeLikeJieSuanPanel", "RogueLike");
		AssetsUtils.AssetPathDict.Add("UIRogueInviteFriendPopup", "RogueLike");
		AssetsUtils.AssetPathDict.Add("UIRogueLikeGiveMasterPopup", "RogueLike");
		AssetsUtils.AssetPathDict.Add("UIRogueLikeKickPopup", "RogueLike");
		AssetsUtils.AssetPathDict.Add("UIRogueLikeMatePopup", "RogueLike");
		AssetsUtils.AssetPathDict.Add("UIRogueLikePanel", "RogueLike");
		AssetsUtils.AssetPathDict.Add("UIRogueLikeRoomPanel", "RogueLike");
		AssetsUtils.AssetPathDict.Add("GUIRogueLikeToolTip", "RogueLike");
		AssetsUtils.AssetPathDict.Add("UIRuneDecomposePanel", "RunePanel");
		AssetsUtils.AssetPathDict.Add("UIRuneEquipPanel", "RunePanel");
		AssetsUtils.AssetPathDict.Add("UIRuneIntensifyPanel", "RunePanel");
		AssetsUtils.AssetPathDict.Add("UIShopRefreshPopup", "ShopPanel");
		AssetsUtils.AssetPathDict.Add("UIPaymentPopup", "ShopPanel");
		AssetsUtils.AssetPathDict.Add("UIRMBShopPopup", "ShopPanel");
		AssetsUtils.AssetPathDict.Add("UISellItemPopup", "ShopPanel");
		AssetsUtils.AssetPathDict.Add("UIShopPopup", "ShopPanel");
		AssetsUtils.AssetPathDict.Add("GUIBuyWaterPopUp", "SkinTower");
		AssetsUtils.AssetPathDict.Add("GUISkinTowerDesPopUp", "SkinTower");
		AssetsUtils.AssetPathDict.Add("GUISkinTowerPanel", "SkinTower");
		AssetsUtils.AssetPathDict.Add("GUISkinTowerSuccess", "SkinTower");
		AssetsUtils.AssetPathDict.Add("UIAchievementPanel", "TaskAchieve");
		AssetsUtils.AssetPathDict.Add("GUITaskPanel", "TaskAchieve");
		// UserPanel closes the table; a new UI type gets a folder only once a pair for it is added
		// somewhere in this method.
		AssetsUtils.AssetPathDict.Add("GUICreateUserPopUp", "UserPanel");
		AssetsUtils.AssetPathDict.Add("GUISharePopUp", "UserPanel");
		AssetsUtils.AssetPathDict.Add("GUIUserBindPopUp", "UserPanel");
		AssetsUtils.AssetPathDict.Add("UIRenamePopup", "UserPanel");
		AssetsUtils.AssetPathDict.Add("UISettingPopup", "UserPanel");
		AssetsUtils.AssetPathDict.Add("UIUseItemPopup", "UserPanel");
		AssetsUtils.AssetPathDict.Add("UIUserHeadPopup", "UserPanel");
		AssetsUtils.AssetPathDict.Add("UIUserLevelPopup", "UserPanel");
		AssetsUtils.AssetPathDict.Add("UIUserInfoPopup", "UserPanel");
	}

	/// <summary>
	/// Returns the load path for a UI type: the registered folder plus the type name, or just the
	/// type name when the type has no entry. The lookup uses Type.Name alone, so the namespace is
	/// not part of the key, and two types with the same short name share one entry. A null type
	/// throws NullReferenceException at type.Name.
	/// </summary>
	public static string GetAssets(Type type)
	{
		// This initial value is always overwritten by TryGetValue, which writes null for a missing
		// key.
		string empty = string.Empty;
		AssetsUtils.AssetPathDict.TryGetValue(type.Name, out empty);
		// IsNullOrEmpty covers both the null from a missing key and an entry mapped to an empty
		// folder; either way the type name is returned unchanged. For example,
		// GetAssets(typeof(UIHelpPopup)) called before InitAssetDict has run yields "UIHelpPopup".
		if (string.IsNullOrEmpty(empty))
		{
			return type.Name;
		}
		// The folder, a "/" separator and the type name are passed to StringBuilderManager.Append,
		// and its string is returned. For UIHelpPopup after InitAssetDict, the pieces are
		// "CommonPanel", "/" and "UIHelpPopup".
		return Singleton<StringBuilderManager>.Instance.Append(empty, "/", type.Name);
	}
}
