/*
 * Drives the hero detail and bag screens built on NGUI. It parses and formats "have / need" count
 * labels and opens and closes popups, clearing the hero-selection lists in the shared hero bag
 * manager. It also fills an eight-slot equipment grid, the hero's fetter panels and the skill
 * list. Data flows from the protocol hero record through config lookups on the ExcelReadManager
 * singleton into prefab instances, and clicks feed back into state held on MainCtroller._instance.
 * Init must run before Unity calls Start, or RegisterEvents is skipped; Instance keeps the first
 * component that was initialised.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PublicMessage;
using cylemex;
using System.Linq;

public class CardRoleControl : MonoBehaviour
{
    /// <summary>
    /// Set only by the first Init call while it is still null; later Init calls on other components
    /// leave it pointing at the first one.
    /// </summary>
    public static CardRoleControl Instance;
    [HideInInspector]
    public UIHeroBagPanel view;

    /// <summary>
    /// Read when the close button added by UIPopupPush is clicked, not when the button is added, so
    /// a value assigned later is still used. ClosePopupPanel invokes it only for the panel named
    /// L_UIIconWindowPanel.
    /// </summary>
    public Action<GameObject> OnAction;
    private GameObject equipItemPrefab;
    /// <summary>
    /// Loaded from Resources on first access and cached. It reloads if the cached reference
    /// compares equal to null, which for a UnityEngine.Object includes a destroyed object.
    /// </summary>
    public GameObject EquipItemPrefab
    {
        get
        {
            if (equipItemPrefab == null)
            {
                equipItemPrefab = ResourcesLoader.Load<GameObject>("Prefabs/CommonGoodsItem").gameObject;
            }
            return equipItemPrefab;
        }
    }
    /// <summary>
    /// Called with no arguments in ClosePopupPanel; the Transform it returns is treated as a grid,
    /// and all of its children are destroyed when a popup closes.
    /// </summary>
    public OnHeroLStarValueChange OnHeroLStar;
    private GameObject starItemPrefab;
    /// <summary>
    /// Lazily loaded and cached like EquipItemPrefab; ChangeEquipItemState uses it to build the
    /// star row of each equipped item.
    /// </summary>
    public GameObject StarItemPrefab
    {
        get
        {
            if (starItemPrefab == null)
            {
                starItemPrefab = ResourcesLoader.Load<GameObject>("Prefabs/StarItem").gameObject;
            }
            return starItemPrefab;
        }
    }
    /// <summary>
    /// Scratch references overwritten for every fetter item built in RefreshFetterItem; afterwards
    /// they hold the components of the last item created.
    /// </summary>
    private UILabel mName_Label;
    private UILabel mAddAttributeInfo_Label;
    private UIGrid mItemGrid;

    /// <summary>
    /// Stores the panel and claims the static Instance only if no other component has claimed it
    /// yet.
    /// </summary>
    public void Init(UIHeroBagPanel info)
    {
        view = info;
        if (Instance == null)
        {
            Instance = this;
        }

    }
    /// <summary>
    /// Unity calls Start once, before the first Update, so Init must already have run for
    /// RegisterEvents to be reached; RegisterEvents currently has an empty body.
    /// </summary>
    void Start()
    {
        if (view != null)
        {
            RegisterEvents();
        }
    }

    void RegisterEvents()
    {

    }
    /// <summary>
    /// 弹出框的x关闭键
    /// </summary>
    /// <param name="go"></param>
    public void UIPopupPush(GameObject go)
    {
        go.SetActive(true);
        UIButton button;
        if (go.transform.GetChild(0).gameObject.GetComponent<UIButton>() == null)
        {
            button = (go.transform.GetChild(0).gameObject.AddComponent<UIButton>());
            button.onClick.Add(new EventDelegate(() => { ClosePopupPanel(go, OnAction); }));
        }
    }
    /// <summary>
    /// 由于需要的道具数量不够了，点击x时关闭，把选中的列表清零
    /// </summary>
    /// <param name="_Panel"></param>
    public void ClosePopupPanel(GameObject _Panel, Action<GameObject> action = null)
    {
        _Panel.SetActive(false);
        if (OnHeroLStar != null)
        {
            Transform grid = OnHeroLStar();
            NGUITools.DestroyChildren(grid);

        }
        // Both the name and a non-null action are required. IsThisHero selects which of the two
        // selection lists is emptied, and only then is the action called with the panel.
        if (_Panel.name == "L_UIIconWindowPanel" && action != null)
        {
            if (MainCtroller._instance.heroBagManager.IsThisHero)
            {
                MainCtroller._instance.heroBagManager.SelectTheSameHeroList.Clear();
            }
            else
            {
                MainCtroller._instance.heroBagManager.SelectAtWillTSHeroList.Clear();
            }
            action(_Panel);
        }
        if (_Panel.name == "SelectHeroPopup")
        {
            // Object.Destroy is deferred to the end of the frame, so childCount does not shrink
            // inside this loop and indexing by i reaches every child of child(1).child(0).
            for (int i = 0; i < _Panel.transform.GetChild(1).GetChild(0).childCount; i++)
            {
                UnityEngine.Object.Destroy(_Panel.transform.GetChild(1).GetChild(0).GetChild(i).gameObject);
            }
        }
    }
    /// <summary>
    /// Empties both selection lists, regardless of IsThisHero, unlike ClosePopupPanel which clears
    /// only one.
    /// </summary>
    public void ClearList()
    {
        MainCtroller._instance.heroBagManager.SelectTheSameHeroList.Clear();
        MainCtroller._instance.heroBagManager.SelectAtWillTSHeroList.Clear();

    }
    /// <summary>
    /// 获取按纽上的数据
    /// </summary>
    /// <param name="_Label"></param>
    /// <returns>0为needcount；1为realitycount</returns>
    public int[] GetIconLabelInfo(UILabel _Label)
    {
        string[] TheLevels;
        TheLevels = _Label.text.Replace(" ", string.Empty).Split('/');
        int[] mData = new int[2];
        mData[0] = Int32.Parse(TheLevels[0]);
        mData[1] = Int32.Parse(TheLevels[1]);
        return mData;
    }
    /// <summary>
    /// 设置Label
    /// </summary>
    /// <param name="_Label"></param>
    /// <param name="_NeedCount"></param>
    /// <param name="_RealityCount"></param>
    /// <param name="_Color"></param>
    public void SetUILabelValueAndColour(UILabel _Label, string _Title, int _NeedCount, int _RealityCount, Color _Color = default(Color))
    {
        // default(Color) is transparent black (0,0,0,0), so passing that colour explicitly is
        // treated as no colour. With no colour and an empty title, control falls to the final
        // branch.
        if (_Color != default(Color) && _Title == string.Empty)
        {
            // This branch shows only the need count. It is tinted with the given colour when the
            // reality count reaches it, and red otherwise.
            _Label.text = _NeedCount.ToString();
            if (_RealityCount >= _NeedCount)
            {
                _Label.color = _Color;
            }
            else
            {
                _Label.color = Color.red;
            }
        }
        else if (_Title == "Icon")
        {
            // Example: reality 2, need 5 gives "2 / 5" in red; reality 5, need 5 gives green,
            // because the test is >=.
            _Label.text = _RealityCount + " / " + _NeedCount;
            if (_RealityCount >= _NeedCount)
            {
                _Label.color = Color.green;
            }
            else
            {
                _Label.color = Color.red;
            }
        }
        else
        {
            if (_RealityCount >= _NeedCount)
            {
                // The counts are wrapped in an NGUI inline colour tag closed by "[-]". Example:
                // title "T", reality 2, need 5 gives "T([FF0000]2 / 5[-])". GetTitleLabelInfo
                // reverses this format.
                _Label.text = _Title + "(" + "[7FFF00]" + _RealityCount + " / " + _NeedCount + "[-]" + ")";
            }
            else
            {
                _Label.text = _Title + "(" + "[FF0000]" + _RealityCount + " / " + _NeedCount + "[-]" + ")";
            }
        }
    }
    /// <summary>
    /// 获取Title上的数据
    /// </summary>
    /// <param name="_Label"></param>
    /// <returns>0为needcount；1为realitycount</returns>
    public int[] GetTitleLabelInfo(UILabel _Label)
    {
        string mLevels = _Label.text;
        mLevels = mLevels.Replace(" ", string.Empty);
        mLevels = mLevels.Replace("([7FFF00]", string.Empty);
        mLevels = mLevels.Replace("([FF0000]", string.Empty);
        mLevels = mLevels.Replace("[-])", string.Empty);
        mLevels = mLevels.Replace("请选择自身英雄", string.Empty);
        mLevels = mLevels.Replace("请选择材料英雄", string.Empty);
        string[] TheLevels = mLevels.Split('/');
        int[] mData = new int[2];
        mData[0] = Int32.Parse(TheLevels[0]);
        mData[1] = Int32.Parse(TheLevels[1]);
        return mData;
    }
    /// <summary>
    /// 刷新装备
    /// </summary>
    /// <param name="_equip_Parent">parent的transform</param>
    /// <param name="heroInfo"></param>
    /// <param name="_equipGrid_Prefab"></param>
    public void RefreshHeroEquip(Transform _equip_Parent, msgHeroInfo heroInfo, GameObject _equipGrid_Prefab, UIHeroDetailsAttributePage attributePage)
    {
        if (_equip_Parent.childCount == 0)
        {
            // The scroll view is expected exactly three levels above the slot parent; each slot
            // gets a UIDragScrollView pointing at it so dragging a slot scrolls the page.
            UIScrollView view = _equip_Parent.parent.parent.parent.GetComponent<UIScrollView>();
            GameObject equipGrid_Obj = null;
            for (int i = 0; i < 8; i++)
            {
                // A copy is taken per iteration because the lambda below captures a variable, and
                // every click must report its own slot number.
                int index = i;
                equipGrid_Obj = UnityEngine.Object.Instantiate(_equipGrid_Prefab, _equip_Parent) as GameObject;
                equipGrid_Obj.AddComponent<UIDragScrollView>().scrollView = view;
                // The slot is given depth 9 and its first child depth 10, so the child draws above
                // the slot background.
                equipGrid_Obj.GetComponent<UIWidget>().depth = 9;
                equipGrid_Obj.transform.GetChild(0).GetComponent<UIWidget>().depth = 10;
                UIButton mButton = equipGrid_Obj.GetComponent<UIButton>();
                if (mButton == null)
                {
                    mButton = equipGrid_Obj.AddComponent<UIButton>();
                }
                EventDelegate.Add(mButton.onClick, new EventDelegate.Callback(() => { HeroSelectEquip(heroInfo, index, attributePage); }));

            }
        }
        else
        {
            // On later refreshes the handlers are cleared before re-adding them. Each click then
            // uses the hero and page passed to this call rather than stacking calls bound to
            // earlier heroes. Every existing child is assumed to carry a UIButton, as the build
            // branch guarantees.
            for (int i = 0; i < _equip_Parent.childCount; i++)
            {
                int index = i;
                UIButton _mButton = _equip_Parent.GetChild(index).GetComponent<UIButton>();
                _mButton.onClick.Clear();
                EventDelegate.Add(_mButton.onClick, new EventDelegate.Callback(() => { HeroSelectEquip(heroInfo, index, attributePage); }));
            }
        }
        if (heroInfo.m_weapon != null)
        {
            // A slot counts as equipped only when the item object exists and its u_equipherouid is
            // non-zero; either failure shows the empty state.
            if (heroInfo.m_weapon.u_equipherouid != 0)
            {
                CreateEquipAndRefreshAtb(_equip_Parent, 0, heroInfo, attributePage);
            }
            else
            {
                ChangeEquipDisplayState(_equip_Parent, 0);
            }
        }
        else
        {
            ChangeEquipDisplayState(_equip_Parent, 0);
        }
        if (heroInfo.m_helmet != null)
        {
            if (heroInfo.m_helmet.u_equipherouid != 0)
            {
                CreateEquipAndRefreshAtb(_equip_Parent, 1, heroInfo, attributePage);
            }
            else
            {
                ChangeEquipDisplayState(_equip_Parent, 1);
            }
        }
        else
        {
            ChangeEquipDisplayState(_equip_Parent, 1);
        }
        if (heroInfo.m_clothes != null)
        {
            if (heroInfo.m_clothes.u_equipherouid != 0)
            {
                CreateEquipAndRefreshAtb(_equip_Parent, 2, heroInfo, attributePage);
            }
            else
            {
                ChangeEquipDisplayState(_equip_Parent, 2);
            }
        }
        else
        {
            ChangeEquipDisplayState(_equip_Parent, 2);
        }
        if (heroInfo.m_glove != null)
        {
            if (heroInfo.m_glove.u_equipherouid != 0)
            {
                CreateEquipAndRefreshAtb(_equip_Parent, 3, heroInfo, attributePage);
            }
            else
            {
                ChangeEquipDisplayState(_equip_Parent, 3);
            }
        }
        else
        {
            ChangeEquipDisplayState(_equip_Parent, 3);
        }
        if (heroInfo.m_pants != null)
        {
            if (heroInfo.m_pants.u_equipherouid != 0)
            {
                CreateEquipAndRefreshAtb(_equip_Parent, 4, heroInfo, attributePage);
            }
            else
            {
                ChangeEquipDisplayState(_equip_Parent, 4);
            }
        }
        else
        {
            ChangeEquipDisplayState(_equip_Parent, 4);
        }
        if (heroInfo.m_shoe != null)
        {
            if (heroInfo.m_shoe.u_equipherouid != 0)
            {
                CreateEquipAndRefreshAtb(_equip_Parent, 5, heroInfo, attributePage);
            }
            else
            {
                ChangeEquipDisplayState(_equip_Parent, 5);
            }
        }
        else
        {
            ChangeEquipDisplayState(_equip_Parent, 5);
        }
        if (heroInfo.m_necklace != null)
        {
            if (heroInfo.m_necklace.u_equipherouid != 0)
            {
                CreateEquipAndRefreshAtb(_equip_Parent, 6, heroInfo, attributePage);
            }
            else
            {
                ChangeEquipDisplayState(_equip_Parent, 6);
            }
        }
        else
        {
            ChangeEquipDisplayState(_equip_Parent, 6);
        }
        if (heroInfo.m_special != null)
        {
            if (heroInfo.m_special.u_equipherouid != 0)
            {
                CreateEquipAndRefreshAtb(_equip_Parent, 7, heroInfo, attributePage);
            }
            else
            {
                ChangeEquipDisplayState(_equip_Parent, 7);
            }
        }
        else
        {
            ChangeEquipDisplayState(_equip_Parent, 7);
        }
        // With no equipment in the player's list, every slot's first child is forced visible and
        // given the sprite for HeroEquipPlusSpriteName(false). Otherwise each slot is coloured by
        // RefreshEquipGridColor with a type code.
        if (MainCtroller._instance.mEquipGoodsList.Count == 0)
        {
            for (int i = 0; i < _equip_Parent.childCount; i++)
            {
                UISprite slot_Sprite = _equip_Parent.GetChild(i).GetChild(0).GetComponent<UISprite>();
                if (slot_Sprite.gameObject.activeSelf == false)
                {
                    slot_Sprite.gameObject.SetActive(true);
                }
                slot_Sprite.spriteName = GameUtils.HeroEquipPlusSpriteName(false);
            }
        }
        else
        {
            for (int i = 0; i < _equip_Parent.childCount; i++)
            {
                // Slot index maps to a different type code: 0→5, 1→1, 2→2, 3→6, 4→3, 5→4, 6→7,
                // 7→8. Keep this table in step with the slot order above.
                switch (i)
                {
                    case 0:
                        HeroEquipGridSetColor(i, _equip_Parent, 5, heroInfo);
                        break;
                    case 1:
                        HeroEquipGridSetColor(i, _equip_Parent, 1, heroInfo);
                        break;
                    case 2:
                        HeroEquipGridSetColor(i, _equip_Parent, 2, heroInfo);
                        break;
                    case 3:
                        HeroEquipGridSetColor(i, _equip_Parent, 6, heroInfo);
                        break;
                    case 4:
                        HeroEquipGridSetColor(i, _equip_Parent, 3, heroInfo);
                        break;
                    case 5:
                        HeroEquipGridSetColor(i, _equip_Parent, 4, heroInfo);
                        break;
                    case 6:
                        HeroEquipGridSetColor(i, _equip_Parent, 7,  heroInfo);
                        break;
                    case 7:
                        HeroEquipGridSetColor(i, _equip_Parent, 8, heroInfo);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A slot holding only its original child has no item yet, so the item prefab is instantiated
    /// as child 1. Otherwise the existing child 1 is reactivated and reused. Either way
    /// RefreshEquipAtb fills it.
    /// </summary>
    private void CreateEquipAndRefreshAtb(Transform _equip_Parent, int _parentIndex, msgHeroInfo heroInfo, UIHeroDetailsAttributePage attributePage)
    {
        GameObject equipItem_Parent = _equip_Parent.GetChild(_parentIndex).gameObject;
        GameObject plus_Sprite = equipItem_Parent.transform.Find("PlusSprite").gameObject;
        GameObject goodsItem = null;
        if (equipItem_Parent.transform.childCount == 1)
        {
            goodsItem = UnityEngine.Object.Instantiate(EquipItemPrefab, equipItem_Parent.transform) as GameObject;
            RefreshEquipAtb(goodsItem, _parentIndex, heroInfo, attributePage);
            if (plus_Sprite.activeSelf == false)
            {
                plus_Sprite.SetActive(true);
            }
        }
        else
        {
            if (plus_Sprite.activeSelf == true)
            {
                plus_Sprite.SetActive(false);
            }
            if (equipItem_Parent.transform.GetChild(1).gameObject.activeSelf == false)
            {
                equipItem_Parent.transform.GetChild(1).gameObject.SetActive(true);
            }
            goodsItem = equipItem_Parent.transform.GetChild(1).gameObject;
            RefreshEquipAtb(goodsItem, _parentIndex, heroInfo, attributePage);
        }
        // Whatever the branches above did to PlusSprite, this call leaves it hidden and the slot
        // sprite disabled, giving the equipped look.
        RefreshEquipSlotState(false, equipItem_Parent);
    }
    /// <summary>
    /// 装备
    /// </summary>
    /// <param name="goodsItem"></param>
    /// <param name="itemInfo"></param>
    private void ChangeEquipItemState(GameObject goodsItem, msgItemInfo itemInfo)
    {
        var itemInfo2 = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(itemInfo.u_itemid);
        goodsItem.transform.Find("HighLight").gameObject.SetActive(false);
        goodsItem.transform.Find("Consumable").gameObject.SetActive(false);
        goodsItem.transform.Find("PieceOfCard").gameObject.SetActive(false);
        goodsItem.transform.Find("Rune").gameObject.SetActive(false);
        goodsItem.transform.Find("Equipment").gameObject.SetActive(true);
        UISprite bg = goodsItem.transform.Find("QualityBg").GetComponent<UISprite>();
        UISprite quality = goodsItem.transform.Find("Quality_Board").GetComponent<UISprite>();
        GameObject equipObj = goodsItem.transform.Find("Equipment").gameObject;
        quality.gameObject.SetActive(true);
        bg.gameObject.SetActive(true);
        equipObj.gameObject.SetActive(true);
        UILabel equipGradeLabel = GameUtils.FindDeepChild<UILabel>(equipObj, "Equip_GradeLable", true);
        UISprite equipSprite = GameUtils.FindDeepChild<UISprite>(equipObj, "Equip_Icon", true);
        UIGrid equip_starGrid = GameUtils.FindDeepChild<UIGrid>(equipObj, "EquipStarGrid", true);
        GameObject equipHeroIcon = GameUtils.FindDeepChild(equipObj, "EquipHeroIcon").gameObject;
        // The hero badge inside the equipment view is hidden because the item is already shown in
        // a hero's own slot.
        equipHeroIcon.SetActive(false);

        quality.spriteName = GameUtils.ItemOrderSpriteName(itemInfo2.order);
        bg.spriteName = GameUtils.ItemBgSpriteName(itemInfo2.order);
        equipGradeLabel.text = itemInfo.u_level.ToString();
        equipSprite.spriteName = itemInfo2.icon;
        // Old stars are destroyed before new ones are created, so repeated refreshes of a reused
        // item do not accumulate stars.
        NGUITools.DestroyChildren(equip_starGrid.transform);
        GameUtils.CreateStarItem((int)itemInfo2.star, StarItemPrefab, equip_starGrid.gameObject, 1f, 0);

    }
    /// <summary>
    /// 装备槽
    /// </summary>
    /// <param name="slotItem"></param>
    private void RefreshEquipSlotState(bool isActivity, GameObject slotItem)
    {
        UISprite slotSprite = slotItem.GetComponent<UISprite>();
        GameObject plusSprite = slotItem.transform.Find("PlusSprite").gameObject;
        slotSprite.enabled = isActivity;
        plusSprite.SetActive(isActivity);
    }
    /// <summary>
    /// 刷新装备
    /// </summary>
    private void RefreshEquipAtb(GameObject equipItem, int _parentIndex, msgHeroInfo heroInfo, UIHeroDetailsAttributePage attributePage)
    {
        equipItem.transform.localScale = new Vector3(0.8f, 0.8f);
        List<msgItemInfo> list = MainCtroller._instance.mEquipGoodsList;
        GOODSITEM_INFO goodsInfo = null;
        msgItemInfo item = null;
        switch (_parentIndex)
        {
            case 0:
                item = heroInfo.m_weapon;
                goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_weapon.u_itemid);
                break;
            case 1:
                item = heroInfo.m_helmet;
                goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_helmet.u_itemid);
                break;
            case 2:
                item = heroInfo.m_clothes;
                goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_clothes.u_itemid);
                break;
            case 3:
                item = heroInfo.m_glove;
                goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_glove.u_itemid);
                break;
            case 4:
                item = heroInfo.m_pants;
                goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_pants.u_itemid);
                break;
            case 5:
                item = heroInfo.m_shoe;
                goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_shoe.u_itemid);
                break;
            case 6:
                item = heroInfo.m_necklace;
                goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_necklace.u_itemid);
                break;
            case 7:
                item = heroInfo.m_special;
                goodsInfo = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(heroInfo.m_special.u_itemid);
                break;
        }
        // Matching is by u_uniqueid and stops at the first hit. If no entry matches, the level is
        // left as it is. The write changes the item object referenced by the hero record itself.
        for (int j = 0; j < list.Count; j++)
        {
            if (item.u_uniqueid == list[j].u_uniqueid)
            {
                item.u_level = list[j].u_level;
                break;
            }
        }
        ChangeEquipItemState(equipItem, item);
        // Two levels up from the item is the slot container passed to RefreshHeroEquip; the
        // handler uses it to find the clicked slot's transform at click time.
        Transform grid = equipItem.transform.parent.transform.parent;
        // Cleared first so each refresh replaces the handler instead of adding another call.
        equipItem.GetComponent<UIButton>().onClick.Clear();
        equipItem.GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
        {
            // At click time the hero, the slot transform and the hero's current equipment field
            // are stored on the hero bag manager. The field is read when clicked, not when bound.
            MainCtroller._instance.heroBagManager.RefreshEquipLevelInfo = heroInfo;
            switch (_parentIndex)
            {
                case 0:
                    MainCtroller._instance.heroBagManager.CurrentHeroEquipParent = grid.GetChild(0).transform;
                    MainCtroller._instance.heroBagManager.CurrentHeroEquip = heroInfo.m_weapon;
                    break;
                case 1:
                    MainCtroller._instance.heroBagManager.CurrentHeroEquipParent = grid.GetChild(1).transform;
                    MainCtroller._instance.heroBagManager.CurrentHeroEquip = heroInfo.m_helmet;
                    break;
                case 2:
                    MainCtroller._instance.heroBagManager.CurrentHeroEquipParent = grid.GetChild(2).transform;
                    MainCtroller._instance.heroBagManager.CurrentHeroEquip = heroInfo.m_clothes;
                    break;
                case 3:
                    MainCtroller._instance.heroBagManager.CurrentHeroEquipParent = grid.GetChild(3).transform;
                    MainCtroller._instance.heroBagManager.CurrentHeroEquip = heroInfo.m_glove;
                    break;
                case 4:
                    MainCtroller._instance.heroBagManager.CurrentHeroEquipParent = grid.GetChild(4).transform;
                    MainCtroller._instance.heroBagManager.CurrentHeroEquip = heroInfo.m_pants;
                    break;
                case 5:
                    MainCtroller._instance.heroBagManager.CurrentHeroEquipParent = grid.GetChild(5).transform;
                    MainCtroller._instance.heroBagManager.CurrentHeroEquip = heroInfo.m_shoe;
                    break;
                case 6:
                    MainCtroller._instance.heroBagManager.CurrentHeroEquipParent = grid.GetChild(6).transform;
                    MainCtroller._instance.heroBagManager.CurrentHeroEquip = heroInfo.m_necklace;
                    break;
                case 7:
                    MainCtroller._instance.heroBagManager.CurrentHeroEquipParent = grid.GetChild(7).transform;
                    MainCtroller._instance.heroBagManager.CurrentHeroEquip = heroInfo.m_special;
                    break;
            }
            //打开能弹窗
            GameObject popup = null;
            // Only one popup instance lives under the popup bar: it is created on first use and
            // reused, reactivated and recentred afterwards.
            if (attributePage.mEquipShowPopupBar.transform.childCount == 0)
            {
                popup = UnityEngine.Object.Instantiate(attributePage.mUIShowEquipInfoPopup, attributePage.mEquipShowPopupBar.transform) as GameObject;
            }
            else
            {
                popup = attributePage.mEquipShowPopupBar.transform.GetChild(0).gameObject;
            }
            if (!(popup.activeSelf)) popup.SetActive(true);
            popup.transform.localPosition = Vector3.zero;
            // Only the hero and the page are passed, with no equipment type; the popup receives
            // the chosen equipment through the hero bag manager state set above.
            HeroItemInfo itemInfo = new HeroItemInfo();
            itemInfo.HeroInfo = heroInfo;
            itemInfo.PageData = attributePage;
            UIShowEquipInfoPopup showEquipInfoPopup = popup.GetComponent<UIShowEquipInfoPopup>();
            showEquipInfoPopup.InitStart(itemInfo);
        }));
    }
    /// <summary>
    /// 装备没有时改状态
    /// </summary>
    /// <param name="_equip_Parent"></param>
    /// <param name="_parentIndex"></param>
    private void ChangeEquipDisplayState(Transform _equip_Parent, int _parentIndex)
    {
        GameObject equipItem_Parent = _equip_Parent.GetChild(_parentIndex).gameObject;
        if (equipItem_Parent.transform.childCount != 1)
        {
            equipItem_Parent.transform.GetChild(1).gameObject.SetActive(false);
        }
        RefreshEquipSlotState(true, equipItem_Parent);
    }
    //设置颜色
    public void HeroEquipGridSetColor(int i, Transform _equip_Parent, uint _equipType, msgHeroInfo heroInfo)
    {
        switch (i)
        {
            case 0:
                MainCtroller._instance.heroBagManager.RefreshEquipGridColor(_equip_Parent, i, heroInfo, _equipType);
                break;
            case 1:
                MainCtroller._instance.heroBagManager.RefreshEquipGridColor(_equip_Parent, i, heroInfo, _equipType);
                break;
            case 2:
                MainCtroller._instance.heroBagManager.RefreshEquipGridColor(_equip_Parent, i, heroInfo, _equipType);
                break;
            case 3:
                MainCtroller._instance.heroBagManager.RefreshEquipGridColor(_equip_Parent, i, heroInfo, _equipType);
                break;
            case 4:
                MainCtroller._instance.heroBagManager.RefreshEquipGridColor(_equip_Parent, i, heroInfo, _equipType);
                break;
            case 5:
                MainCtroller._instance.heroBagManager.RefreshEquipGridColor(_equip_Parent, i, heroInfo, _equipType);
                break;
            case 6:
                MainCtroller._instance.heroBagManager.RefreshEquipGridColor(_equip_Parent, i, heroInfo, _equipType);
                break;
            case 7:
                MainCtroller._instance.heroBagManager.RefreshEquipGridColor(_equip_Parent, i, heroInfo, _equipType);
                break;
        }

    }
    //选装备
    public void HeroSelectEquip(msgHeroInfo heroinfo, int index, UIHeroBaseDetails pageData)
    {
        var v = new HeroItemInfo();
        v.EquipType = index;
        v.HeroInfo = heroinfo;
        v.PageData = pageData;
        GUIPopupManager.Instance.CreatePopup<UIHeroEquipShowPopup>(null, v, false, false, 20);
    }

    /// <summary>
    /// Builds, for every fetter listed in the hero's config, the list of member heroes with an
    /// activation flag and stores it in HeroFetterInfoDic keyed by fetter ID. RefreshFetterItem
    /// then rebuilds the panel from that dictionary.
    /// </summary>
    public void RefreshHeroFetter(Transform _FetterItemParent, msgHeroInfo msgheroinfo, GameObject _FetterItemPrefab, GameObject _HeroItemPrefab)
    {

        List<ulong> MapHeroUID = new List<ulong>();

        List<ulong> OutsideFetterHeroUIDAndCBTHeroUID = new List<ulong>();
        for (int i = 0; i < MainCtroller._instance.CombatTeam.Count; i++)
        {
            OutsideFetterHeroUIDAndCBTHeroUID.Add(MainCtroller._instance.CombatTeam[i]);
        }
        for (int i = 0; i < MainCtroller._instance.heroFetterManager.MapOutsideFetterHeroUID.Count; i++)
        {
            if (MainCtroller._instance.heroFetterManager.MapOutsideFetterHeroUID[i] != 0)
            {
                MapHeroUID.Add(MainCtroller._instance.heroFetterManager.MapOutsideFetterHeroUID[i]);
            }
        }
        // Union removes duplicates: the result holds the combat-team UIDs, followed by each
        // non-zero MapOutsideFetterHeroUID entry not already present.
        OutsideFetterHeroUIDAndCBTHeroUID = OutsideFetterHeroUIDAndCBTHeroUID.Union(MapHeroUID).ToList();
        
        HERO_INFO herodata = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgheroinfo.u_heroid);
        // The string "0" means no fetters. Returning here leaves the parent's children and the
        // previous HeroFetterInfoDic contents untouched.
        if (herodata.fetter == "0")
        {
            return;
        }
        // The fetter field is a ';'-separated list of IDs, for example "12;15" giving [12, 15]; a
        // non-numeric part makes uint.Parse throw.
        uint[] datas = Array.ConvertAll(herodata.fetter.Split(';'), uint.Parse);
        // These instances are placeholders: RefreshFetterItem destroys every child of the same
        // parent before building the final items.
        for (int i = 0; i < datas.Length; i++)
        {
            GameObject FetterItemPrefabS = UnityEngine.Object.Instantiate(_FetterItemPrefab, _FetterItemParent) as GameObject;
        }
        MainCtroller._instance.heroFetterManager.HeroFetterInfoDic.Clear();
        for (int j = 0; j < datas.Length; j++)
        {
            List<HeroFetterItem> mFetterInfoList = new List<HeroFetterItem>();
            // The ContainsKey guard makes a fetter ID repeated in the hero's list produce a single
            // entry.
            if (!MainCtroller._instance.heroFetterManager.HeroFetterInfoDic.ContainsKey(datas[j]))
            {
                // Each value in the fetter's heromutex list is one member position and yields one
                // HeroFetterItem. A member is found when a hero's config heromutex equals that
                // value.
                uint[] datasAS = Array.ConvertAll(Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(datas[j]).heromutex.Split(';'), uint.Parse);
                for (int i = 0; i < datasAS.Length; i++)
                {
                    HeroFetterItem RealityItem = new HeroFetterItem();
                    bool isFindItem = false;
                    // The displayed hero is checked first, then the heroes in
                    // MapOutsideFetterHeroUID. UID 0 and UIDs missing from AllHeroInfoDic are
                    // skipped, and the combat team is not searched here.
                    if (datasAS[i] == Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgheroinfo.u_heroid).heromutex)
                    {
                        RealityItem.HeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(msgheroinfo.u_heroid);
                        RealityItem.MsgHeroInfo = msgheroinfo;
                        isFindItem = true;
                    }
                    if (!isFindItem)
                    {
                        for (int w = 0; w < MainCtroller._instance.heroFetterManager.MapOutsideFetterHeroUID.Count; w++)
                        {
                            ulong herouid = MainCtroller._instance.heroFetterManager.MapOutsideFetterHeroUID[w];
                            msgHeroInfo mheroinfo = null;
                            MainCtroller._instance.AllHeroInfoDic.TryGetValue(herouid, out mheroinfo);
                            if (mheroinfo != null && herouid != 0 &&
                                datasAS[i] == Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(mheroinfo.u_heroid).heromutex)
                            {
                                RealityItem.HeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(mheroinfo.u_heroid);
                                RealityItem.MsgHeroInfo = mheroinfo;
                                isFindItem = true;
                                break;
                            }
                        }
                    }
                    if (isFindItem)
                    {
                        RealityItem.IsActivate = 1;
                    }
                    else
                    {
                        // A missing member still needs an icon. HeroInfo is taken from the first
                        // config hero, in HeroInfoDic enumeration order, whose heromutex matches,
                        // and MsgHeroInfo stays unset.
                        RealityItem.IsActivate = 0;
                        // One item is added per iteration, so Count equals i here and
                        // herostar[index] is the same heromutex value as datasAS[i], parsed as
                        // int.
                        int index = mFetterInfoList.Count;
                        FETTER fetter = Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(datas[j]);
                        int[] herostar = Array.ConvertAll(fetter.heromutex.Split(';'), int.Parse);
                        foreach (var item in Singleton<ExcelReadManager>.Instance.HeroInfoDic)
                        {
                            if (item.Value.heromutex == herostar[index])
                            {
                                RealityItem.HeroInfo = item.Value;
                                break;
                            }
                        }
                    }
                    mFetterInfoList.Add(RealityItem);
                }
                //再进行列表排序
                bool NtLight = true;
                // The flag stays true only when every member is active; the sorted list returned
                // by SortFetterInsideHeroList replaces the built one.
                for (int i = 0; i < mFetterInfoList.Count; i++)
                {
                    if (mFetterInfoList[i].IsActivate == 0)
                    {
                        NtLight = false;
                        break;
                    }
                }
                mFetterInfoList = MainCtroller._instance.heroFetterManager.SortFetterInsideHeroList(mFetterInfoList, NtLight);
                MainCtroller._instance.heroFetterManager.HeroFetterInfoDic.Add(datas[j], mFetterInfoList);
            }
        }
        //数据获取完之后设置按钮外观
        RefreshFetterItem(MainCtroller._instance.heroFetterManager.HeroFetterInfoDic, _FetterItemPrefab, _HeroItemPrefab, _FetterItemParent);
    }
    /// <summary>
    /// Mirrors the dictionary keys into HeroFetterIDsList and sorts them. It then destroys the
    /// existing fetter items and builds one panel per ID with a member icon row and a bonus label.
    /// </summary>
    private void RefreshFetterItem(Dictionary<uint, List<HeroFetterItem>> herodic, GameObject _FetterItemPrefab, GameObject _HeroItemPrefab, Transform _FetterItemParent)
    {
        if (MainCtroller._instance.heroFetterManager.HeroFetterIDsList != null)
        {
            MainCtroller._instance.heroFetterManager.HeroFetterIDsList.Clear();
        }
        foreach (KeyValuePair<uint, List<HeroFetterItem>> kv in herodic)
        {
            MainCtroller._instance.heroFetterManager.HeroFetterIDsList.Add(kv.Key);
        }
        bool IsLight = true;
        // IsLight ends true only if no member of any fetter is inactive; the outer loop exits as
        // soon as an inactive member is found.
        for (int i = 0; i < MainCtroller._instance.heroFetterManager.HeroFetterIDsList.Count; i++)
        {
            for (int j = 0; j < herodic[MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i]].Count; j++)
            {
                if (herodic[MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i]][j].IsActivate == 0)
                {
                    IsLight = false;
                    break;
                }
            }
            if (!IsLight)
            {
                break;
            }
        }
        MainCtroller._instance.heroFetterManager.HeroFetterIDsList = MainCtroller._instance.heroFetterManager.SortFetterExternalHeroList(MainCtroller._instance.heroFetterManager.HeroFetterIDsList, IsLight);
        NGUITools.DestroyChildren(_FetterItemParent);
        GameObject FetterItemPrefabS = null;
        for (int i = 0; i < MainCtroller._instance.heroFetterManager.HeroFetterIDsList.Count; i++)
        {
            // NGUITools.AddChild instantiates the prefab under the parent. The name label comes
            // from the fetter's text key, and the bonus label gets its value appended after the
            // member loop.
            FetterItemPrefabS = NGUITools.AddChild(_FetterItemParent.gameObject, _FetterItemPrefab);
            mName_Label = FetterItemPrefabS.transform.Find("NameLabel").GetComponent<UILabel>();
            mAddAttributeInfo_Label = FetterItemPrefabS.transform.Find("AddAttributeInfoLabel").GetComponent<UILabel>();
            mItemGrid = FetterItemPrefabS.transform.Find("Container/ItemGrid").GetComponent<UIGrid>();
            mName_Label.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i]).namekey);
            mAddAttributeInfo_Label.text = "所有英雄" + MainCtroller._instance.heroFetterManager.GetFetterAwardType(Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i]).buff_nature) + "增加 : ";
            // For active members, starnum sums their config star values and lightnum counts them.
            // isFetterLight turns false at the first inactive member, and all three feed
            // GetFetterAddAttribute.
            int starnum = 0;
            int lightnum = 0;
            bool isFetterLight = true;
            for (int m = 0; m < herodic[MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i]].Count; m++)
            {
                GameObject HeroItemPrefabS = NGUITools.AddChild(mItemGrid.gameObject, _HeroItemPrefab);
                // Parts of the hero item prefab that the fetter row does not show are destroyed.
                NGUITools.Destroy(HeroItemPrefabS.transform.Find("LevelBG_Sprite").gameObject);
                NGUITools.Destroy(HeroItemPrefabS.transform.Find("Container").gameObject);
                NGUITools.Destroy(HeroItemPrefabS.transform.Find("widget").gameObject);
                NGUITools.Destroy(HeroItemPrefabS.transform.Find("HighlightBG").gameObject);
                HeroItemPrefabS.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                UISprite OrderSprite = HeroItemPrefabS.transform.Find("Order").GetComponent<UISprite>();
                UISprite IconSprite = HeroItemPrefabS.transform.Find("Icon").GetComponent<UISprite>();
                UISprite ProfessionSprite = HeroItemPrefabS.transform.Find("Profession").GetComponent<UISprite>();
                UISprite bgSprite = GameUtils.FindDeepChild<UISprite>(HeroItemPrefabS, "ProfessionBG", true);
                GameObject IsSelectHeroBG = HeroItemPrefabS.transform.Find("IsSelectHeroBG").gameObject;
                if (herodic[MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i]][m].IsActivate == 1)
                {
                    lightnum++;
                    cylemex.HERO_INFO datas = herodic[MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i]][m].HeroInfo;
                    starnum += datas.star;
                    OrderSprite.spriteName = GameUtils.HeroOrderSpriteName((uint)datas.order);
                    IconSprite.spriteName =  datas.icon;
                    ProfessionSprite.spriteName = GameUtils.HeroCareerSpriteName((uint)datas.career);
                    bgSprite.spriteName = GameUtils.HeroCareerOrderSpriteName((uint)datas.order);

                }
                else
                {
                    // An inactive member shows the selection background, the order sprite for
                    // order 1 and the placeholder hero's icon, with the profession sprite hidden.
                    isFetterLight = false;
                    IsSelectHeroBG.SetActive(true);
                    OrderSprite.spriteName = GameUtils.HeroOrderSpriteName(1);
                    IconSprite.gameObject.SetActive(true);
                    ProfessionSprite.gameObject.SetActive(false);
                    IconSprite.spriteName = herodic[MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i]][m].HeroInfo.icon;
                    
                }
            }
            double[] buffvalue = MainCtroller._instance.heroFetterManager.
                GetFetterAddAttribute(MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i], isFetterLight, starnum, lightnum);
            // Only the first returned value is shown. Type 1 appends it as a plain number, and any
            // other type appends a percent sign, so 5 becomes "5%".
            if (Singleton<ExcelReadManager>.Instance.GetHeroFetterByID(MainCtroller._instance.heroFetterManager.HeroFetterIDsList[i]).buff_nature_type == 1)
            {
                mAddAttributeInfo_Label.text += buffvalue[0];
            }
            else
            {
                mAddAttributeInfo_Label.text += buffvalue[0] + "%";
            }
        }
        // Asks the UIGrid to lay out its new children on its next update.
        _FetterItemParent.GetComponent<UIGrid>().repositionNow = true;
    }
    /// <summary>
    /// The clicked object is ignored; the get-way popup opens with no data.
    /// </summary>
    private void OnShowGetApproach(GameObject go)
    {
        GUIPopupManager.Instance.CreatePopup<UIItemGetWayPopup>(null, null, false, false, 0);
    }

    /// <summary>
    /// Registered as an onPress listener. A press shows a tooltip from the HeroSkillItemInfo
    /// attached to the item, and a release destroys the object found under UIRoot by the name
    /// "GUIRewardItemToolTip(Clone)".
    /// </summary>
    private void OnSkillItemShowTipsClick(GameObject go, bool isTouch)
    {
        if (isTouch)
        {
            HeroSkillItemInfo info = go.GetComponent<HeroSkillItemInfo>();
            Singleton<GUIToolTipManager>.Instance.ShowHeroToolTip(go.transform, info.HeroInfo, new Vector3(0f, 0f, 0f), 15, info.Type, info.SkillIndex);
        }
        else
        {
            GameObject go2 = UnityEngine.Object.FindObjectOfType<UIRoot>().transform.Find("GUIRewardItemToolTip(Clone)").gameObject;
            NGUITools.Destroy(go2);
        }
    }
    /// <summary>
    /// Rebuilds the skill grid: positions 0–2 are the exclusive, passive and ultimate skills, and
    /// each position from 3 onward is a devoured hero's skill. A hero whose config star is below 5
    /// skips position 2. Example: star 4 with two devoured heroes gives i = 0, 1, 3, 4, so four
    /// items.
    /// </summary>
    public void RefreshSkillLevel(UIGrid grid, msgHeroInfo _msgHeroInfo, GameObject prefab,UIScrollView uIScrollView)
    {
        NGUITools.DestroyChildren(grid.transform);
        HERO_INFO HeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(_msgHeroInfo.u_heroid);
        for (int i = 0; i < 3 + _msgHeroInfo.u_devourhero.Count; i++)
        {
            if (HeroInfo.star < 5)
            {
                if (i == 2)
                {
                    continue;
                }
            }
            GameObject skillItem = NGUITools.AddChild(grid.gameObject, prefab);
            UILabel skillType = skillItem.transform.Find("SkillType_Label").GetComponent<UILabel>();
            UILabel skillLevel = skillItem.transform.Find("SkillLevel_Label").GetComponent<UILabel>();
            UITexture skillIcon = skillItem.transform.Find("SkillIcon").GetComponent<UITexture>();
            HERO_INFO heroinfo = null;
            HeroSkillItemInfo skillItemInfo = skillItem.AddComponent<HeroSkillItemInfo>();
            skillItemInfo.HeroInfo = _msgHeroInfo;
            UIEventListener.Get(skillItem).onPress = OnSkillItemShowTipsClick;
            SKILL_INFO skillInfo = null;
            Texture t = null;
            switch (i)
            {
                case 0:
                    skillType.text = GameUtils.GetString("HeroSkillType_1");
                    skillLevel.text = GameUtils.GetString("CommonLevel", _msgHeroInfo.u_skilllevel_exclusive);
                    heroinfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(_msgHeroInfo.u_heroid);
                    // A player_skill of 0 falls back to the first entry of skill_str.
                    if (heroinfo.player_skill == 0)
                    {
                        string[] data = heroinfo.skill_str.Split(';');

                        skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(uint.Parse(data[0]));
                    }
                    else
                    {
                        skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(heroinfo.player_skill);
                    }
                    skillItemInfo.Type = HeroToolTipType.ZhuanShuSkill;
                    break;
                case 1:
                    skillType.text = GameUtils.GetString("HeroSkillType_2");
                    skillLevel.text = GameUtils.GetString("CommonLevel", _msgHeroInfo.u_skilllevel_passive);
                    heroinfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(_msgHeroInfo.u_heroid);
                    string[] Passivedata = heroinfo.skill_str.Split(';');
                    // The second entry of skill_str is used unless it is empty or 0, in which case
                    // the first is used. Example: "101;0;103" gives 101.
                    if (string.IsNullOrEmpty(Passivedata[1]) || uint.Parse(Passivedata[1]) == 0)
                    {
                        skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(uint.Parse(Passivedata[0]));
                    }
                    else
                    {
                        skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(uint.Parse(Passivedata[1]));
                    }
                    skillItemInfo.Type = HeroToolTipType.BeiDongSkill;
                    break;
                case 2:
                    skillType.text = GameUtils.GetString("HeroSkillType_4");
                    skillLevel.text = GameUtils.GetString("CommonLevel", _msgHeroInfo.u_skilllevel_ultimate);
                    heroinfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(_msgHeroInfo.u_heroid);
                    string[] data1 = heroinfo.skill_str.Split(';');
                    skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(uint.Parse(data1[2]));
                    skillItemInfo.Type = HeroToolTipType.ZhongJiSkill;
                    break;
                default:
                    skillType.text = GameUtils.GetString("HeroSkillType_2");
                    // i - 3 indexes both u_devourhero and u_devourskilllevel, so those lists are
                    // expected to be the same length. The skill is the third entry of the devoured
                    // hero's skill_str.
                    skillLevel.text = GameUtils.GetString("CommonLevel", _msgHeroInfo.u_devourskilllevel[i - 3]);
                    heroinfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(_msgHeroInfo.u_devourhero[i - 3]);
                    skillInfo = Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(uint.Parse(heroinfo.skill_str.Split(';')[2]));
                    skillItemInfo.Type = HeroToolTipType.GuangHuanSkill;
                    int index = 0;
                    // Maps i from 3 to 12 to SkillIndex i - 3; for any i above 12 the index stays
                    // 0.
                    switch (i)
                    {
                        case 3:
                            index = 0;
                            break;
                        case 4:
                            index = 1;
                            break;
                        case 5:
                            index = 2;
                            break;
                        case 6:
                            index = 3;
                            break;
                        case 7:
                            index = 4;
                            break;
                        case 8:
                            index = 5;
                            break;
                        case 9:
                            index = 6;
                            break;
                        case 10:
                            index = 7;
                            break;
                        case 11:
                            index = 8;
                            break;
                        case 12:
                            index = 9;
                            break;
                    }
                    skillItemInfo.SkillIndex = index;
                    break;

            }
            // The icon texture is loaded from the HeroSkillIcon resource folder using the skill's
            // configured icon name.
            t = ResourcesLoader.Load<Texture>("HeroSkillIcon/" + skillInfo.skill_icon);
            skillIcon.mainTexture = t;
        }
        // Grid layout is requested and the scroll view reset so the rebuilt list starts at its
        // top.
        grid.repositionNow = true;
        uIScrollView.ResetPosition();
    }



    /// <summary>
    /// 0是专属，1是被动，2是终极
    /// </summary>
    /// <param name="_index"></param>
    /// <param name="heroinfo"></param>
    /// <returns></returns>
    public uint GetHeroSKillID(int _index, msgHeroInfo heroinfo)
    {
        switch (_index)
        {
            case 0:
                return Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroinfo.u_heroid).player_skill;
            case 1:
                return uint.Parse(Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroinfo.u_heroid).skill_str.Split(';')[1]);
            case 2:
                return uint.Parse(Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(heroinfo.u_heroid).skill_str.Split(';')[2]);
            default:
                return 0;

        }
    }

    /// <summary>
    /// 0是专属，1是被动，2是终极
    /// </summary>
    /// <param name="_index"></param>
    /// <param name="heroinfo"></param>
    /// <returns></returns>
    public uint GetHeroSkillLevel(int _index, msgHeroInfo heroinfo)
    {
        switch (_index)
        {
            case 0:
                return heroinfo.u_skilllevel_exclusive;
            case 1:
                return heroinfo.u_skilllevel_passive;
            case 2:
                return heroinfo.u_skilllevel_ultimate;
            default:
                return 0;
        }
    }
}
