using cylemex;
using UnityEngine;

/// <summary>
/// 战斗界面: the screen over a fight (prefab CombatPanel/GUICombatPanel). It shows the time left
/// (CurScene.GetCombatTimer), the boss's health while a boss fights, and the team of the first five
/// actor slots: head, health and energy, the ready mark when the energy is full, the dead mark. A
/// tap on a living hero with full energy casts its big skill (the player skill), as the AI does
/// for monsters, while no other big skill plays. The speed button switches the fight between
/// normal and double speed (SpeedCombatNum, the time scale the fight runs at); WhiteScreen flashes
/// the screen white, for the opening of the first fight.
/// </summary>
public class GUICombatPanel : GameUISession
{
    private const int HeroSlotCount = 5;
    private const float FastSpeed = 2f;
    /// <summary>
    /// Seconds the white screen takes to come and to go.
    /// </summary>
    private const float WhiteInTime = 0.3f;
    private const float WhiteOutTime = 1f;

    /// <summary>
    /// The time scale of the fight: 1 at normal speed, 2 at double speed.
    /// </summary>
    public float SpeedCombatNum = 1f;

    private UILabel timeLabel;                          //战斗倒计时
    private GameObject bossBar;
    private UISlider bossHP;
    private UIButton speedBtn;
    private UILabel speedLabel;
    private UISprite whiteScreen;                       //白屏
    private HeroSlot[] heroSlots = new HeroSlot[HeroSlotCount];

    private IActorController bossActor;
    private BaseScene listenScene;

    /// <summary>
    /// The widgets of one team slot, and the hero they show.
    /// </summary>
    private class HeroSlot
    {
        public GameObject root;
        public UISprite head;
        public UISlider hp;
        public UISlider energy;
        public GameObject ready;                        //能量已满
        public GameObject dead;
        public ActorController actor;
    }

