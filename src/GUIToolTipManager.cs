/*
 * Shows five kinds of popup tooltip, each backed by one GameObject that is loaded from a Resources
 * prefab and instantiated on first request, then cached in a public field and reused on every
 * later call. Each call takes one of two branches. The cached branch re-parents the object, sets
 * panel sorting, refills the content, repositions it and activates it. The creation branch
 * instantiates the prefab, does the same setup and adds the tooltip component at run time. The
 * four reward and hero entry points funnel into one generic method keyed by the info type. Setting
 * Transform.parent keeps world position, so the moment localPosition is set decides which
 * transform the offset is measured from.
 */
using UnityEngine;
using cylemex;

/// <summary>
/// 游戏物品Tip管理类.
/// </summary>
public class GUIToolTipManager : Singleton<GUIToolTipManager>
{
    /// <summary>
    /// Each of these fields is null until the matching Show method first runs; after that it holds
    /// the single instance that is reused, so resetting a field to null makes the next call
    /// instantiate a new copy.
    /// </summary>
    public GameObject toolTipGo = null;
    public GameObject RewardToolTipGo = null;
    public GameObject FetterToolTipGo = null;
    public GameObject RuneToolTipGo = null;
    public GameObject RogueLikeBuffToolTipGo = null;

    public void ShowItemToolTip(Transform parent, uint itemID)
    {
        if (toolTipGo != null)
        {
            // The reuse path re-runs Init before filling, and leaves the tooltip wherever it was
            // last placed.
            toolTipGo.SetActive(true);
            GUIItemToolTip guiItemToolTip;
            guiItemToolTip = toolTipGo.GetComponent<GUIItemToolTip>();
            guiItemToolTip.Init();
            guiItemToolTip.InitShowInfoPopup(itemID);
        }
        else
        {
            GameObject tipTemp = ResourcesLoader.Load<GameObject>("CommonPanel/GUIItemToolTip");
            toolTipGo = Object.Instantiate(tipTemp) as GameObject;
            toolTipGo.transform.parent = GameUIManager.mInstance.uiRoot.transform;
            toolTipGo.transform.localScale = Vector3.one;
            // On first creation only, the tooltip is placed at a fixed spot 270 units right of the
            // UI root's origin.
            toolTipGo.transform.localPosition = new Vector3(270f, 0, 0);
            // The component is added at run time rather than taken from the prefab, which is why
            // the cached branch can later fetch it with GetComponent.
            GUIItemToolTip guiItemToolTip = toolTipGo.AddComponent<GUIItemToolTip>();
            guiItemToolTip.Init();
            guiItemToolTip.InitShowInfoPopup(itemID);
        }
    }

    /// <summary>显示物品道具  </summary>
    public void ShowRewardItemToolTip(Transform parent, cylemex.GOODSITEM_INFO info, Vector3 offset, int sortOrder = 0, HeroToolTipType type = HeroToolTipType.Null)
    {
        RewardItemToolTip<cylemex.GOODSITEM_INFO>(parent, info, offset, sortOrder, type);
    }
    public void ShowRewardItemToolTip(Transform parent, cylemex.HERO_INFO info, Vector3 offset, int sortOrder = 0)
    {
        RewardItemToolTip<cylemex.HERO_INFO>(parent, info, offset, sortOrder);
    }
    public void ShowRewardItemToolTip(Transform parent, uint info, Vector3 offset, int sortOrder = 0)
    {
        RewardItemToolTip<uint>(parent, info, offset, sortOrder);
    }
    /// <summary>
    /// Only this overload forwards a halo skill index; the others use the default of 0, and only
    /// this one and the goods overload pass a tooltip type.
    /// </summary>
    public void ShowHeroToolTip(Transform parent, PublicMessage.msgHeroInfo info, Vector3 offset, int sortOrder, HeroToolTipType type, int haloSkillIndex = 0)
    {
        RewardItemToolTip<PublicMessage.msgHeroInfo>(parent, info, offset, sortOrder, type, haloSkillIndex);
    }

