/*
 * Shows a popup describing one hero in a fetter slot and lets the player replace or unload that
 * hero. Init looks up the child widgets and wires the three click handlers, and it must run before
 * InitHeroInfoPopup, which fills in the name, order, career, icon, stars and activated fetter
 * count. Replace opens the hero select popup. Unload sends a modified copy of the manager's
 * outside fetter UID list. A click on the fade background only hides the popup.
 */
using System.Collections.Generic;
using cylemex;
using UnityEngine;

public class FetterItemToolTip : MonoBehaviour
{
    GameObject mStarPrafab;
    Transform mBG;
    UISprite mOrder;
    UISprite mIcon;
    UISprite mProfession;
    GameObject mStarParent;
    UISprite mProfessionOrder;
    UILabel mFetterInfoLabel;
    UILabel mNameLabel;
    GameObject mReplaceBtn;
    GameObject mUnloadBtn;
    GameObject mFadeBG;
    cylemex.HERO_INFO mHeroInfo;


    internal void Init()
    {
        // The loaded prefab doubles as the already-initialised flag, so repeated calls keep the
        // first lookups and do not attach the click handlers a second time.
        if (mStarPrafab == null)
        {
            mStarPrafab = ResourcesLoader.Load<GameObject>("Prefabs/StarItem");
            mBG = transform.Find("BG").transform;
            mFadeBG = transform.Find("FadeBG").gameObject;
            mOrder = mBG.Find("HeroIcon/Order").GetComponent<UISprite>();
            mIcon = mBG.Find("HeroIcon/Icon").GetComponent<UISprite>();
            mStarParent = mBG.Find("HeroIcon/Container/StarParent").gameObject;
            mNameLabel = mBG.Find("HeroNameLabel").GetComponent<UILabel>();
            mReplaceBtn = mBG.Find("ReplaceBtn").gameObject;
            mUnloadBtn = mBG.Find("UnloadBtn").gameObject;
            mFetterInfoLabel = mBG.Find("InfoBar/InfoBG/FetterlInfoLabel").GetComponent<UILabel>();
            mProfession = mBG.Find("HeroIcon/Profession").GetComponent<UISprite>();
            mProfessionOrder = transform.Find("BG/HeroIcon/ProfessionOrder").GetComponent<UISprite>();


            UIEventListener.Get(mReplaceBtn).onClick = OnReplaceClickEvent;
            UIEventListener.Get(mUnloadBtn).onClick = OnUnloadClickEvent;
            UIEventListener.Get(mFadeBG).onClick = OnConcealPopup;
        }
    }

    //替换按钮点击事件
    private void OnReplaceClickEvent(GameObject go)
    {
        GUIPopupManager.Instance.CreatePopup<UIHeroFetterSelectPopup>(null, null, false, false, 10);
        gameObject.SetActive(false);
    }

    //卸下按钮点击事件
    private void OnUnloadClickEvent(GameObject go)
    {
        List<ulong> UniqueIDs = new List<ulong>();
        for (int i = 0; i < MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID.Count; i++)
        {
            UniqueIDs.Add(MainCtroller._instance.heroFetterManager.mOutsideFetterHeroUID[i]);
        }
        // Zero marks this slot as empty in the copy; this method writes only to the copy and never
        // to the manager's own list. SlotPositionIndex must be a valid index into that list.
        UniqueIDs[MainCtroller._instance.heroFetterManager.SlotPositionIndex] = 0;
        MainCtroller._instance.heroFetterManager.HeroModifyOutsideFetterRequest(UniqueIDs);
        gameObject.SetActive(false);
    }

    //隐藏弹窗
    private void OnConcealPopup(GameObject go)
    {
        gameObject.SetActive(false);
    }

    //初始化英雄信息弹窗
    public void InitHeroInfoPopup(cylemex.HERO_INFO info, int fetterCount)
    {
        mNameLabel.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.name_key);
        mOrder.spriteName = GameUtils.HeroOrderSpriteName((uint)info.order);
        mProfession.spriteName = GameUtils.HeroCareerSpriteName((uint)info.career);
        mIcon.spriteName = info.icon;
        mProfessionOrder.spriteName = GameUtils.HeroCareerOrderSpriteName((uint)info.order);
        // The old stars are destroyed before the new ones are created, so showing the popup again
        // for another hero does not stack star items.
        NGUITools.DestroyChildren(mStarParent.transform);
        GameUtils.CreateStarItem(info.star, mStarPrafab, mStarParent.gameObject, 1f, 0);
        // The count is appended directly after the label text with no separator, for example the
        // text followed by 3.
        mFetterInfoLabel.text = string.Format("{0}{1}", "已激活羁绊数", fetterCount);
    }

}
