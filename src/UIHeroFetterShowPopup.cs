/*
 * Shows the hero bond popup: six side slots for heroes outside the bond, plus a scrolling grid of
 * bond combinations. The popup mostly hands its prefabs, slot objects and grid to the shared hero
 * fetter manager, which builds the items. It then unlocks slots by player level and wires clicks.
 * Clicking an empty unlocked slot opens the selection popup, and clicking an occupied one shows
 * that hero's tooltip. Closing clears the manager's bond collections. If the combat selection
 * panel is current, it is refreshed for the same bond type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using cylemex;
using CMD_GameServer;
using PublicMessage;
using DarkTonic.MasterAudio;

public class UIHeroFetterShowPopup : GUIPopupBase 
{
    
    private GameObject mHeroItem;
    private GameObject mSlotPositionParent;
    private GameObject[] mSlotPosition=new GameObject[6];
    private UIScrollView mMainScrollView;
    private UIGrid mMainGrid;
    private GameObject mClosePanelBtn;
    private GameObject mInactiveBG;
    private UILabel mInactiveLabel;
    private GameObject mActivateBG;
    /// <summary>
    /// Holds the manager's own list, not a copy, so clearing it in `PreClose` also clears this.
    /// </summary>
    private List< msgHeroInfo> mSelectedHero { get; set; }

    private GameObject mFetterCombinePrefab;
    private UILabel mFetterNameLabel;
    private UILabel mFetterStarCountLabel;
    private GameObject mFetterInactiveBG;
    private UILabel mAddAttributeLabel;
    private GameObject DesInfoParent;
    private UILabel NeedStartlevelLabel;
    private UILabel ExtraAddAttributeLabel;
    private GameObject starPrefab;
    private HeroFetterType type;
    
    /// <summary>
    /// The order matters. The type must be set before the manager's selected heroes are read. The
    /// objects must be found before slots are filled. Slot locks must be set before clicks are
    /// bound, because binding skips locked slots.
    /// </summary>
    public override void OnInit(object message = null)
    {
        if(message!=null)
        {
            type =(HeroFetterType) message;
        }
        // Without a message, `type` keeps its default value.
        MainCtroller._instance.heroFetterManager.GetHeroFetterType(type);
        mSelectedHero = MainCtroller._instance.heroFetterManager.mSelectedHero;
        
        GetGameObject();
        InitOutsideFetterHero();
        InitInfo();
        BindClickEvent();
    }

    private void GetGameObject()
    {
        mHeroItem = ResourcesLoader.Load<GameObject>("Prefabs/HeroItem");
        MainCtroller._instance.heroFetterManager.HeroItemPrefab = mHeroItem;

        mSlotPositionParent = transform.Find("SlotPositionParent").gameObject;
        // The array holds six entries, so the slot parent must not have more than six children.
        for (int i = 0; i < mSlotPositionParent.transform.childCount; i++)
        {
            mSlotPosition[i] = mSlotPositionParent.transform.GetChild(i).gameObject;
        }
        MainCtroller._instance.heroFetterManager.SlotPositionObj = mSlotPosition;

        mMainScrollView = transform.Find("MainShowBG/MainScroll View").GetComponent<UIScrollView>();
        mMainGrid = transform.Find("MainShowBG/MainScroll View/MainGrid").GetComponent<UIGrid>();
        MainCtroller._instance.heroFetterManager.FetterItemParent = mMainGrid;

        mClosePanelBtn = transform.Find("ClosePopupBtn").gameObject;

        mFetterCombinePrefab = ResourcesLoader.Load<GameObject>("HeroPanel/FetterCombineItem");
        MainCtroller._instance.heroFetterManager.FetterCombinePrefab = mFetterCombinePrefab;

        starPrefab=ResourcesLoader.Load<GameObject>("Prefabs/StarItem");
        MainCtroller._instance.heroFetterManager.mStarPrefab = starPrefab;

        // The manager keeps these references and the popup's root object after this method, and
        // uses them to build slot and grid items.
        MainCtroller._instance.heroFetterManager.mUIHeroFetterShowPopup = gameObject;

    }

    private void InitOutsideFetterHero()
    {
        for (int i = 0; i < MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID.Count; i++)
        {
            // A UID of 0 marks an empty slot. Occupied slots get a hero item and have their lock
            // cover hidden.
            if (MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID[i] != 0)
            {
                MainCtroller._instance.heroFetterManager.InitOutsideFetterHeroItem(MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID[i], mSlotPosition[i]);

                GameObject go = mSlotPosition[i].transform.Find("InactiveBG").gameObject;
                if (go.activeSelf)
                {
                    go.SetActive(false);
                }
            }
          
        }
        // Fills the combination grid from the selected heroes after the side slots are built.
        MainCtroller._instance.heroFetterManager.InitHeroFetterPanel(mSelectedHero, mFetterCombinePrefab, true);
    }


    private void InitInfo()
    {
        // Setting 23 lists one unlock level per slot, separated by semicolons. With "10;20;30" and
        // level 25, slots 0 and 1 are unlocked and slot 2 shows "30" with the level-opening
        // suffix.
        string[] str = Singleton<ExcelReadManager>.Instance.GetSettingByID(23).value.Split(';');
        for (int i = 0; i < str.Length; i++)
        {
            if (MainCtroller._instance.m_UserInfo.u_level >= int.Parse(str[i]))
            {
                mSlotPositionParent.transform.GetChild(i).Find("InactiveBG").gameObject.SetActive(false);
                // Unlocked empty slots show the plus sign. Occupied ones hide it.
                if (MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID[i] != 0)
                {
                    mSlotPositionParent.transform.GetChild(i).Find("PlusSprite").gameObject.SetActive(false);
                }
                else
                {
                    mSlotPositionParent.transform.GetChild(i).Find("PlusSprite").gameObject.SetActive(true);
                }
            }
            else
            {
                // Locked slots keep their cover, and its label shows the required level.
                mSlotPositionParent.transform.GetChild(i).Find("InactiveBG/Info_Label").GetComponent<UILabel>().text = str[i] + "级开放!"; 
            }
        }
    }

    private void BindClickEvent()
    {
        UIEventListener.Get(mClosePanelBtn).onClick += OnClosePopupClick;
        // Only slots whose cover is hidden get a click handler. This includes occupied slots whose
        // cover was hidden earlier.
        for (int i = 0; i < mSlotPosition.Length; i++)
        {
            GameObject inactiveBG = mSlotPosition[i].gameObject.transform.Find("InactiveBG").gameObject;
            if (!inactiveBG.activeSelf)
            {
                UIEventListener.Get(mSlotPosition[i].gameObject).onClick += OnSelectHeroClick;
            }
        }
    }


    private void OnSelectHeroClick(GameObject go)
    {
       // Slot objects must be named by their index ("0" to "5"). The name is parsed to select the
       // manager's slot.
       MainCtroller._instance.heroFetterManager.SlotPositionIndex = int.Parse(go.name);
       if (MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID[MainCtroller._instance.heroFetterManager.SlotPositionIndex] == 0)
        {
            GUIPopupManager.Instance.CreatePopup<UIHeroFetterSelectPopup>(null, null, false, false, 10);
        }
       else
        {
            Transform mToolTipParent = null;
            HERO_INFO mHeroInfo = null;
            Vector3 offset = Vector3.zero;
            // Even slots place the tooltip 175 units to the left and odd slots 175 to the right.
            if (MainCtroller._instance.heroFetterManager.SlotPositionIndex % 2 == 0)
            {
                offset = new Vector3(-175, 5);
            }
            else
            {
                offset = new Vector3(175, 5);
            }
            mToolTipParent = MainCtroller._instance.heroFetterManager.SlotPositionObj[MainCtroller._instance.heroFetterManager.SlotPositionIndex].gameObject.transform;
            msgHeroInfo info = null ;
            // The UID must be in the global hero dictionary and its hero id in the hero table.
            // Otherwise only a log line is written.
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID[MainCtroller._instance.heroFetterManager.SlotPositionIndex],out info);
            if (info != null)
            {
                mHeroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(info.u_heroid);
            }
            if (mHeroInfo != null)
            {
                Singleton<GUIToolTipManager>.Instance.ShowFetterItemToolTip(mToolTipParent, mHeroInfo, offset, MainCtroller._instance.heroFetterManager.GetFetterActiveCount(MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID[MainCtroller._instance.heroFetterManager.SlotPositionIndex]), 0);
            }
            else
            {
                Debug.Log("本地不存在 英雄信息:UID " + MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID[MainCtroller._instance.heroFetterManager.SlotPositionIndex]);
            }
        }
       
    }

    private void OnClosePopupClick(GameObject go)
    {
        GUIPopupManager.Instance.ClosePopUp<UIHeroFetterShowPopup>("UIHeroFetterShowPopup");
    }

    /// <summary>
    /// The close button handler is removed, and the manager's bond data and selected heroes are
    /// cleared before the popup goes away.
    /// </summary>
    public override void PreClose()
    {
        UIEventListener.Get(mClosePanelBtn).onClick -= OnClosePopupClick;
        MainCtroller._instance.heroFetterManager.HeroFetterInfoDic.Clear();
        MainCtroller._instance.heroFetterManager.HeroFetterIDsList.Clear();
        MainCtroller._instance.heroFetterManager.mSelectedHero.Clear();
        // Only the combat selection panel is told to refresh its bond display, using this popup's
        // bond type.
        if(GameUIManager.mInstance.CurUISession is GUICombatSelectPanel)
        {
            GUICombatSelectPanel curUISession = (GUICombatSelectPanel)GameUIManager.mInstance.CurUISession;
            curUISession.RefreshJiBan(type);
        }
	}
}