    /// <summary>
    /// Generic core shared by all reward and hero overloads; T is passed straight through to
    /// InitShowInfoPopup. The tooltip stays under parent while sorting and position are applied,
    /// then it is moved under the UI root.
    /// </summary>
    void RewardItemToolTip<T>(Transform parent, T info, Vector3 offset, int sortOrder = 0, HeroToolTipType type = HeroToolTipType.Null, int haloSkillIndex = 0)
    {
        if (RewardToolTipGo != null)
        {
            // It is parented under the caller's transform so the offset below is measured from it;
            // the move to the UI root at the end keeps the resulting world position.
            RewardToolTipGo.transform.parent = parent;
            if (GameUIManager.mInstance.CurUISession != null)
            {
                UIPanel panel = RewardToolTipGo.GetComponent<UIPanel>();
                // Root panel sorting is set only when CurUISession is set. The Special type takes
                // sortOrder as given, even 0. Otherwise 0 means copy the session panel's order and
                // any other value is used directly, e.g. sortOrder 0 with session order 40 gives
                // 40.
                if (type == HeroToolTipType.Special)
                    panel.sortingOrder = sortOrder;
                else
                {
                    if (sortOrder == 0)
                        panel.sortingOrder = GameUIManager.mInstance.CurUISession.GetComponent<UIPanel>().sortingOrder;
                    else
                        panel.sortingOrder = sortOrder;
                }
            }
            UIPanel[] panels = RewardToolTipGo.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                // Panels are matched by name, so the root is skipped. Only nested panels are
                // pushed one depth above the root and given sortOrder, or the root's order when
                // sortOrder is 0.
                if (panels[i].name == RewardToolTipGo.name) continue;
                panels[i].depth = RewardToolTipGo.GetComponent<UIPanel>().depth + 1;
                if (sortOrder != 0)
                    panels[i].sortingOrder = sortOrder;
                else
                    panels[i].sortingOrder = RewardToolTipGo.GetComponent<UIPanel>().sortingOrder;
            }
            GUIRewardItemToolTip guiRewardItemToolTip;
            guiRewardItemToolTip = RewardToolTipGo.GetComponent<GUIRewardItemToolTip>();
            // The cached branch skips Init and only refills the content.
            guiRewardItemToolTip.InitShowInfoPopup<T>(info, type, haloSkillIndex);

            Vector3 ofset = offset;
            // The tooltip is shifted vertically by how far the filled content differs from the
            // prefab's base height, e.g. baseHeight 200 and curHeight 260 raise y by 60, while
            // shorter content lowers it.
            ofset.y += guiRewardItemToolTip.curHeight - guiRewardItemToolTip.baseHeight;

            RewardToolTipGo.transform.localPosition = ofset;

            RewardToolTipGo.transform.parent = GameUIManager.mInstance.uiRoot.transform;
            RewardToolTipGo.SetActive(true);
        }
        else
        {
            GameObject tipTemp = ResourcesLoader.Load<GameObject>("CommonPanel/GUIRewardItemToolTip");
            RewardToolTipGo = Object.Instantiate(tipTemp) as GameObject;
            RewardToolTipGo.transform.parent = parent;
            // On creation the root panel takes the session's order regardless of sortOrder or
            // type.
            if (GameUIManager.mInstance.CurUISession != null)
                RewardToolTipGo.GetComponent<UIPanel>().sortingOrder = GameUIManager.mInstance.CurUISession.GetComponent<UIPanel>().sortingOrder;
            UIPanel[] panels = RewardToolTipGo.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                // Unlike the cached branch, this loop includes the root's own panel. The root
                // depth is re-read on every pass, so once the root's entry is processed, later
                // panels sit above its raised depth. With a nonzero sortOrder, panels are
                // staggered by index, e.g. 10 with three panels gives 10, 11, 12.
                panels[i].depth = RewardToolTipGo.GetComponent<UIPanel>().depth + 1;
                if (sortOrder != 0)
                    panels[i].sortingOrder = sortOrder + i;
                else
                    panels[i].sortingOrder = RewardToolTipGo.GetComponent<UIPanel>().sortingOrder;
            }
            GUIRewardItemToolTip guiRewardItemToolTip = RewardToolTipGo.AddComponent<GUIRewardItemToolTip>();
            guiRewardItemToolTip.Init();
            guiRewardItemToolTip.InitShowInfoPopup<T>(info, type, haloSkillIndex);

            Vector3 ofset = offset;
            ofset.y += guiRewardItemToolTip.curHeight - guiRewardItemToolTip.baseHeight;

            RewardToolTipGo.transform.localPosition = ofset;

            RewardToolTipGo.transform.parent = GameUIManager.mInstance.uiRoot.transform;

