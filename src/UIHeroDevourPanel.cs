/*
 * Drives the hero "devour" screen, where the player picks a target hero and then the material
 * heroes, consumable items and gold that raise its devour level by one, up to level 10. Control
 * moves between two modes, and the affirm button's caption records which mode is active. In select
 * mode, clicking a hero in the grid sets mHeroInfo, rebuilds its model, stars and name, and shades
 * that hero's grid cell. In gather mode the cost labels come from the HEROEAT row for the next
 * level, and the affirm button checks the materials and sends the request through heroBagManager.
 * Most refresh methods read the shared mHeroInfo and the manager's HeroDevourMaterialsUniqueID
 * list, so mHeroInfo must be set before they run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class UIHeroDevourPanel : GameUISession
{
	private GameObject mainBG;
	private UICommonHeroItemGrid heroItemGrid;
	private GameObject mHeroModelSlot;
	private UITable mHeroStarTable;
	private UILabel mHeroNameLabel;
	private UIDevourHeroBigIconGrid mHeroModelGrid;
	private UIPanel mHeroModelPanel;
	/// <summary>
	/// The target hero for the devour. Every attribute, model, cost and request method reads it, so
	/// it must be set before any of them runs.
	/// </summary>
	private PublicMessage.msgHeroInfo mHeroInfo;
	private UIDevourHeroBigIconItem mBigIconItem;
	private UICenterOnChild mCenterOnChild;
	private List<PublicMessage.msgHeroInfo> mHeroInfoList;
	private UIButton backBtn;
	private UIButton affirmBtn;
	private UIButton helpBtn;
	private UILabel affirmLabel;
	private GameObject heroSelectPage;
	private GameObject heroSelectScrollView;
	private GameObject heroSelectGrid;
	private UIDragScrollView mHeroDragBg;
	private GameObject getTherPage;
	private GameObject materialsPage;
	private GameObject skillPage;
	private GameObject attributePage;
	private UIScrollView attributeScrollView;
	private UITable attributeGrid;
	private GameObject heroMaterialsIcon;
	private UIGrid heroStarParent;
	private UILabel heroCountLabel;
	private GameObject consumableItemBg;
	private UILabel consumableCountLabel;
	private GameObject goldIcon;
	public UILabel goldLabel;
	private UIScrollView skillInfoScrollView;
	private UITexture sKillIcon;
	private UILabel mResultLabel;
	private UILabel mFigCapLabel;
	private GameObject mNowFigBar;
	private UILabel mNowFigValueLabel;
	private GameObject mLaterFigBar;
	private UILabel mLaterFigValueLable;
	private GameObject mAttributeItemPrefab;
	[HideInInspector]
	public bool isShowAddAttribute;
	private bool isRefPanel;
	private cylemex.GOODSITEM_INFO mGoodsInfo;
	/// <summary>
	/// While true, clicks on grid items and on the material slot do nothing, so a selection made by
	/// sliding the big icons is not overwritten by a click.
	/// </summary>
	private bool isSlideHeroIcon;
	/// <summary>
	/// Table row of the hero whose model is currently built, so the model is rebuilt only when the
	/// selected hero's table id changes.
	/// </summary>
	private cylemex.HERO_INFO tempHeroInfo;
	private UISprite mHeroItemOrder;
	private UISprite mHeroItemBg;
	private UISprite mHeroIcon;
	private GameObject mStarPrefab;
	private UISprite mHeroMaterialsBg;
	private cylemex.HERO_INFO mHeroItem;
	/// <summary>
	/// Consumable stacks the player owns, refilled by RefLabelValue. Their u_count values are
	/// summed to get the total owned.
	/// </summary>
	private List<PublicMessage.msgItemInfo> mHeroDevourConsumabelList;
	/// <summary>
	/// Count of the first consumable needed for the next devour level, stored by RefLabelValue and
	/// compared in OnCreateGoodsTipsClick.
	/// </summary>
	private int mTempItemCount;
	/// <summary>
	/// Unique id of the hero to keep selected when the grid is rebuilt. Zero means no choice yet,
	/// and CreateHero then falls back to the first hero.
	/// </summary>
	private ulong mFocusID;
	/// <summary>
	/// Bonus each attribute would gain from the chosen material. Together with mBaseAttributeDic it
	/// is passed to GetAddAttributeLaterFigValue to get the predicted fighting capacity.
	/// </summary>
	private Dictionary<HeroAttributeType, float> mAddAttributeDic = new Dictionary<HeroAttributeType, float>();
	private Dictionary<HeroAttributeType, float> mBaseAttributeDic = new Dictionary<HeroAttributeType, float>();

    /// <summary>
    /// The panel's entry point once its GUI is loaded. All setup runs in InitData.
    /// </summary>
    protected override void OnPostLoadGUI(object data = null)
	{
		InitData();
	}

	/// <summary>
	/// Used when there is no hero to devour. It blanks the name and capacity labels and shows the
	/// attribute rows with zero values.
	/// </summary>
	private void OnInitEmptyHero()
	{
		mHeroNameLabel.text = string.Empty;
		mNowFigValueLabel.text = string.Empty;
		CreateLabelItem();
	}

	/// <summary>
	/// Builds 14 attribute rows. Row i is labelled with attribute type i + 1 because the types used
	/// here start at 1, and each value shows "0". Every row is wired to the attribute scroll view
	/// so dragging a row scrolls the list.
	/// </summary>
	private void CreateLabelItem()
	{
		for (int i = 0; i < 14; i++)
		{
			GameObject item = Instantiate(mAttributeItemPrefab, attributeGrid.transform) as GameObject;
			item.GetComponent<UIDragScrollView>().scrollView = attributeScrollView;
			UISprite nameSprite = GameUtils.FindDeepChild<UISprite>(item, "NameBG");
			UISprite valueSprite = GameUtils.FindDeepChild<UISprite>(item, "ValueBG");
			UILabel nameLabel = GameUtils.FindDeepChild<UILabel>(nameSprite.gameObject, "Label");
			UILabel valueLabel = GameUtils.FindDeepChild<UILabel>(valueSprite.gameObject, "BaseLabel");
			nameLabel.text = MainCtroller._instance.heroBagManager.GetAttributeName((HeroAttributeType)(i + 1));
			valueLabel.text = "0";
		}
	}

	/// <summary>
	/// The order matters: the manager's devour list must be filled before it is read, GetGameObject
	/// must resolve every field before any of them is touched, and the grid component must exist
	/// before CreateHero fills it.
	/// </summary>
	private void InitData()
	{
		MainCtroller._instance.heroBagManager.GetDevourHero();
		mHeroInfoList = MainCtroller._instance.heroBagManager.HeroDevourList;
		GetGameObject();
		affirmLabel.text = "光环献祭";
		if (mHeroInfoList == null || mHeroInfoList.Count == 0)
		{
			OnInitEmptyHero();
		}
		// The root background under UIRoot is hidden while this panel is open and shown again in
		// OnPreDestroyGUI.
		mainBG.SetActive(false);
		mResultLabel.text = Singleton<StringManager>.Instance.GetString("HeroDevour_1", string.Empty, string.Empty);
		sKillIcon.gameObject.SetActive(false);
		skillInfoScrollView.ResetPosition();
		if (getTherPage.activeSelf)
		{
			getTherPage.SetActive(false);
		}
		if (!heroSelectPage.activeSelf)
		{
			heroSelectPage.SetActive(true);
		}
		// The grid is added at runtime as a vertical layout with at most 4 cells per line and
		// cells of 140 by 135 units. Its background drag area is linked so dragging empty space
		// still scrolls the grid.
		heroItemGrid = heroSelectGrid.AddComponent<UICommonHeroItemGrid>();
		heroItemGrid.arrangement = UICustomGrid.Arrangement.Vertical;
		heroItemGrid.maxPerLine = 4;
		heroItemGrid.cellWidth = 140f;
		heroItemGrid.cellHeight = 135f;
		heroItemGrid.xOffset = 80f;
		heroItemGrid.yOffset = 65f;
		heroItemGrid.bgScrollView = mHeroDragBg;
		// Registers this panel with the bag manager.
		MainCtroller._instance.heroBagManager.DevourPanel = this;
		mLaterFigBar.SetActive(false);
		CreateHero();
		BingClickEvent();
	}

	/// <summary>
	/// When the player owns fewer consumables than the next level needs, this opens the popup that
	/// lists ways to get the item. Otherwise it shows the item's tooltip. For example, with stacks
	/// of 2 and 1 and mTempItemCount 5, the total 3 is below 5, so the popup opens.
	/// </summary>
	private void OnCreateGoodsTipsClick(GameObject go)
	{
		Globals.Instance.AudioMgr.PlaySound("Click");
		if (mGoodsInfo == null)
		{
			// The item info is looked up once on first click and then reused.
			mGoodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(127007u);
		}
		uint allCount = 0u;
		
		for (int i = 0; i < mHeroDevourConsumabelList.Count; i++)
		{
			allCount += mHeroDevourConsumabelList[i].u_count;
		}
		
		if (allCount < mTempItemCount)
		{
			GUIPopupManager.Instance.CreatePopup<UIItemGetWayPopup>(null, mGoodsInfo.ID, false, false, 10);
            return;
		}
		Singleton<GUIToolTipManager>.Instance.ShowRewardItemToolTip(consumableItemBg.transform, mGoodsInfo, Vector3.zero, 20, HeroToolTipType.Null);
	}

	/// <summary>
	/// Springs the model panel one cell sideways. For example, with a child widget 200 wide and
	/// direction -1, the panel moves by -(200 + 100) = -300 on x. When the spring finishes,
	/// OnOpenObject re-enables the item and big-icon colliders.
	/// </summary>
	private void MoveScroll(int direction)
	{
		Vector3 constraintOffset = default(Vector3);
		float num = (mHeroModelGrid.GetComponentInChildren<UIWidget>().width + 100) * (float)direction;
		constraintOffset.x = mHeroModelPanel.transform.localPosition.x + num;
		constraintOffset.y = mHeroModelPanel.transform.localPosition.y;
		SpringPanel sp = SpringPanel.Begin(mHeroModelPanel.gameObject, constraintOffset, 20f);
        sp.onFinished = (SpringPanel.OnFinished)delegate
        {
            OnOpenObject();
        };
	}

	/// <summary>
	/// Turns colliders back on for every grid item, including inactive ones, and for every big-icon
	/// child. This restores click input after a scroll.
	/// </summary>
	private void OnOpenObject()
	{
		BoxCollider[] bcItems = heroItemGrid.transform.GetComponentsInChildren<BoxCollider>(true);
		for (int i = 0; i < bcItems.Length; i++)
		{
			bcItems[i].enabled = true;
		}
		for (int j = 0; j < mHeroModelGrid.transform.childCount; j++)
		{
			mHeroModelGrid.transform.GetChild(j).GetComponent<BoxCollider>().enabled = true;
		}
	}

	/// <summary>
	/// Resolves every UI reference by child name under this panel, loads the star and attribute-row
	/// prefabs, and sets the consumable slot's icon from the table entry for item 127007. It must
	/// run before any method that touches these fields.
	/// </summary>
	private void GetGameObject()
	{
		mainBG = FindObjectOfType<UIRoot>().transform.Find("BG").gameObject;
		mStarPrefab = ResourcesLoader.Load<GameObject>("Prefabs/StarItem");
		mAttributeItemPrefab = ResourcesLoader.Load<GameObject>("HeroPanel/UIHeroAttributeItem");
		mHeroModelPanel = GetComponent<UIPanel>();
		mHeroModelSlot = GameUtils.FindDeepChild(gameObject, "ModelSlot").gameObject;
		mHeroStarTable = GameUtils.FindDeepChild<UITable>(gameObject, "StarTable");
		mHeroNameLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NameLabel");
		backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "CloseEatPanel_Btn");
		affirmBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "Affirm_Btn");
		helpBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "Help_Btn");
		affirmLabel = GameUtils.FindDeepChild(affirmBtn.gameObject, "Label").GetComponent<UILabel>();
		heroSelectPage = GameUtils.FindDeepChild(gameObject, "HeroSelectPage").gameObject;
		heroSelectScrollView = GameUtils.FindDeepChild(heroSelectPage, "Scroll View").gameObject;
		heroSelectGrid = GameUtils.FindDeepChild(heroSelectPage, "Grid").gameObject;
		mHeroDragBg = GameUtils.FindDeepChild<UIDragScrollView>(heroSelectPage, "DragBg");
		getTherPage = GameUtils.FindDeepChild(gameObject, "GatherPage").gameObject;
		materialsPage = GameUtils.FindDeepChild(getTherPage, "MaterialsPage").gameObject;
		skillPage = GameUtils.FindDeepChild(getTherPage, "SkillPage").gameObject;
		attributePage = GameUtils.FindDeepChild(gameObject, "AttributePage").gameObject;
		mNowFigBar = GameUtils.FindDeepChild(attributePage, "NowFigBar").gameObject;
		mFigCapLabel = GameUtils.FindDeepChild<UILabel>(mNowFigBar, "FigCapLabel");
		mNowFigValueLabel = GameUtils.FindDeepChild<UILabel>(mNowFigBar, "NowFigValueLabel");
		mLaterFigBar = GameUtils.FindDeepChild(attributePage, "LaterFigBar").gameObject;
		mLaterFigValueLable = GameUtils.FindDeepChild<UILabel>(mLaterFigBar, "LaterFigValueLable");
		attributeScrollView = GameUtils.FindDeepChild(attributePage, "AttributeScrollView").GetComponent<UIScrollView>();
		attributeGrid = GameUtils.FindDeepChild(attributePage, "AttributeGrid").GetComponent<UITable>();
		heroMaterialsIcon = GameUtils.FindDeepChild(materialsPage, "HeroMaterialsItem").gameObject;
		heroStarParent = GameUtils.FindDeepChild(heroMaterialsIcon, "StarParent").GetComponent<UIGrid>();
		heroCountLabel = GameUtils.FindDeepChild(heroMaterialsIcon, "Count_Label").GetComponent<UILabel>();
		mHeroItemOrder = GameUtils.FindDeepChild<UISprite>(heroMaterialsIcon, "HeroItemOrder");
		mHeroMaterialsBg = GameUtils.FindDeepChild<UISprite>(heroMaterialsIcon, "BG");
		mHeroItemBg = GameUtils.FindDeepChild<UISprite>(heroMaterialsIcon, "HeroItemBg");
		mHeroIcon = GameUtils.FindDeepChild<UISprite>(heroMaterialsIcon, "HeroIcon");
		consumableItemBg = GameUtils.FindDeepChild(materialsPage, "ConsumableItemBG").gameObject;
		consumableCountLabel = GameUtils.FindDeepChild(consumableItemBg, "Count_Label").GetComponent<UILabel>();
		goldIcon = GameUtils.FindDeepChild(materialsPage, "GoldItem").gameObject;
		goldLabel = GameUtils.FindDeepChild(goldIcon, "Count_Label").GetComponent<UILabel>();
		skillInfoScrollView = GameUtils.FindDeepChild(skillPage, "Scroll View").GetComponent<UIScrollView>();
		sKillIcon = GameUtils.FindDeepChild(skillPage, "SKillIcon").GetComponent<UITexture>();
		mResultLabel = GameUtils.FindDeepChild(skillInfoScrollView.gameObject, "ResultLabel").GetComponent<UILabel>();
		UIWidget scrolBG = GameUtils.FindDeepChild<UIWidget>(skillPage, "ScrolBG");
		// The background widget's depth is raised by the scroll view panel's depth.
		scrolBG.depth += skillInfoScrollView.GetComponent<UIPanel>().depth;
		cylemex.GOODSITEM_INFO itemInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(127007u);
		consumableItemBg.transform.Find("ConsumableItemIcon").GetComponent<UISprite>().spriteName = itemInfo.icon;
	}

	/// <summary>
	/// Replaces the model in the slot with an idle actor for the hero's file. The slot is scaled to
	/// zero first so the new model stays hidden until DelayActivate scales it back. The actor's
	/// local position comes from the model-size table as an "x;y" string, so "12.5;-40" places it
	/// at (12.5, -40).
	/// </summary>
	private void CreateHeroModel(cylemex.HERO_INFO heroInfo)
	{
		NGUITools.DestroyChildren(mHeroModelSlot.transform);
		mHeroModelSlot.transform.localScale = Vector3.zero;
		ActorController ator = Globals.Instance.ActorMgr.CreateIdleUIHero(heroInfo.file, 4, Vector3.zero, UIModelSizeType.HeroBagPanel, "SkeletonTemp");
		ator.gameObject.layer = 8;
		ator.transform.parent = mHeroModelSlot.transform;
		cylemex.MODELSIZE modelSize = Singleton<ExcelReadManager>.Instance.GetModelSizeInfoByID(heroInfo.file);
		GameObject actor = ator.transform.GetChild(0).gameObject;
		// Clicking the model's first child plays the attack animation. NGUI only routes clicks to
		// objects with a collider, which DelayActivate ensures.
		UIEventListener.Get(actor).onClick = OnChangeModelState;
		string[] pos1 = modelSize.heroeat_size_height.Split(';');
		float[] pos = System.Array.ConvertAll(pos1, float.Parse);
		ator.transform.localPosition = new Vector3(pos[0], pos[1]);
		Vector4 slotSize = MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(mHeroModelPanel);
		MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
		MainCtroller._instance.heroBagManager.RefreshHeroModelSlot(ator.transform.GetChild(0).gameObject, materialPropertyBlock, slotSize, 1);
		ator.transform.localScale = Vector3.one;

		StartCoroutine(DelayActivate(actor));
	}

	/// <summary>
	/// Waits 0.1 seconds, then shows the slot and gives the model a BoxCollider if it has none, so
	/// the click handler set in CreateHeroModel can fire.
	/// </summary>
	private IEnumerator DelayActivate(GameObject model)
	{
		yield return new WaitForSeconds(0.1f);
		mHeroModelSlot.transform.localScale = Vector3.one;
		BoxCollider box = model.GetComponent<BoxCollider>();
		if (box == null)
		{
			box = model.AddComponent<BoxCollider>();
		}
	}

	/// <summary>
	/// Assigning "idle" first means the "atk" assignment is always a change of name, even when
	/// "atk" was the name already set.
	/// </summary>
	private void OnChangeModelState(GameObject go)
	{
		SkeletonAnimation componet = go.GetComponent<SkeletonAnimation>();
		componet.AnimationName = "idle";
		componet.AnimationName = "atk";
	}

	/// <summary>
	/// The model is rebuilt only when no hero was shown yet or the table id differs, so choosing
	/// another copy of the same hero keeps the current model. Stars and the name, with the devour
	/// level in yellow NGUI colour markup such as "Name +3", are refreshed every time.
	/// </summary>
	private void RefreshHeroModelInfo(PublicMessage.msgHeroInfo info)
	{
		cylemex.HERO_INFO hero_INFO = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(info.u_heroid);
		bool res = false;
		if (tempHeroInfo == null)
		{
			tempHeroInfo = hero_INFO;
			res = true;
		}
		else if (tempHeroInfo.id != hero_INFO.id)
		{
			tempHeroInfo = hero_INFO;
			res = true;
		}
		if (res)
		{
			CreateHeroModel(hero_INFO);
		}
		NGUITools.DestroyChildren(mHeroStarTable.transform);
		GameUtils.CreateStarItem(hero_INFO.star, mStarPrefab, mHeroStarTable.gameObject, 1f);
		mHeroNameLabel.text = string.Format("{0}[ffff00] +{1}", Singleton<ExcelReadManager>.Instance.GetTextStringByKey(hero_INFO.name_key), info.u_devour);
	}

	/// <summary>
	/// A null material shows the empty background slot and hides the order badge. Otherwise the
	/// material's order sprite, icon and stars replace the background.
	/// </summary>
	private void RefreshHeroIconInfo(cylemex.HERO_INFO info)
	{
		if (info != null)
		{
			if (!mHeroItemOrder.gameObject.activeSelf)
			{
				mHeroItemOrder.gameObject.SetActive(true);
			}
			mHeroMaterialsBg.gameObject.SetActive(false);
		}
		else
		{
			if (mHeroItemOrder.gameObject.activeSelf)
			{
				mHeroItemOrder.gameObject.SetActive(false);
			}
			mHeroMaterialsBg.gameObject.SetActive(true);
			return;
		}
		mHeroItemOrder.spriteName = GameUtils.HeroOrderSpriteName((uint)info.order);
		mHeroIcon.spriteName = info.icon;
		// StarParent is cleared first, so only the current material's stars are shown.
		NGUITools.DestroyChildren(heroStarParent.transform);
		GameUtils.CreateStarItem(info.star, mStarPrefab, heroStarParent.gameObject, 1f);
	}

	/// <summary>
	/// Handles a tap on a big icon. It makes that icon's hero the target, shades the matching grid
	/// cell, records it as the focus and refreshes the whole devour view, which clears any
	/// materials already chosen. If the hero's cell is among the grid's current children, the item
	/// overload shades it directly. Otherwise only its data entry is marked.
	/// </summary>
	private void OnCallBackRefreshHeroItemStatus(GameObject go)
	{
		if (!isSlideHeroIcon)
		{
			isSlideHeroIcon = true;
		}
		mBigIconItem = go.GetComponent<UIDevourHeroBigIconItem>();
		mHeroInfo = mBigIconItem.mIconData.GetHeroInfo;
		mHeroItem = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(mHeroInfo.u_heroid);
		UICommonHeroData data = heroItemGrid.GetData(mBigIconItem.mIconData.GetID()) as UICommonHeroData;
		UICommonHeroItem item = null;
		for (int i = 0; i < heroItemGrid.transform.childCount; i++)
		{
			UICommonHeroItem component = heroItemGrid.transform.GetChild(i).GetComponent<UICommonHeroItem>();
			if (data.GetID() == component.heroData.GetID())
			{
				item = component;
				break;
			}
		}
		if (item != null)
		{
			OnCutHeroItemState(item);
		}
		else
		{
			OnCutHeroItemState(data);
		}
		heroItemGrid.SetFocus(mHeroInfo.u_uniqueid);
		mFocusID = mBigIconItem.mIconData.GetID();
		RefresDevourPanel();
	}

	/// <summary>
	/// Takes the target hero from whichever big icon is centred, then clears the slide flag so grid
	/// clicks work again.
	/// </summary>
	private void OnCallBackRefreshHeroItemStatus()
	{
		mBigIconItem = mCenterOnChild.centeredObject.GetComponent<UIDevourHeroBigIconItem>();
		mHeroInfo = mBigIconItem.msgheroInfo;
		mHeroItem = mBigIconItem.heroInfo;
		isSlideHeroIcon = false;
    }

    /// <summary>
    /// Moves the shade flag through data only. The first entry still flagged is cleared and
    /// refreshed, and the given entry is flagged and refreshed, so at most one entry moves from
    /// flagged to unflagged per call.
    /// </summary>
    private void OnCutHeroItemState(UICommonHeroData data)
	{
		List<BaseData> heroItemList = heroItemGrid.mDatas;
		mHeroInfo = data.heroInfo;
		for (int i = 0; i < heroItemList.Count; i++)
		{
			UICommonHeroData beDataItem = heroItemList[i] as UICommonHeroData;
			if (beDataItem.isRefreshItemShade)
			{
				beDataItem.isRefreshItemShade = false;
				heroItemGrid.RefreshData(beDataItem.GetID(), beDataItem);
				break;
			}
		}
		data.isRefreshItemShade = true;
		heroItemGrid.RefreshData(data.GetID(), data);
	}

	/// <summary>
	/// Shades the given grid item and clears the shade of every other data entry that has a
	/// matching child under the grid. An already shaded item returns at once, so a repeat click
	/// does nothing.
	/// </summary>
	private void OnCutHeroItemState(UICommonHeroItem heroItem)
	{
		if (heroItem.mShade.activeSelf)
		{
			return;
		}
		mHeroInfo = heroItem.heroData.heroInfo;
		List<BaseData> heroItemList = heroItemGrid.mDatas;
		for (int i = 0; i < heroItemList.Count; i++)
		{
			if (heroItemList[i].GetID() == heroItem.heroData.GetID())
			{
				heroItem.heroData.isRefreshItemShade = true;
				heroItemGrid.RefreshData(heroItemList[i].GetID(), heroItem.heroData);
				heroItem.mShade.SetActive(true);
				continue;
			}
			UICommonHeroData beDataItem = heroItemList[i] as UICommonHeroData;
			for (int j = 0; j < heroItemGrid.transform.childCount; j++)
			{
				UICommonHeroItem beForeHeroItem = heroItemGrid.transform.GetChild(j).GetComponent<UICommonHeroItem>();
				if (beForeHeroItem.heroData.GetID() == beDataItem.GetID())
				{
					beForeHeroItem.heroData.isRefreshItemShade = false;
					heroItemGrid.RefreshData(beDataItem.GetID(), beForeHeroItem.heroData);
					beForeHeroItem.mShade.SetActive(false);
					break;
				}
			}
			// Entries with no matching child are still unflagged here, so their data stays
			// consistent even though no child object was updated.
			if (beDataItem.GetID() != heroItem.heroData.GetID() && beDataItem.isRefreshItemShade)
			{
				beDataItem.isRefreshItemShade = false;
			}
		}
	}

	private void CreateHeroModelItem()
	{
	}

	/// <summary>
	/// Wires the back, affirm and help buttons, and the consumable slot, which opens the item
	/// tooltip or the ways-to-get popup.
	/// </summary>
	private void BingClickEvent()
	{
		EventDelegate.Add(backBtn.onClick, delegate{ BackClick(); });
		EventDelegate.Add(affirmBtn.onClick, delegate{ AffirmClick(); });
		EventDelegate.Add(helpBtn.onClick, delegate{ HeipClick(); });
		UIEventListener.Get(consumableItemBg).onClick = OnCreateGoodsTipsClick;
	}

	/// <summary>
	/// The caption acts as a mode switch. From select mode, a hero with a star value of 6 or more
	/// moves the panel to the gather page and clears the chosen materials. From gather mode, each
	/// requirement is checked in turn before the devour request is sent: the devour level is below
	/// 10, there are enough material heroes, the consumable total covers the first required count,
	/// and the player has enough gold.
	/// </summary>
	private void AffirmClick()
	{
		Globals.Instance.AudioMgr.PlaySound("Click");
		if (affirmLabel.text == "光环献祭")
		{
            if (mHeroInfoList == null || mHeroInfoList.Count == 0)
            {
                return;
            }
            cylemex.HERO_INFO _HeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(mHeroInfo.u_heroid);
            if (_HeroInfo.star < 6)
            {
                Singleton<AlertManager>.Instance.DelayAlert("紫一星以下不能进行光环操作!");
                return;
            }
            mResultLabel.text = Singleton<StringManager>.Instance.GetString("HeroDevour_1", string.Empty, string.Empty);
            sKillIcon.gameObject.SetActive(false);
            skillInfoScrollView.ResetPosition();
            mLaterFigBar.SetActive(true);
			isRefPanel = true;
			isShowAddAttribute = false;

			MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID.Clear();
			affirmLabel.text = "献祭";
			heroSelectPage.SetActive(false);
			getTherPage.SetActive(true);
			// The grid's children are destroyed on leaving select mode. BackClick rebuilds them
			// through CreateHero.
			for (int i = 0; i < heroSelectGrid.transform.childCount; i++)
			{
				Destroy(heroSelectGrid.transform.GetChild(i).gameObject);
			}
			RefLabelValue();
			// The material slot's button is added only once, so repeated mode switches do not
			// stack click handlers. It opens the hero picker for the current target unless a slide
			// is in progress.
			if (!heroMaterialsIcon.GetComponent<UIButton>())
			{
				heroMaterialsIcon.AddComponent<UIButton>().onClick.Add(new EventDelegate(delegate
				{
					if (!isSlideHeroIcon)
					{
						GUIPopupManager.Instance.CreatePopup<UIDevourSelectHeroPopup>(null, mHeroInfo, false, false, 20);
					}
				}));
			}
		}
		else
		{
			string[] needMatu_EM = null;
			string[] needMatu_ID = null;
			uint heroCount = 0u;
			uint needGold = 0u;
            int temp = (int)(mHeroInfo.u_devour + 1);
            if (mHeroInfo.u_devour < 10)
            {
                cylemex.HEROEAT heroEat = Singleton<ExcelReadManager>.Instance.GetHeroEatByLevel((int)mHeroInfo.u_devour + 1);
                needMatu_ID = heroEat.lv_ID.Split(';');
                needMatu_EM = heroEat.lv_num.Split(';');
                heroCount = heroEat.hero_num;
                needGold = GameUtils.GetDiscountGold(heroEat.lv_gold);

                // The material list's count must be at least the row's hero_num. Both sides are
                // widened to long before comparing.
                if ((long)(ulong)MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID.Count >= (long)(ulong)heroCount)
                {
                    uint consumableCount = 0u;
                    for (int i = 0; i < mHeroDevourConsumabelList.Count; i++)
                    {
                        consumableCount += mHeroDevourConsumabelList[i].u_count;
                    }
                    // Only the first entry of the row's count list is compared with the summed
                    // consumable total.
                    if (mHeroDevourConsumabelList.Count != 0 &&
                           (long)(ulong)consumableCount >= (long)uint.Parse(needMatu_EM[0]))
                    {
                        if (MainCtroller._instance.m_UserInfo.u_gold >= needGold)
                        {
                            
                            List<ulong> Consumableid = new List<ulong>();
                            List<uint> RmoveUseNum = new List<uint>();
                            // For each required count, stacks are taken in list order: a stack
                            // smaller than what is still needed is used whole, and the first stack
                            // that covers the rest gives just that amount. For example, a need of
                            // 5 with stacks of 3 and 4 sends ids [a, b] with amounts [3, 2].
                            for (int j = 0; j < needMatu_EM.Length; j++)
                            {
                                uint num = uint.Parse(needMatu_EM[j]);
                                for (int i = 0; i < mHeroDevourConsumabelList.Count; i++)
                                {
                                    if ((long)mHeroDevourConsumabelList[i].u_count >= (long)num)
                                    {
                                        Consumableid.Add(mHeroDevourConsumabelList[i].u_uniqueid);
                                        RmoveUseNum.Add(num);
                                        break;
                                    }
                                    else
                                    {
                                        Consumableid.Add(mHeroDevourConsumabelList[i].u_uniqueid);
                                        RmoveUseNum.Add(mHeroDevourConsumabelList[i].u_count);
                                        num -= mHeroDevourConsumabelList[i].u_count;
                                    }
                                }
                            }
                            MainCtroller._instance.heroBagManager.HeroDevourRequest(mHeroInfo.u_uniqueid, MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID, Consumableid, RmoveUseNum, mHeroInfo);
                        }
                        else
                        {
                            Singleton<AlertManager>.Instance.DelayAlert("金币不足");
                        }
                    }
                    else
                    {
                        Singleton<AlertManager>.Instance.DelayAlert("道具材料不足!");
                    }
                }
                else
                {
                    Singleton<AlertManager>.Instance.DelayAlert("英雄材料不足!");
                }
            }
            else
            {
                Singleton<AlertManager>.Instance.DelayAlert("已达最大光环层数!");
            }
        }
	}

	/// <summary>
	/// Reloads the owned consumables and refreshes the three cost labels from the HEROEAT row for
	/// the next devour level. It also stores the first consumable count in mTempItemCount. At level
	/// 10 or above, the hero and consumable labels are set to 0/0, and since needGold stays 0 the
	/// gold label shows 0 in green.
	/// </summary>
	public void RefLabelValue()
	{
		string[] needMatu_EM = null;
		string[] needMatu_ID = null;
		uint heroCount = 0u;
		uint needGold = 0u;
		mHeroDevourConsumabelList = MainCtroller._instance.heroBagManager.GetTheSameConsumable(8u);
		uint consumableCount = 0u;
		if (mHeroDevourConsumabelList == null || mHeroDevourConsumabelList.Count <= 0)
		{
			consumableCount = 0u;
		}
		else
		{
			for (int i = 0; i < mHeroDevourConsumabelList.Count; i++)
			{
				consumableCount += mHeroDevourConsumabelList[i].u_count;
			}
		}
		int temp = (int)(mHeroInfo.u_devour + 1);
		if (mHeroInfo.u_devour < 10)
		{
			cylemex.HEROEAT heroEat = Singleton<ExcelReadManager>.Instance.GetHeroEatByLevel((int)mHeroInfo.u_devour + 1);
			needMatu_ID = heroEat.lv_ID.Split(';');
			needMatu_EM = heroEat.lv_num.Split(';');
			mTempItemCount = int.Parse(needMatu_EM[0]); 
			heroCount = heroEat.hero_num;
			needGold = GameUtils.GetDiscountGold(heroEat.lv_gold);
			// The manager's label helper is given the required count and the current count, for
			// example 2 required and 1 selected material.
			MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(heroCountLabel, (int)heroCount, MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID.Count);
			MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(consumableCountLabel, int.Parse(needMatu_EM[0]), (int)consumableCount);
			RefreshLabelColor((uint)MainCtroller._instance.m_UserInfo.u_gold, needGold, goldLabel);
		}
		else
		{
			MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(heroCountLabel, 0, 0);
			MainCtroller._instance.heroBagManager.SetUILabelValueAndColour(consumableCountLabel, 0, 0);
			RefreshLabelColor((uint)MainCtroller._instance.m_UserInfo.u_gold, needGold, goldLabel);
		}
	}

	/// <summary>
	/// The label shows the required gold, green when the player's gold covers it and red otherwise.
	/// For example, 500 owned and 800 needed shows "800" in red.
	/// </summary>
	private void RefreshLabelColor(uint AllGold, uint needGold, UILabel label)
	{
		if (AllGold >= needGold)
		{
			label.color = Color.green;
		}
		else
		{
			label.color = Color.red;
		}
		label.text = needGold.ToString();
	}

	/// <summary>
	/// In gather mode, Back returns to select mode and rebuilds the grid around the current focus.
	/// In select mode it leaves the session.
	/// </summary>
	private void BackClick()
	{
		if (affirmLabel.text == "献祭")
		{
			mLaterFigBar.SetActive(false);
			isRefPanel = false;
			isShowAddAttribute = false;
			getTherPage.SetActive(false);
			heroSelectPage.SetActive(true);
			affirmLabel.text = "光环献祭";
			CreateHero();
		}
		else
		{
			GameUIManager.mInstance.GoBackSession();
		}
	}

	/// <summary>
	/// Rebuilds the grid from the manager's devour list and clears any chosen materials. The
	/// selected entry is the first hero when mFocusID is 0, or else the hero whose unique id equals
	/// mFocusID. With an empty list it returns after clearing, leaving the panel's view unchanged.
	/// </summary>
	private void CreateHero()
	{
		heroItemGrid.ClearData();
		mHeroInfoList = MainCtroller._instance.heroBagManager.HeroDevourList;
        if (mHeroInfoList == null || mHeroInfoList.Count == 0)
        {
            return;
        }
		MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID.Clear();
		for (int i = 0; i < mHeroInfoList.Count; i++)
		{
			UICommonHeroData data = new UICommonHeroData(i, 1.1f, true, OnItemClick, true);
			data.heroInfo = mHeroInfoList[i];
			if (mFocusID == 0)
			{
				if (i == 0)
				{
					mHeroInfo = data.heroInfo;
					data.isRefreshItemShade = true;
				}
			}
			else if (mHeroInfoList[i].u_uniqueid == mFocusID)
			{
				mHeroInfo = data.heroInfo;
				data.isRefreshItemShade = true;
			}
			heroItemGrid.AddData(data);
		}
		// These run after every entry is added so the model, focus and attributes reflect the
		// chosen hero.
		RefreshHeroModelInfo(mHeroInfo);
		heroItemGrid.Reposition();
		heroItemGrid.SetFocus(mFocusID);
		RefreshHeroAttributeLabel();
	}

	/// <summary>
	/// A shaded item is the current selection, so clicking it does nothing. mHeroInfo is set before
	/// the slide check, so during a slide the target changes without the model, shade or attributes
	/// being refreshed.
	/// </summary>
	private void OnItemClick(UICommonHeroItem heroItem)
	{
		if (heroItem.mShade.activeSelf)
		{
			return;
		}
		mHeroInfo = heroItem.heroData.heroInfo;
		if (isSlideHeroIcon)
		{
			return;
		}
		RefreshHeroModelInfo(mHeroInfo);
		List<BaseData> heroItemList = heroItemGrid.mDatas;
		for (int i = 0; i < heroItemList.Count; i++)
		{
			if (heroItemList[i].GetID() == heroItem.heroData.GetID())
			{
				heroItem.heroData.isRefreshItemShade = true;
				heroItemGrid.RefreshData(heroItemList[i].GetID(), heroItem.heroData);
				heroItem.mShade.SetActive(true);
				continue;
			}
			UICommonHeroData beDataItem = heroItemList[i] as UICommonHeroData;
			for (int j = 0; j < heroItemGrid.transform.childCount; j++)
			{
				UICommonHeroItem beForeHeroItem = heroItemGrid.transform.GetChild(j).GetComponent<UICommonHeroItem>();
				if (beForeHeroItem.heroData.GetID() == beDataItem.GetID())
				{
					beForeHeroItem.heroData.isRefreshItemShade = false;
					heroItemGrid.RefreshData(beDataItem.GetID(), beForeHeroItem.heroData);
					beForeHeroItem.mShade.SetActive(false);
					break;
				}
			}
			if (beDataItem.GetID() != heroItem.heroData.GetID() && beDataItem.isRefreshItemShade)
			{
				beDataItem.isRefreshItemShade = false;
			}
		}
		// Remembered so CreateHero keeps this hero selected after the grid is rebuilt.
		mFocusID = heroItem.heroData.GetID();
		RefreshHeroAttributeLabel();
	}

	/// <summary>
	/// By default it discards the chosen materials, empties the consumable list and resets the
	/// bonus flag before refreshing. With isClearList false, the current material choice is kept in
	/// the refreshed attribute, cost and skill views.
	/// </summary>
	private void RefresDevourPanel(bool isClearList = true)
	{
		if (isClearList)
		{
			MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID.Clear();
			if (mHeroDevourConsumabelList != null)
			{
				mHeroDevourConsumabelList.Clear();
			}
			isShowAddAttribute = false;
		}
		RefreshHeroAttributeLabel();
		RefLabelValue();
		RefSkillData();
	}

	/// <summary>
	/// When no icon is centred, the big icon is found by the target's unique id. Otherwise the last
	/// tapped or centred icon is refreshed.
	/// </summary>
	private void RefreshBigIconData()
	{
		if (mCenterOnChild.centeredObject == null)
		{
			for (int i = 0; i < mHeroModelGrid.transform.childCount; i++)
			{
				UIDevourHeroBigIconItem itemIconItem = mHeroModelGrid.transform.GetChild(i).GetComponent<UIDevourHeroBigIconItem>();
				if (mHeroInfo.u_uniqueid == itemIconItem.msgheroInfo.u_uniqueid)
				{
					itemIconItem.RefreshItem(mHeroInfo);
					break;
				}
			}
		}
		else
		{
			mBigIconItem.RefreshItem(mHeroInfo);
		}
	}

	/// <summary>
	/// Takes the target hero's updated info. It removes every chosen material hero from the grid,
	/// replaces the target's grid data, and rewrites the name with its new devour level before
	/// refreshing the panel.
	/// </summary>
	public void RefreshDevourData(PublicMessage.msgHeroInfo heroInfo = null, bool isClearList = true)
	{
		if (heroInfo != null)
		{
			mHeroInfo = heroInfo;
			List<ulong> list = MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID;
			for (int i = 0; i < list.Count; i++)
			{
				heroItemGrid.RemoveData(list[i]);
			}
			UICommonHeroData data2 = heroItemGrid.GetData(heroInfo.u_uniqueid) as UICommonHeroData;
			data2.heroInfo = heroInfo;
			heroItemGrid.RefreshData(heroInfo.u_uniqueid, data2);
			cylemex.HERO_INFO hero_INFOs = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
			mHeroNameLabel.text = string.Format("{0}[ffff00] +{1}", Singleton<ExcelReadManager>.Instance.GetTextStringByKey(hero_INFOs.name_key), heroInfo.u_devour);
		}
		RefresDevourPanel(isClearList);
	}

	/// <summary>
	/// Shows the skill tied to the first chosen material. That is the third id in the hero's
	/// ";"-separated skill list, described at the material's ultimate skill level, with its icon
	/// loaded by name. With no material, the default text is restored and the icon is hidden.
	/// </summary>
	public void RefSkillData()
	{
		uint skillID2 = 0u;
		if (MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID != null && MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID.Count > 0)
		{
            PublicMessage.msgHeroInfo heroInfo2;
            ulong heroUID = MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID[0];
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(heroUID, out heroInfo2);
            if (heroInfo2 != null)
            {
                skillID2 = heroInfo2.u_heroid;
                cylemex.HERO_INFO _HeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(skillID2);
                uint[] skillID1 = System.Array.ConvertAll(_HeroInfo.skill_str.Split(';'), uint.Parse);
                string skillDesc = MainCtroller._instance.heroBagManager.GetHeroSkillDesc(heroUID, skillID1[2], (int)heroInfo2.u_skilllevel_ultimate);
                mResultLabel.text = string.Format(Singleton<StringManager>.Instance.GetString("HeroDevour_1"), MainCtroller._instance.heroBagManager.GetSkillNameInfo(skillID1[2]), skillDesc);
                sKillIcon.gameObject.SetActive(true);
                cylemex.SKILL_INFO skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(skillID1[2]);
                Texture icon = ResourcesLoader.Load<Texture>("HeroSkillIcon/" + skillInfo.skill_icon);
                sKillIcon.mainTexture = icon;
            }
		}
		else
		{
			mResultLabel.text = Singleton<StringManager>.Instance.GetString("HeroDevour_1", string.Empty, string.Empty);
			sKillIcon.gameObject.SetActive(false);
		}
		skillInfoScrollView.ResetPosition();
	}

	/// <summary>
	/// Writes one row's name and the target's current value, truncated to an int, and clears the
	/// predicted capacity text.
	/// </summary>
	private void RefreshAttributeItemInfo(GameObject item, HeroAttributeType type)
	{
		UISprite nameSprite = GameUtils.FindDeepChild<UISprite>(item, "NameBG");
		UISprite valueSprite = GameUtils.FindDeepChild<UISprite>(item, "ValueBG");
		UILabel nameLabel = GameUtils.FindDeepChild<UILabel>(nameSprite.gameObject, "Label");
		UILabel valueLabel = GameUtils.FindDeepChild<UILabel>(valueSprite.gameObject, "BaseLabel");
		nameLabel.text = MainCtroller._instance.heroBagManager.GetAttributeName(type);
		valueLabel.text = string.Format("{0}", (int)MainCtroller._instance.heroBagManager.GetHeroAttributeValue(type, mHeroInfo));
		mLaterFigValueLable.text = string.Empty;
	}

	/// <summary>
	/// Rebuilds the base values for attribute types 1 to 14 and creates the 14 rows on the first
	/// call only. Child index i therefore always matches type i + 1. With a material chosen, each
	/// row shows the base plus a green bonus, which is the table formula plus the material's
	/// devour-skill bonus for that type. For example, a base of 120 and a bonus of 28.6 show
	/// "120[00FF00]+28", and the predicted capacity is filled in. Without a material, the rows show
	/// base values only.
	/// </summary>
	public void RefreshHeroAttributeLabel()
	{
		if (mAddAttributeDic.Count != 0)
		{
			mAddAttributeDic.Clear();
		}
		if (mBaseAttributeDic.Count != 0)
		{
			mBaseAttributeDic.Clear();
		}
		if (attributeGrid.transform.childCount == 0)
		{
			GameObject item = null;
            for (int i = 1; i < 14 + 1; i++)
			{
				item = Instantiate(mAttributeItemPrefab, attributeGrid.transform) as GameObject;
				item.GetComponent<UIDragScrollView>().scrollView = attributeScrollView;
				RefreshAttributeItemInfo(item, (HeroAttributeType)i);
				mBaseAttributeDic.Add((HeroAttributeType)i, (float)MainCtroller._instance.heroBagManager.GetHeroAttributeValue((HeroAttributeType)i, mHeroInfo));
			}
		}
		else
		{
			for (int i = 1; i < 14 + 1; i++)
			{
				mBaseAttributeDic.Add((HeroAttributeType)i, (float)MainCtroller._instance.heroBagManager.GetHeroAttributeValue((HeroAttributeType)i, mHeroInfo));
			}
		}
		mFigCapLabel.text = string.Format("{0}", "战斗力:");
		mNowFigValueLabel.text = string.Format("{0}", (int)Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(mHeroInfo.u_uniqueid, true));
		cylemex.HERO_INFO _MaterialsHeroInfo = null;
		if (MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID.Count != 0)
		{
			PublicMessage.msgHeroInfo heroInfo;
			ulong heroUID = MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID[0];
			MainCtroller._instance.AllHeroInfoDic.TryGetValue(heroUID, out heroInfo);
            _MaterialsHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
            if (heroInfo != null)
			{
				cylemex.HEROEAT eatHero = Singleton<ExcelReadManager>.Instance.GetHeroEatByLevel((int)mHeroInfo.u_devour + 1);
				cylemex.HERO_INFO _HeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo.u_heroid);
				// The formula scales by levels above 1, so a material at level 5 contributes 4
				// levels of growth.
				uint heroLevel = heroInfo.u_level - 1u;
				ulong heroUID2 = MainCtroller._instance.heroBagManager.HeroDevourMaterialsUniqueID[0];
				PublicMessage.msgHeroInfo heroInfo2 = null;
				MainCtroller._instance.AllHeroInfoDic.TryGetValue(heroUID2, out heroInfo2);
				Dictionary<HeroAttributeType, double> devourSkillAttrs = null;
				if (heroInfo2 != null)
				{
					cylemex.HERO_INFO _HeroInfo2 = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroInfo2.u_heroid);
					uint[] skillID2 = System.Array.ConvertAll(_HeroInfo2.skill_str.Split(';'), uint.Parse);
					devourSkillAttrs = MainCtroller._instance.heroBagManager.GetDevourSkillAddAttribute(heroInfo2.u_uniqueid, skillID2[2], (int)heroInfo2.u_skilllevel_ultimate);
				}
				for (int i = 0; i < attributeGrid.transform.childCount; i++)
				{
					GameObject item = attributeGrid.transform.GetChild(i).gameObject;
					UILabel valueLabel = item.transform.Find("ValueBG/BaseLabel").GetComponent<UILabel>();
					float atrValue;
					if (devourSkillAttrs != null)
					{
						double skillAtrValue = 0.0;
						devourSkillAttrs.TryGetValue((HeroAttributeType)(i + 1), out skillAtrValue);
						atrValue = (float)(RefreshAttributeValueInfo((HeroAttributeType)(i + 1), _HeroInfo, eatHero, heroLevel) + skillAtrValue);
					}
					else
					{
						atrValue = (float)RefreshAttributeValueInfo((HeroAttributeType)(i + 1), _HeroInfo, eatHero, heroLevel);
					}
					mAddAttributeDic.Add((HeroAttributeType)(i + 1), atrValue);
					valueLabel.text = string.Format("{0}", (int)MainCtroller._instance.heroBagManager.GetHeroAttributeValue((HeroAttributeType)(i + 1), mHeroInfo));
					valueLabel.text += string.Format("[00FF00]+{0}", (int)mAddAttributeDic[(HeroAttributeType)(i + 1)]);
				}
				mLaterFigValueLable.text = string.Format("{0}", (int)MainCtroller._instance.heroBagManager.GetAddAttributeLaterFigValue(mHeroInfo, mAddAttributeDic, mBaseAttributeDic));
			}
		}
		else
		{
			RefreshAttributeLabel();
		}
		// The material slot shows the first material's table info, or the empty background when
		// none is chosen.
		RefreshHeroIconInfo(_MaterialsHeroInfo);
		attributeGrid.repositionNow = true;
		attributeScrollView.ResetPosition();
	}

	private int DoubleToInt(double value)
	{
		return Singleton<HeroFightingCapacityManager>.Instance.DoubleToInt(value);
	}

	public void RefreshAttributeLabel()
	{
		for (int i = 0; i < attributeGrid.transform.childCount; i++)
		{
			GameObject child = attributeGrid.transform.GetChild(i).gameObject;
			RefreshAttributeItemInfo(child, (HeroAttributeType)(i + 1));
		}
	}

	/// <summary>
	/// Bonus for one attribute: (material base + per-level growth × heroLevel) × the HEROEAT
	/// multiplier for that attribute. For example, attack 100, attack_add 10, heroLevel 4 and a
	/// multiplier of 0.2 give (100 + 40) × 0.2 = 28. A type with no case returns 0.
	/// </summary>
	private double RefreshAttributeValueInfo(HeroAttributeType type, cylemex.HERO_INFO _MaterialsHeroInfo, cylemex.HEROEAT heroEat, uint heroLevel)
	{
		double value = 0.0;
		switch (type)
		{
		case HeroAttributeType.Attack:
			value = (_MaterialsHeroInfo.attack + _MaterialsHeroInfo.attack_add * (float)heroLevel) * heroEat.attack;
			break;
		case HeroAttributeType.Mattack:
			value = (_MaterialsHeroInfo.mattck + _MaterialsHeroInfo.mattck_add * (float)heroLevel) * heroEat.mattck;
			break;
		case HeroAttributeType.Def:
			value = (_MaterialsHeroInfo.def + _MaterialsHeroInfo.def_add * (float)heroLevel) * heroEat.def;
			break;
		case HeroAttributeType.Mdef:
			value = (_MaterialsHeroInfo.mdef + _MaterialsHeroInfo.mdef_add * (float)heroLevel) * heroEat.mdef;
			break;
		case HeroAttributeType.HP:
			value = (_MaterialsHeroInfo.hp + _MaterialsHeroInfo.hp_add * (float)heroLevel) * heroEat.hp;
			break;
		case HeroAttributeType.Speed:
			value = (_MaterialsHeroInfo.speed + _MaterialsHeroInfo.speed_add * (float)heroLevel) * heroEat.speed;
			break;
		case HeroAttributeType.Hit:
			value = (_MaterialsHeroInfo.hit + _MaterialsHeroInfo.hit_add * (float)heroLevel) * heroEat.hit;
			break;
		case HeroAttributeType.BaoJiGaiLv:
			value = (_MaterialsHeroInfo.baoji + _MaterialsHeroInfo.baoji_add * (float)heroLevel) * heroEat.baoji;
			break;
		case HeroAttributeType.BaoJiShangHai:
			value = (_MaterialsHeroInfo.baojidm + _MaterialsHeroInfo.baojidm_add * (float)heroLevel) * heroEat.baojidm;
			break;
        case HeroAttributeType.ShanBi:
            value = (_MaterialsHeroInfo.shanbi + _MaterialsHeroInfo.shanbi_add * (float)heroLevel) * heroEat.shanbi;
            break;
        case HeroAttributeType.XiXue:
			value = (_MaterialsHeroInfo.xixue + _MaterialsHeroInfo.xixue_add * (float)heroLevel) * heroEat.xixue;
			break;
		case HeroAttributeType.ZhenShi:
			value = (_MaterialsHeroInfo.zhenshidm + _MaterialsHeroInfo.zhenshidm_add * (float)heroLevel) * heroEat.zhenshidm;
			break;
        case HeroAttributeType.Energy:
            value = (_MaterialsHeroInfo.energy + _MaterialsHeroInfo.energy_add * (float)heroLevel) * heroEat.energy;
            break;
        case HeroAttributeType.BaoJiDef:
            value = (_MaterialsHeroInfo.baojidef + _MaterialsHeroInfo.baojidef_add * (float)heroLevel) * heroEat.baojidef;
            break;
        }
        return value;
	}

	/// <summary>
	/// Opens the devour help page, passing 10 as the help manager's argument.
	/// </summary>
	private void HeipClick()
	{
		Globals.Instance.AudioMgr.PlaySound("Click");
		Singleton<HelpManager>.Instance.ShowHeroDevourHelp(10);
	}

	/// <summary>
	/// Restores the root background that InitData hid.
	/// </summary>
	protected override void OnPreDestroyGUI()
	{
		mainBG.gameObject.SetActive(true);
	}
}