    protected override void OnPostLoadGUI(object data = null)
    {
        timeLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "TimeLabel", true);
        bossBar = GameUtils.FindDeepChild(gameObject, "BossBar").gameObject;
        bossHP = GameUtils.FindDeepChild<UISlider>(bossBar, "BossHP", true);
        speedBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "SpeedBtn", true);
        speedLabel = GameUtils.FindDeepChild<UILabel>(speedBtn.gameObject, "Label", true);
        whiteScreen = GameUtils.FindDeepChild<UISprite>(gameObject, "WhiteScreen", true);
        whiteScreen.gameObject.SetActive(false);
        bossBar.SetActive(false);

        Transform heroes = GameUtils.FindDeepChild(gameObject, "Heroes");
        for (int i = 0; i < HeroSlotCount; i++)
        {
            int index = i;
            HeroSlot slot = new HeroSlot();
            slot.root = heroes.Find(i.ToString()).gameObject;
            slot.head = GameUtils.FindDeepChild<UISprite>(slot.root, "Head", true);
            slot.hp = GameUtils.FindDeepChild<UISlider>(slot.root, "HP", true);
            slot.energy = GameUtils.FindDeepChild<UISlider>(slot.root, "Energy", true);
            slot.ready = GameUtils.FindDeepChild(slot.root, "Ready").gameObject;
            slot.dead = GameUtils.FindDeepChild(slot.root, "Dead").gameObject;
            UIEventListener.Get(slot.root).onClick = (GameObject go) => { OnHeroClicked(index); };
            heroSlots[i] = slot;
        }
        EventDelegate.Add(speedBtn.onClick, OnSpeedClicked);

        SpeedCombatNum = 1f;
        Time.timeScale = SpeedCombatNum;
        RefreshSpeed();
        RefreshHeroes();
        RefreshTime();
    }

    private void Update()
    {
        RefreshHeroes();
        RefreshBoss();
        RefreshTime();
    }

    /// <summary>
    /// 白屏: fades a white screen in and out again, over the fight.
    /// </summary>
    public void WhiteScreen()
    {
        GameObject white = whiteScreen.gameObject;
        white.SetActive(true);
        whiteScreen.alpha = 0f;
        TweenAlpha tweenIn = TweenAlpha.Begin(white, WhiteInTime, 1f);
        tweenIn.SetOnFinished(() =>
        {
            TweenAlpha tweenOut = TweenAlpha.Begin(white, WhiteOutTime, 0f);
            tweenOut.SetOnFinished(() => { white.SetActive(false); });
        });
    }

    private void RefreshTime()
    {
        BaseScene scene = Globals.Instance.ActorMgr.CurScene;
        if (scene == null)
        {
            timeLabel.text = string.Empty;
            return;
        }
        timeLabel.text = GameUtils.FormatTime((long)Mathf.Ceil(scene.GetCombatTimer())).Substring(3);
    }

    /// <summary>
    /// Follows the boss the scene names, or the one the scene last reported a change of health
    /// for; the bar hides while there is none, or once it is dead.
    /// </summary>
    private void RefreshBoss()
    {
        BaseScene scene = Globals.Instance.ActorMgr.CurScene;
        if (scene != listenScene)
        {
            if (listenScene != null)
            {
                listenScene.UpdateBossHP -= OnBossHPChanged;
            }
            listenScene = scene;
            bossActor = null;
            if (listenScene != null)
            {
                listenScene.UpdateBossHP += OnBossHPChanged;
            }
        }
        IActorController boss = scene != null && scene.bossActor != null ? scene.bossActor : bossActor;
        if (boss == null || boss.IsDead)
        {
            bossBar.SetActive(false);
            return;
        }
        bossBar.SetActive(true);
        bossHP.value = Ratio((float)boss.CurHP, (float)boss.MaxHP);
    }

    private void OnBossHPChanged(IActorController boss)
    {
        bossActor = boss;
    }

    /// <summary>
    /// Shows the first five actor slots, the team; an empty slot hides.
    /// </summary>
    private void RefreshHeroes()
    {
        var actors = Globals.Instance.ActorMgr.Actors;
        for (int i = 0; i < HeroSlotCount; i++)
        {
            HeroSlot slot = heroSlots[i];
            ActorController actor = actors != null && i < actors.Count ? actors[i] as ActorController : null;
            if (actor == null || actor.PetData == null || actor.PetData.heroData == null)
            {
                slot.actor = null;
                slot.root.SetActive(false);
                continue;
            }
            slot.root.SetActive(true);
            if (slot.actor != actor)
            {
                slot.actor = actor;
                HERO_INFO heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(actor.PetData.heroData.u_heroid);
                slot.head.spriteName = heroInfo != null ? heroInfo.icon : string.Empty;
            }
            bool isDead = actor.IsDead;
            slot.dead.SetActive(isDead);
            slot.hp.value = isDead ? 0f : Ratio((float)actor.CurHP, (float)actor.MaxHP);
            slot.energy.value = isDead ? 0f : Ratio((float)actor.CurEnergy, (float)actor.MaxEnergy);
            slot.ready.SetActive(!isDead && CanCastBigSkill(actor));
        }
    }

    private static float Ratio(float value, float max)
    {
        return max > 0f ? Mathf.Clamp01(value / max) : 0f;
    }

    private static bool CanCastBigSkill(ActorController actor)
    {
        return actor.GetPlayerSkillData() != null && actor.CurEnergy >= actor.MaxEnergy;
    }

    /// <summary>
    /// Casts the hero's big skill, as AIController does for a monster: only with full energy and
    /// while no other big skill plays; a cast that starts (or waits its turn) spends one full bar
    /// of energy, keeping what lies above it.
    /// </summary>
    private void OnHeroClicked(int index)
    {
        ActorController actor = heroSlots[index].actor;
        if (actor == null || actor.IsDead || !CanCastBigSkill(actor))
        {
            return;
        }
        if (Globals.Instance.ActorMgr.PlayingBigSkillID != 0)
        {
            return;
        }
        ECastSkillResult result = actor.PlaySkillAttack(actor.playerSkillData);
        if (result == ECastSkillResult.ECSR_Cache || result == ECastSkillResult.ECSR_Sucess)
        {
            actor.SkillAttackNum += 1;
            actor.CurEnergy -= actor.MaxEnergy;
        }
    }

    private void OnSpeedClicked()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        SpeedCombatNum = SpeedCombatNum > 1f ? 1f : FastSpeed;
        // A paused fight (time scale 0, as the novice guide holds it) stays paused; the guide
        // restores SpeedCombatNum itself.
        if (Time.timeScale != 0f)
        {
            Time.timeScale = SpeedCombatNum;
        }
        RefreshSpeed();
    }

    private void RefreshSpeed()
    {
        speedLabel.text = "x" + (int)SpeedCombatNum;
    }

    protected override void OnPreDestroyGUI()
    {
        if (listenScene != null)
        {
            listenScene.UpdateBossHP -= OnBossHPChanged;
            listenScene = null;
        }
        // The fight's speed does not outlast its screen.
        Time.timeScale = 1f;
    }
}