            // Only the cached branch calls SetActive(true), so a freshly created tooltip shows in
            // the active state the prefab was saved with.
            RewardToolTipGo.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 显示英雄羁绊道具 Tip
    /// </summary>
    public void ShowFetterItemToolTip(Transform parent, cylemex.HERO_INFO info, Vector3 offset, int fetterCount, int sortOrder = 0)
    {
        if (FetterToolTipGo != null)
        {
            FetterToolTipGo.transform.parent = parent;
            UIPanel[] panels = FetterToolTipGo.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                // Every panel gets the same sortOrder here, whereas the creation branch below
                // staggers them as sortOrder + i.
                panels[i].sortingOrder = sortOrder;
            }
            FetterItemToolTip fetterItemTooTip;
            fetterItemTooTip = FetterToolTipGo.GetComponent<FetterItemToolTip>();
            fetterItemTooTip.InitHeroInfoPopup(info, fetterCount);

            FetterToolTipGo.transform.parent = GameUIManager.mInstance.uiRoot.transform;
            // The offset is set after re-parenting, so it is measured in the UI root's space,
            // unlike the reward tooltip where it is relative to parent.
            FetterToolTipGo.transform.localPosition = offset;
            FetterToolTipGo.SetActive(true);
        }
        else
        {
            GameObject tipTemp = ResourcesLoader.Load<GameObject>("CombatPanel/UIFetterItemToolTip");
            FetterToolTipGo = Object.Instantiate(tipTemp) as GameObject;
            FetterToolTipGo.transform.parent = parent;

            UIPanel[] panels = FetterToolTipGo.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].sortingOrder = sortOrder + i;
            }

            FetterItemToolTip fetterItemTooTip = FetterToolTipGo.AddComponent<FetterItemToolTip>();
            // Init runs once on creation; later calls only refill through InitHeroInfoPopup.
            fetterItemTooTip.Init();

            fetterItemTooTip.InitHeroInfoPopup(info, fetterCount);

            FetterToolTipGo.transform.parent = GameUIManager.mInstance.uiRoot.transform;
            FetterToolTipGo.transform.localPosition = offset;

            FetterToolTipGo.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 显示符文道具 Tip
    /// </summary>
    public void ShowRuneItemToolTip(Transform parent, PublicMessage.msgItemInfo iteminfo, Vector3 offset, int sortOrder = 0)
    {
        if (RuneToolTipGo != null)
        {
            RuneToolTipGo.transform.parent = parent;
            UIPanel[] panels = RuneToolTipGo.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].sortingOrder = sortOrder;
            }
            RuneItemToolTip runeItemTooTip;
            runeItemTooTip = RuneToolTipGo.GetComponent<RuneItemToolTip>();
            // Init takes the item info directly and runs on both branches, so the same entry point
            // fills the tooltip on creation and on reuse.
            runeItemTooTip.Init(iteminfo);

            RuneToolTipGo.transform.parent = GameUIManager.mInstance.uiRoot.transform;
            // As with the fetter tooltip, the offset is applied in UI-root space.
            RuneToolTipGo.transform.localPosition = offset;
            RuneToolTipGo.SetActive(true);
        }
        else
        {
            GameObject tipTemp = ResourcesLoader.Load<GameObject>("CommonPanel/RuneItemToolTip");
            RuneToolTipGo = Object.Instantiate(tipTemp) as GameObject;
            RuneToolTipGo.transform.parent = parent;

            UIPanel[] panels = RuneToolTipGo.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].sortingOrder = sortOrder + i;
            }

            RuneItemToolTip runeItemTooTip = RuneToolTipGo.AddComponent<RuneItemToolTip>();

            runeItemTooTip.Init(iteminfo);

            RuneToolTipGo.transform.parent = GameUIManager.mInstance.uiRoot.transform;
            RuneToolTipGo.transform.localPosition = offset;
            RuneToolTipGo.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// This tooltip is never moved to the UI root: it stays under parent, so the offset is local to
    /// parent and the panels' sorting follows sortOrder directly.
    /// </summary>
    public void ShowRogueBuffToolTip(Transform parent, cylemex.SKILL_INFO skllInfo, Vector3 offset, int sortOrder = 0)
    {
        if (RogueLikeBuffToolTipGo != null)
        {
            RogueLikeBuffToolTipGo.transform.parent = parent;
            UIPanel[] panels = RogueLikeBuffToolTipGo.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].sortingOrder = sortOrder;
            }
            GUIRogueLikeToolTip info;
            info = RogueLikeBuffToolTipGo.GetComponent<GUIRogueLikeToolTip>();
            info.Init(skllInfo);
            RogueLikeBuffToolTipGo.transform.localPosition = offset;
            RogueLikeBuffToolTipGo.SetActive(true);
        }
        else
        {
            GameObject tipTemp = ResourcesLoader.Load<GameObject>("RogueLike/GUIRogueLikeToolTip");
            RogueLikeBuffToolTipGo = Object.Instantiate(tipTemp) as GameObject;
            RogueLikeBuffToolTipGo.transform.parent = parent;
            UIPanel[] panels = RogueLikeBuffToolTipGo.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].sortingOrder = sortOrder + i;
            }
            GUIRogueLikeToolTip info = RogueLikeBuffToolTipGo.AddComponent<GUIRogueLikeToolTip>();
            info.Init(skllInfo);
            RogueLikeBuffToolTipGo.transform.localPosition = offset;
            RogueLikeBuffToolTipGo.transform.localScale = Vector3.one;
        }
    }
}
