/*
 * Shows one dispatch task in a popup and lets the player fill its hero slots and send it. OnInit
 * takes the task message, looks up its table row and runs StartRefresh, which finds the widgets,
 * binds the buttons and builds the name, time, slots, condition icon and reward. battleHeroDic
 * holds one BattleHero per slot. The chooser list, the select and cancel tweens and the one-key
 * fill all write hero ids into it, and each change ends in RefreshCondition. RefreshCondition
 * recomputes the race count, power and chance and sets the isFullRace and isFullFight flags that
 * OnDispatchClick checks before sending the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using cylemex;
using CMD_GameServer;
using PublicMessage;
using DG.Tweening;

public class UIDispatchTaskDesPopup : GUIPopupBase
{
    /// <summary>
    /// Local positions the hero chooser tweens to: activeVec when a slot opens it, hideVec when
    /// OnClicked slides it away.
    /// </summary>
    private Vector3 activeVec = new Vector3(0.0f, -299f, 0.0f);
    private Vector3 hideVec = new Vector3(0.0f, -454f, 0.0f);
    private UILabel taskName;
    private UILabel taskNeedTime;
    private UIButton backBtn;
    private UIGrid taskBattleHeroGrid;
    private UIGrid conditionIconGrid;
    private UILabel fightingCondition;
    private UILabel fightingNum;
    private UILabel probabilityLabel;
    private UILabel probabilityNum;
    private GameObject taskAwardParent;
    private UIButton aKeyToDispatch;
    private UIButton beginBtn;
    private GameObject heroChoose;
    private UIScrollView heroScroll;
    private UIButton filterBtn;
    private GameObject racePopList;
    /// <summary>
    /// Local positions of the race filter list when shown and hidden; isPopList records which one
    /// it was last sent to.
    /// </summary>
    private Vector3 popListActive = new Vector3(0.0f, 173f, 0.0f);
    private Vector3 popListHide = new Vector3(0.0f, -386f, 0.0f);
    private CommonHeroGrid heroGrid;
    private UIDragScrollView bgDrag;
    private msgDispatchTaskInfo msgDispatchTask;
    private SEND dispatchTaskInfo;
    /// <summary>
    /// Keyed by slot index 0 to num-1 and filled only while the task has no heroes yet, so for a
    /// task already sent it stays empty.
    /// </summary>
    private Dictionary<int, UIDispatchTaskDesPopup.BattleHero> battleHeroDic = new Dictionary<int, UIDispatchTaskDesPopup.BattleHero>();
    private GameObject raceIcon;
    private bool isPopList;
    /// <summary>
    /// Set by InitConditionIcon, RefreshRaceIcon and RefreshFight, and read only by OnDispatchClick
    /// to block a send that misses a condition.
    /// </summary>
    private bool isFullRace;
    private bool isFullFight;

    public override void OnInit(object message = null)
    {
        if (message != null)
        {
            this.msgDispatchTask = message as msgDispatchTaskInfo;
            // The table row found by the message's task id drives the slot count, conditions,
            // time, power, chance and reward.
            this.dispatchTaskInfo = Singleton<ExcelReadManager>.Instance.GetDispatchInfoByID(this.msgDispatchTask.u_taskid);
        }
        else
            Debug.LogError((object) "TaskInfo Info is null");
        this.StartRefresh();
    }

    private void StartRefresh()
    {
        // InitObject must come first because every later step writes into the widgets it finds.
        // InitTaskBattleHero must run before InitConditionIcon, since the condition refresh counts
        // the heroes in battleHeroDic.
        this.InitObject();
        this.EventBind();
        this.InitTaskName();
        this.InitTaskTime();
        this.InitTaskBattleHero();
        this.InitConditionIcon();
        this.InitTaskReward();
        this.IsDiapatchTask();
    }

    private void InitObject()
    {
        this.taskName = GameUtils.FindDeepChild<UILabel>(this.gameObject, "TaskName", true);
        this.taskNeedTime = GameUtils.FindDeepChild<UILabel>(this.gameObject, "NeedTime", true);
        this.backBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "BackBtn", true);
        this.taskBattleHeroGrid = GameUtils.FindDeepChild<UIGrid>(this.gameObject, "TaskHero", true);
        this.conditionIconGrid = GameUtils.FindDeepChild<UIGrid>(this.gameObject, "ConditionGrid", true);
        this.fightingCondition = GameUtils.FindDeepChild<UILabel>(this.gameObject, "FightingLabel", true);
        this.fightingNum = GameUtils.FindDeepChild<UILabel>(this.gameObject, "FightingNum", true);
        this.probabilityLabel = GameUtils.FindDeepChild<UILabel>(this.gameObject, "ProbabilityLabel", true);
        this.probabilityNum = GameUtils.FindDeepChild<UILabel>(this.gameObject, "ProbabilityNum", true);
        this.taskAwardParent = GameUtils.FindDeepChild(this.gameObject, "TaskAward").gameObject;
        this.aKeyToDispatch = GameUtils.FindDeepChild<UIButton>(this.gameObject, "AKeyToSend", true);
        this.beginBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "BeginBtn", true);
        this.heroChoose = GameUtils.FindDeepChild(this.gameObject, "HeroChoose").gameObject;
        this.heroScroll = GameUtils.FindDeepChild<UIScrollView>(this.gameObject, "HeroScroll", true);
        this.filterBtn = GameUtils.FindDeepChild<UIButton>(this.gameObject, "FilterBtn", true);
        this.racePopList = GameUtils.FindDeepChild(this.gameObject, "RacePopList").gameObject;
        this.bgDrag = this.heroChoose.transform.Find("BgDrag").gameObject.AddComponent<UIDragScrollView>();
    }

    private void InitHeroGrid()
    {
        this.heroGrid.arrangement = UICustomGrid.Arrangement.Horizontal;
        this.heroGrid.bgScrollView = this.bgDrag;
        this.heroGrid.cellHeight = 116f;
        this.heroGrid.cellWidth = 116f;
        this.heroGrid.gapHeight = 8f;
        this.heroGrid.gapWidth = 8f;
        this.heroGrid.maxPerLine = 1;
        this.heroGrid.xOffset = 48f;
    }

    private void EventBind()
    {
        EventDelegate.Add(this.backBtn.onClick, new EventDelegate.Callback(this.OnBackClick));
        EventDelegate.Add(this.aKeyToDispatch.onClick, new EventDelegate.Callback(this.OnAKeyToDispatchClick));
        EventDelegate.Add(this.beginBtn.onClick, new EventDelegate.Callback(this.OnDispatchClick));
        EventDelegate.Add(this.filterBtn.onClick, new EventDelegate.Callback(this.OnFilterClick));
    }

    private void InitTaskName()
    {
        this.taskName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(this.dispatchTaskInfo.namekey);
    }

    private void InitTaskTime()
    {
        // Integer division by 3600 drops the remainder, so a time of 5400 shows as 1.
        uint num = this.dispatchTaskInfo.time / 3600U;
        this.taskNeedTime.text = Singleton<StringBuilderManager>.Instance.Require((object) num, (object) "小时").ToString();
    }

    private void InitTaskReward()
    {
        // The reward row's type picks the display: 1 builds an item from item and reward_num; 2, 3
        // and 4 build a money reward of kind 0, 1 and 2; any other type shows nothing. reward_num
        // and item go through uint.Parse, so they must hold plain non-negative integers.
        REWARD rewardByID = Singleton<ExcelReadManager>.Instance.GetRewardByID(this.dispatchTaskInfo.rewards);
        if (rewardByID.type == 2U)
        {
            MoneyReward pBtn = new MoneyReward(0U, uint.Parse(rewardByID.reward_num));
            CommonRewardItem.Create(this.taskAwardParent, Vector3.zero, 0.75f, true, (CommonRewardItem.VoidCallBack) null, 0, 0).Refresh((object) pBtn);
        }
        else if (rewardByID.type == 3U)
        {
            MoneyReward pBtn = new MoneyReward(1U, uint.Parse(rewardByID.reward_num));
            CommonRewardItem.Create(this.taskAwardParent, Vector3.zero, 0.75f, true, (CommonRewardItem.VoidCallBack) null, 0, 0).Refresh((object) pBtn);
        }
        else if (rewardByID.type == 1U)
        {
            ItemAward itemAward = new ItemAward(uint.Parse(rewardByID.item), uint.Parse(rewardByID.reward_num));
            CommonRewardItem.Create(this.taskAwardParent, Vector3.zero, 0.75f, true, (CommonRewardItem.VoidCallBack) null, 0, 0).Refresh((object) itemAward);
        }
        else
        {
            if (rewardByID.type != 4U)
                return;
            MoneyReward pBtn = new MoneyReward(2U, uint.Parse(rewardByID.reward_num));
            CommonRewardItem.Create(this.taskAwardParent, Vector3.zero, 0.75f, true, (CommonRewardItem.VoidCallBack) null, 0, 0).Refresh((object) pBtn);
        }
    }

    private void InitTaskBattleHero()
    {
        GameObject original = ResourcesLoader.Load<GameObject>("DispatchNovice/DispatchBattleHero");
        NGUITools.DestroyChildren(this.taskBattleHeroGrid.transform);
        for (int index = 0; index < this.dispatchTaskInfo.num; ++index)
        {
            GameObject gameObject1 = NGUITools.AddChild(this.taskBattleHeroGrid.gameObject, original);
            // An empty u_heroid means heroes have not been assigned yet. The slot then gets an
            // empty BattleHero keyed by its index, and clicking its Bg opens the chooser.
            if (this.msgDispatchTask.u_heroid == null || this.msgDispatchTask.u_heroid.Count <= 0)
            {
                EventDelegate.Add(gameObject1.transform.Find("Bg").GetComponent<UIButton>().onClick, new EventDelegate.Callback(this.OnBattleHeroParentClick));
                this.battleHeroDic.Add(index, new UIDispatchTaskDesPopup.BattleHero(gameObject1));
            }
            else
            {
                // Already sent: the slot only displays the hero from u_heroid and u_herolevel at
                // the same index, so both lists need at least num entries. The Bg collider is
                // switched off so the slot cannot open the chooser.
                CommonHeroItem heroItem = CommonHeroItem.Create(gameObject1, 0.615f, (CommonHeroItem.VoidCallBack) null, false);
                heroItem.RefreshHeroItemPropertyByHeroID(this.msgDispatchTask.u_heroid[index], this.msgDispatchTask.u_herolevel[index]);
                gameObject1.transform.Find("Bg").GetComponent<Collider>().enabled = false;
            }
        }
        this.taskBattleHeroGrid.Reposition();
    }

    private void IsDiapatchTask()
    {
        // States 0 and 1 keep the send and one-key buttons; any other state hides both.
        // HandleRefresh sets state 2 to reach this branch.
        if (this.msgDispatchTask.u_state == 0 || this.msgDispatchTask.u_state == 1)
            return;
        this.beginBtn.gameObject.SetActive(false);
        this.aKeyToDispatch.gameObject.SetActive(false);
    }

    private void InitConditionIcon()
    {
        GameObject original = ResourcesLoader.Load<GameObject>("DispatchNovice/DispatchConditionIcon");
        NGUITools.DestroyChildren(this.conditionIconGrid.transform);
        // Only the race condition gets an icon, and only when the task asks for a race count. With
        // racenum 0 the race check counts as met at once, because RefreshIcon then has no icon to
        // refresh and never touches isFullRace.
        if (this.dispatchTaskInfo.racenum != 0)
            this.raceIcon = NGUITools.AddChild(this.conditionIconGrid.gameObject, original);
        else
            this.isFullRace = true;
        this.conditionIconGrid.Reposition();
        this.RefreshCondition();
    }

    public void RefreshCondition()
    {
        // Each step reads the current slots or message on its own, so the three can run in any
        // order.
        this.RefreshIcon();
        this.RefreshFight();
        this.RefreshBigSucceed();
    }

    public void RefreshIcon()
    {
        if ((UnityEngine.Object) this.raceIcon == (UnityEngine.Object) null)
            return;
        this.RefreshRaceIcon();
    }

    private void IconPress(GameObject go, bool isPress)
    {
        // A single tip object named PressTips is shared. It is looked up anywhere under the popup,
        // created from the prefab on first press and otherwise moved under the pressed icon. On
        // release it is only hidden, so it is reused on the next press.
        Transform transform = GameUtils.FindDeepChild(this.gameObject, "PressTips");
        if (isPress)
        {
            if ((UnityEngine.Object) transform == (UnityEngine.Object) null)
            {
                GameObject original = ResourcesLoader.Load<GameObject>("Prefabs/PressDesTips");
                transform = NGUITools.AddChild(go, original).transform;
            }
            else
                transform.parent = go.transform;
            transform.name = "PressTips";
            transform.GetComponent<UIWidget>().depth = 800;
            transform.GetComponentInChildren<UIWidget>().depth = 790;
            transform.transform.localPosition = new Vector3(0.0f, 30f, 0.0f);
            transform.gameObject.SetActive(true);
            string empty = string.Empty;
            string str = string.Empty;
            // The pressed icon's name picks the localized template and its arguments. In this file
            // only the race icon gets that name and this handler, and a name not listed leaves the
            // text empty.
            switch (go.name)
            {
                case "CareerIcon":
                    str = Singleton<StringManager>.Instance.GetString(string.Format("HeroCareer_{0}", (object) this.dispatchTaskInfo.career));
                    empty = string.Format(Singleton<StringManager>.Instance.GetString("DispatchTips_2"), (object) this.dispatchTaskInfo.careernum, (object) str);
                    break;
                case "OrderIcon":
                    str = Singleton<StringManager>.Instance.GetString(string.Format("HeroOrder_{0}", (object) this.dispatchTaskInfo.order));
                    empty = string.Format(Singleton<StringManager>.Instance.GetString("DispatchTips_0"), (object) this.dispatchTaskInfo.ordernum, (object) str);
                    break;
                case "RaceIcon":
                    str = Singleton<StringManager>.Instance.GetString(string.Format("HeroRace_{0}", (object) this.dispatchTaskInfo.race));
                    empty = string.Format(Singleton<StringManager>.Instance.GetString("DispatchTips_1"), (object) this.dispatchTaskInfo.racenum, (object) str);
                    break;
                case "StarIcon":
                    empty = string.Format(Singleton<StringManager>.Instance.GetString("DispatchTips_3"), (object) this.dispatchTaskInfo.herostarnum, (object) this.dispatchTaskInfo.herostar);
                    break;
            }
            transform.GetComponent<UILabel>().text = empty;
        }
        else
        {
            if (!((UnityEngine.Object) transform != (UnityEngine.Object) null))
                return;
            transform.gameObject.SetActive(false);
        }
    }

    private void RefreshRaceIcon()
    {
        UISprite com1 = GameUtils.FindDeepChild<UISprite>(this.raceIcon, "Condition", true);
        UILabel com2 = GameUtils.FindDeepChild<UILabel>(this.raceIcon, "Num", true);
        com1.spriteName = GameUtils.SelectHeroRaceSpriteName(this.dispatchTaskInfo.race, true);
        this.raceIcon.name = "RaceIcon";
        UIEventListener.Get(this.raceIcon.gameObject).onPress = new UIEventListener.BoolDelegate(this.IconPress);
        // Counts filled slots whose hero has the task's race; empty slots (herouid 0) are skipped.
        uint a = 0;
        using (Dictionary<int, UIDispatchTaskDesPopup.BattleHero>.ValueCollection.Enumerator enumerator = this.battleHeroDic.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UIDispatchTaskDesPopup.BattleHero current = enumerator.Current;
                if (current.herouid != 0UL && MainCtroller._instance.GetHEROINFOByUid(current.herouid).race == this.dispatchTaskInfo.race)
                    ++a;
            }
        }
        // Example: racenum 3 with two matching heroes shows 1 and clears isFullRace. With three or
        // more, the number hides, Full shows and isFullRace is set.
        if (this.dispatchTaskInfo.racenum > a)
        {
            com2.gameObject.SetActive(true);
            this.raceIcon.transform.Find("Full").gameObject.SetActive(false);
            com2.text = (this.dispatchTaskInfo.racenum - a).ToString();
            this.isFullRace = false;
        }
        else
        {
            com2.gameObject.SetActive(false);
            this.raceIcon.transform.Find("Full").gameObject.SetActive(true);
            this.isFullRace = true;
        }
    }

    private void RefreshFight()
    {
        // Power below the table's power turns both labels red and clears isFullFight; equal or
        // above counts as met. HeroFight is computed again for the label text and gives the same
        // value.
        if (this.HeroFight() < this.dispatchTaskInfo.power)
        {
            this.fightingCondition.color = Color.red;
            this.fightingNum.color = Color.red;
            this.isFullFight = false;
        }
        else
        {
            this.fightingCondition.color = Color.white;
            this.fightingNum.color = Color.white;
            this.isFullFight = true;
        }
        this.fightingCondition.text = string.Format("派遣战斗力达到：{0}/{1}", (object) this.HeroFight(), (object) this.dispatchTaskInfo.power);
    }

    private int HeroFight()
    {
        double num = 0.0;
        // While the task is open (state 0 or 1), the power is the sum of each filled slot's
        // capacity. For a sent task the slots are empty, so the message's u_heropower is used
        // instead. The double is cast to int, dropping fractions.
        if (this.msgDispatchTask.u_state == 0 || this.msgDispatchTask.u_state == 1)
        {
            using (Dictionary<int, UIDispatchTaskDesPopup.BattleHero>.ValueCollection.Enumerator enumerator = this.battleHeroDic.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UIDispatchTaskDesPopup.BattleHero current = enumerator.Current;
                    if (current.herouid != 0UL)
                        num += Singleton<HeroFightingCapacityManager>.Instance.GetHeroFightingCapacity(current.herouid, false);
                }
            }
        }
        else
            num = this.msgDispatchTask.u_heropower;
        return (int) num;
    }

    private void RefreshBigSucceed()
    {
        // The chance is power over the table's super as a rounded percent, capped at 100. Power
        // 1500 with super 2000 gives 75; power 2500 gives 125 and shows 100.
        float num = Mathf.Round((float) this.HeroFight() / (float) this.dispatchTaskInfo.super * 100f);
        if ((double) num >= 100.0)
            num = 100f;
        this.probabilityLabel.text = string.Format("大成功概率：{0}%", (object) num);
    }

    private void OnBattleHeroParentClick()
    {
        // Clicks on an empty slot are ignored while the chooser is already open.
        if (this.heroChoose.activeSelf)
            return;
        this.heroChoose.SetActive(true);
        TweenPosition tweenPosition = TweenPosition.Begin(this.heroChoose, 0.3f, this.activeVec);
        // TweenPosition.Begin reuses the tweener already on heroChoose. Clearing onFinished drops
        // the callback OnClicked added to deactivate it, which would otherwise hide the panel at
        // the end of this opening slide.
        tweenPosition.onFinished.Clear();
        tweenPosition.method = UITweener.Method.QuadEaseOut;
        // The list is filled right away with every dispatchable hero; the race filter is built
        // only after the slide ends.
        this.RefreshDispatchHero(MainCtroller._instance.disPatchMgr.GetCanDispatchHero());
        EventDelegate.Add(tweenPosition.onFinished, new EventDelegate.Callback(this.InitDispatchHero));
    }

    private void InitDispatchHero()
    {
        // Puts the hero scroll one depth above the parent panel so the list draws over it. It then
        // resets the filter list to hidden, matching isPopList false.
        this.heroScroll.GetComponent<UIPanel>().depth = this.transform.parent.GetComponent<UIPanel>().depth + 1;
        this.racePopList.transform.localPosition = this.popListHide;
        this.isPopList = false;
        this.InitRaceIcon();
    }

    private void InitRaceIcon()
    {
        GameObject original = ResourcesLoader.Load<GameObject>("DispatchNovice/DispatchHeroRaceIcon");
        GameObject gameObject = this.racePopList.transform.Find("Grid").gameObject;
        NGUITools.DestroyChildren(gameObject.transform);
        // Builds eight icons for races 1 to 8. Each icon's name is its race number, which
        // OnIconClick parses back. icon is declared inside the loop, so each lambda captures its
        // own icon.
        for (int index = 0; index < 8; ++index)
        {
            GameObject icon = NGUITools.AddChild(gameObject, original);
            icon.GetComponent<UISprite>().spriteName = GameUtils.SelectHeroRaceSpriteName((uint) (index + 1), true);
            icon.name = (index + 1).ToString();
            EventDelegate.Add(icon.GetComponent<UIButton>().onClick, (EventDelegate.Callback) (() => this.OnIconClick(icon)));
        }
        gameObject.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Keeps, in input order, only heroes whose table race equals race; an empty input gives an
    /// empty list.
    /// </summary>
    private List<msgHeroInfo> FiltrateHero(List<msgHeroInfo> herolist, uint race)
    {
        List<msgHeroInfo> msgHeroInfoList = new List<msgHeroInfo>();
        foreach (msgHeroInfo herolist1 in herolist)
        {
            if (Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(herolist1.u_heroid).race == race)
                msgHeroInfoList.Add(herolist1);
        }
        return msgHeroInfoList;
    }

    private void RefreshDispatchHero(List<msgHeroInfo> herolist)
    {
        // Rebuilds the chooser list from scratch. Each item gets OnHeroSelectClick and a drag
        // component so dragging on items scrolls the list, and CheckIsSelect marks heroes already
        // in a slot.
        this.heroScroll.ResetPosition();
        UIGrid forChild = GameUtils.FindDeepChild<UIGrid>(this.heroScroll.gameObject, "Grid", true);
        NGUITools.DestroyChildren(forChild.transform);
        for (int index = 0; index < herolist.Count; ++index)
        {
            CommonHeroItem commonHeroItem = CommonHeroItem.Create(forChild.gameObject, 0.615f, new CommonHeroItem.VoidCallBack(this.OnHeroSelectClick), false);
            commonHeroItem.RefreshHeroItemProperty(herolist[index]);
            commonHeroItem.gameObject.AddComponent<UIDragScrollView>();
            this.CheckIsSelect(commonHeroItem);
        }
        forChild.Reposition();
    }

    /// <summary>
    /// The old list items were just destroyed, so a slot holding this hero is pointed at the new
    /// item. The cancel tween later flies back to that item.
    /// </summary>
    private void CheckIsSelect(CommonHeroItem heroItem)
    {
        using (Dictionary<int, UIDispatchTaskDesPopup.BattleHero>.ValueCollection.Enumerator enumerator = this.battleHeroDic.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UIDispatchTaskDesPopup.BattleHero current = enumerator.Current;
                if (heroItem.heroInfo.u_uniqueid == current.herouid)
                {
                    heroItem.ShowHighLight(true);
                    current.heroObj = heroItem.gameObject;
                    break;
                }
            }
        }
    }

    private void OnHeroSelectClick(CommonHeroItem obj)
    {
        // One pass both checks whether the hero is already in a slot and remembers the first empty
        // slot in dictionary order.
        bool flag1 = false;
        int key = -1;
        using (Dictionary<int, UIDispatchTaskDesPopup.BattleHero>.Enumerator enumerator = this.battleHeroDic.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, UIDispatchTaskDesPopup.BattleHero> current = enumerator.Current;
                if (current.Value.herouid == obj.heroInfo.u_uniqueid)
                {
                    flag1 = true;
                    break;
                }
                if (current.Value.herouid == 0 && key == -1)
                    key = current.Key;
            }
        }
        // An already chosen hero only raises an alert. With no empty slot left, the click does
        // nothing.
        if (flag1)
        {
            Singleton<AlertManager>.Instance.DelayAlert("该英雄已选择", 1f, 20);
        }
        else
        {
            if (key == -1)
                return;
            UIDispatchTaskDesPopup.BattleHero pKey = (UIDispatchTaskDesPopup.BattleHero) null;
            this.battleHeroDic.TryGetValue(key, out pKey);
            if (pKey == null)
                return;
            // The uid is written before the tween starts, so a second click during the 0.3 s
            // flight already sees the hero as chosen.
            pKey.herouid = obj.heroInfo.u_uniqueid;
            pKey.heroObj = obj.gameObject;
            this.SelectTween(pKey, obj);
        }
    }

    private void OnHeroCancelSelectClick(CommonHeroItem obj)
    {
        using (Dictionary<int, UIDispatchTaskDesPopup.BattleHero>.ValueCollection.Enumerator enumerator = this.battleHeroDic.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UIDispatchTaskDesPopup.BattleHero current = enumerator.Current;
                // Clicked on an item inside a slot: the slot's uid is cleared first, then the item
                // flies back to the list.
                if (obj.heroInfo.u_uniqueid == current.herouid)
                {
                    current.herouid = 0UL;
                    this.CancelSelectTween(current, obj);
                    break;
                }
            }
        }
    }

    private void SelectTween(UIDispatchTaskDesPopup.BattleHero hero, CommonHeroItem obj)
    {
        // A copy of the list item flies toward the slot while the original stays in the list. The
        // original is moved under the popup root for the duration, which keeps its world position,
        // so its localPosition becomes a popup-space start point for the copy. Its parent is
        // restored when the tween ends.
        GameObject target = NGUITools.AddChild(this.gameObject, hero.heroObj);
        Transform parent = hero.heroObj.transform.parent;
        hero.heroObj.transform.parent = this.transform;
        target.transform.localPosition = hero.heroObj.transform.localPosition;
        Vector3 position = hero.parentObj.transform.TransformPoint(target.transform.localPosition);
        Vector3 vector3 = target.transform.InverseTransformPoint(position);
        TweenPosition tweenPosition = TweenPosition.Begin(target, 0.3f, vector3);
        tweenPosition.method = UITweener.Method.QuadEaseOut;
        // Scale 0.615 matches the size InstantiateSelectHero uses for slot items.
        TweenScale tweenScale = TweenScale.Begin(target, 0.3f, Vector3.one * 0.615f);
        tweenScale.method = UITweener.Method.QuadEaseOut;
        // When the copy lands it is destroyed and replaced by a real slot item, then the original
        // list item returns to its parent and is highlighted.
        EventDelegate.Add(tweenPosition.onFinished, (EventDelegate.Callback) (() =>
        {
            UnityEngine.Object.Destroy((UnityEngine.Object) target);
            this.SelectTweenFinish(hero, obj);
            hero.heroObj.transform.parent = parent;
            obj.ShowHighLight(true);
        }));
    }

    private void SelectTweenFinish(UIDispatchTaskDesPopup.BattleHero hero, CommonHeroItem obj)
    {
        this.InstantiateSelectHero(hero, obj.heroInfo);
    }

    private void InstantiateSelectHero(UIDispatchTaskDesPopup.BattleHero hero, msgHeroInfo heroInfo)
    {
        // Any item already in the slot is destroyed first, so a slot never shows two. The new
        // item's click sends the hero back to the list. The Bg collider is turned off so the slot
        // does not open the chooser until the hero is removed.
        if ((UnityEngine.Object) hero.battleHeroObj != (UnityEngine.Object) null)
            NGUITools.Destroy((UnityEngine.Object) hero.battleHeroObj);
        CommonHeroItem commonHeroItem = CommonHeroItem.Create(hero.parentObj, 0.615f, new CommonHeroItem.VoidCallBack(this.OnHeroCancelSelectClick), false);
        hero.battleHeroObj = commonHeroItem.gameObject;
        commonHeroItem.RefreshHeroItemProperty(heroInfo);
        hero.parentObj.transform.Find("Bg").GetComponent<Collider>().enabled = false;
        this.RefreshCondition();
    }

    private void CancelSelectTween(UIDispatchTaskDesPopup.BattleHero hero, CommonHeroItem obj)
    {
        // The slot item itself flies: to the hero's list item when heroObj exists, or to a fixed
        // point low in the popup otherwise. target is an empty helper that only holds the
        // destination in popup space, where obj now also sits; it is destroyed when the tween
        // ends.
        GameObject target = NGUITools.AddChild(this.gameObject);
        obj.transform.parent = this.transform;
        Transform par = this.transform;
        if ((UnityEngine.Object) hero.heroObj != (UnityEngine.Object) null)
        {
            par = hero.heroObj.transform.parent;
            hero.heroObj.transform.parent = this.transform;
            target.transform.localPosition = hero.heroObj.transform.localPosition;
            // The list item loses its highlight as the hero leaves the slot.
            hero.heroObj.GetComponent<CommonHeroItem>().ShowHighLight(false);
        }
        else
            target.transform.localPosition = new Vector3(0.0f, -450f, 0.0f);
        TweenPosition tweenPosition = TweenPosition.Begin(obj.gameObject, 0.3f, target.transform.localPosition);
        tweenPosition.method = UITweener.Method.QuadEaseOut;
        TweenScale tweenScale = TweenScale.Begin(obj.gameObject, 0.3f, Vector3.one * 0.6f);
        tweenScale.method = UITweener.Method.QuadEaseOut;
        // On landing the slot item is destroyed and the slot's Bg collider is turned back on, so
        // the slot can open the chooser again. The conditions then refresh, and the list item goes
        // back under its original parent.
        EventDelegate.Add(tweenPosition.onFinished, (EventDelegate.Callback) (() =>
        {
            UnityEngine.Object.Destroy((UnityEngine.Object) target);
            this.CancelSelectTweenFinish(hero, obj);
            if ((UnityEngine.Object) hero.heroObj == (UnityEngine.Object) null)
                return;
            hero.heroObj.transform.parent = par;
        }));
    }

    private void CancelSelectTweenFinish(UIDispatchTaskDesPopup.BattleHero hero, CommonHeroItem obj)
    {
        NGUITools.Destroy(obj.gameObject);
        hero.parentObj.transform.Find("Bg").GetComponent<Collider>().enabled = true;
        this.RefreshCondition();
    }

    private void OnDispatchClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        List<ulong> ulongList = new List<ulong>();
        // A single empty slot aborts with its alert before the race or power checks run.
        foreach (UIDispatchTaskDesPopup.BattleHero battleHero in this.battleHeroDic.Values)
        {
            if (battleHero.herouid == 0)
            {
                Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("DisPatchError_0"), 1.5f, 20);
                return;
            }
            ulongList.Add(battleHero.herouid);
        }
        // The race check runs before the power check. The request carries the task's u_uniqueid
        // and the hero uids in dictionary order.
        if (!this.isFullRace)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("DisPatchError_2"), 1f, 20);
        }
        else
        {
            if (!this.isFullFight)
            {
                Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("DisPatchError_5"), 1f, 20);
            }
            else
            {
                MainCtroller._instance.disPatchMgr.DispatchStartRequest(this.msgDispatchTask.u_uniqueid, ulongList);
            }
        }
    }

    private void OnAKeyToDispatchClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Asks the dispatch manager for heroes meeting the task's race condition. A null or empty
        // answer alerts and leaves the current slots as they are.
        List<msgHeroInfo> conditionRaceHeros = MainCtroller._instance.disPatchMgr.GetConditionRaceHeros(this.msgDispatchTask);
        if (conditionRaceHeros == null || conditionRaceHeros.Count <= 0)
        {
            Singleton<AlertManager>.Instance.DelayAlert(Singleton<StringManager>.Instance.GetString("DisPatchError_6"), 1f, 20);
            return;
        }
        // All slots are cleared, then each candidate goes into the first empty slot, and
        // candidates beyond the slot count are ignored. Example: with three slots and five
        // candidates, the first three candidates fill the slots.
        foreach (UIDispatchTaskDesPopup.BattleHero battleHero in this.battleHeroDic.Values)
        {
            battleHero.herouid = 0UL;
        }
        foreach (msgHeroInfo e in conditionRaceHeros)
        {
            foreach (UIDispatchTaskDesPopup.BattleHero battleHero in this.battleHeroDic.Values)
            {
                if (battleHero.herouid == 0)
                {
                    battleHero.herouid = e.u_uniqueid;
                    break;
                }
            }
        }
        // If the list had fewer heroes than slots, an empty slot keeps id 0 and is skipped here.
        foreach (UIDispatchTaskDesPopup.BattleHero battleHero in this.battleHeroDic.Values)
        {
            if (battleHero.herouid == 0)
                continue;
            // Each filled slot gets a fresh slot item built from the global hero table, and each
            // call also reruns RefreshCondition.
            this.InstantiateSelectHero(battleHero, MainCtroller._instance.AllHeroInfoDic[battleHero.herouid]);
        }
        // The chooser list is rebuilt only when it is open, so its highlights match the new slots.
        if (!this.heroChoose.activeSelf)
            return;
        List<msgHeroInfo> canDispatchHero = MainCtroller._instance.disPatchMgr.GetCanDispatchHero();
        this.RefreshDispatchHero(canDispatchHero);
    }

    private void HandleRefresh()
    {
        // The local names the same message object held in msgDispatchTask, so writing state 2
        // marks the task itself as sent before IsDiapatchTask hides the send buttons.
        msgDispatchTaskInfo dispatchTaskInfo = this.msgDispatchTask;
        dispatchTaskInfo.u_state = 2U;
        this.IsDiapatchTask();
    }

    private void OnFilterClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Slides the filter list to the hidden position if it was shown, else to the shown one,
        // then flips isPopList to match.
        if (this.isPopList)
            this.RacePopListActive(this.popListHide);
        else
            this.RacePopListActive(this.popListActive);
        this.isPopList = !this.isPopList;
    }

    private void RacePopListActive(Vector3 vector)
    {
        TweenPosition tweenPosition = TweenPosition.Begin(this.racePopList, 0.3f, vector);
        tweenPosition.method = UITweener.Method.QuadEaseOut;
    }

    private void OnIconClick(GameObject icon)
    {
        // The icon name holds the race number set in InitRaceIcon. The list is rebuilt with that
        // race only, and the filter list closes.
        this.RefreshDispatchHero(this.FiltrateHero(MainCtroller._instance.disPatchMgr.GetCanDispatchHero(), uint.Parse(icon.name)));
        this.RacePopListActive(this.popListHide);
        this.isPopList = false;
    }

    private void OnBackClick()
    {
        this.DoClose();
    }

    public override void OnClicked(GameObject go)
    {
        // Any click the base popup reports while the chooser is open slides it down to hideVec and
        // deactivates it when the slide ends.
        if (!this.heroChoose.activeSelf)
            return;
        TweenPosition tweenPosition = TweenPosition.Begin(this.heroChoose, 0.3f, this.hideVec);
        tweenPosition.method = UITweener.Method.QuadEaseOut;
        EventDelegate.Add(tweenPosition.onFinished, (EventDelegate.Callback) (() => this.heroChoose.SetActive(false)));
    }

    public override void PreClose()
    {
    }

    /// <summary>
    /// Holds one slot's state. herouid 0 means empty. parentObj is the slot object, heroObj the
    /// chooser item for the hero, and battleHeroObj the item shown inside the slot.
    /// </summary>
    private class BattleHero
    {
        public ulong herouid;
        public msgHeroInfo heroInfo;
        public GameObject parentObj;
        public GameObject heroObj;
        public GameObject battleHeroObj;

        public BattleHero(GameObject parentObj)
        {
            this.parentObj = parentObj;
        }
    }
}
