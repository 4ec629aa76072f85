using System;
using System.Collections;
using System.Collections.Generic;
using cylemex;
using PublicMessage;
using UnityEngine;

/// <summary>
/// The fights of the game. It makes the units (the models shown on screens, the heroes and
/// monsters of the idle screen's show, the units of a fight), holds them in Actors and runs them
/// each frame while enableUpdate is on, loads and runs the current combat scene, and keeps what the
/// result screens read: win, Score, the kill counts.
/// In a fight Actors holds the player's heroes in slots 0 to 4 (null where the team has none) and
/// the enemies after them; the recorded fights (PVP, rogue-like) add their units in order.
/// </summary>
public class ActorManager : MonoBehaviour
{
    /// <summary>
    /// The seconds after a fight starts by which every unit should have met its foe; the fight
    /// starts then even if one has not.
    /// </summary>
    private const float EnterCombatTimeOut = 6f;
    private const int TeamSlots = 5;

    public List<IActorController> Actors = new List<IActorController>();
    public HUDTextManager HUDTextMgr = new HUDTextManager();
    public HUDBuffManager HUDBuffMgr = new HUDBuffManager();
    public BaseScene CurScene;

    public bool win;
    /// <summary>
    /// The stars of the fight won: 3 less the heroes fallen, at least 1; 0 for a lost fight.
    /// </summary>
    public int Score;
    /// <summary>
    /// Every unit has met its foe (BaseScene.CheckStartCombat): the fight starts on the next frame.
    /// </summary>
    public bool IsShowDialog;
    /// <summary>
    /// The idle show's attack has been played (ActionManager.PlayCastUIAction).
    /// </summary>
    public bool isUIAttackFinish;
    /// <summary>
    /// The units, the casts and the scene run while it is on.
    /// </summary>
    public bool enableUpdate;
    /// <summary>
    /// The big skill showing (its SKILL_INFO id), 0 when none; the other units wait meanwhile.
    /// </summary>
    public uint PlayingBigSkillID;
    public uint PlayingBigSkillHeroID;
    public int BlueKillNum;
    public int RedKillNum;

    /// <summary>
    /// Where the player's heroes stand, by slot, and where the enemies stand.
    /// </summary>
    public Vector3[] HeroBornPosition = new Vector3[]
    {
        new Vector3(-1.5f, -0.3f, 10f),
        new Vector3(-3.5f, -0.3f, 10f),
        new Vector3(-5.5f, -0.3f, 10f),
        new Vector3(-2.5f, -1.6f, 10f),
        new Vector3(-4.5f, -1.6f, 10f),
    };
    public Vector3[] MonsterBornPosition = new Vector3[]
    {
        new Vector3(1.5f, -0.3f, 10f),
        new Vector3(3.5f, -0.3f, 10f),
        new Vector3(5.5f, -0.3f, 10f),
        new Vector3(2.5f, -1.6f, 10f),
        new Vector3(4.5f, -1.6f, 10f),
    };

    private readonly BaseSceneInfo sceneInfo = new BaseSceneInfo();
    private readonly HashSet<uint> shownDialogs = new HashSet<uint>();
    private List<msgHeroInfo> combatHeroes = new List<msgHeroInfo>();
    private BaseScene.SceneType sceneType;
    private GameObject combatRoot;
    private GameObject combatBG;
    private bool combatEntered;
    private float gameTimer;
    private float bigSkillTimer;
    private bool bigSkillTiming;

    /// <summary>
    /// The heroes the server gave for the fight being loaded.
    /// </summary>
    internal List<msgHeroInfo> CombatHeroes
    {
        get { return combatHeroes; }
    }

    void Update()
    {
        if (!enableUpdate)
        {
            return;
        }
        float elapse = Time.deltaTime;
        for (int i = 0; i < Actors.Count; i++)
        {
            IActorController actor = Actors[i];
            if (actor)
            {
                actor.UpdateLogic(elapse);
            }
        }
        UpdateBigSkill(elapse);

        if (CurScene == null)
        {
            return;
        }
        Singleton<ActionManager>.Instance.Update(elapse);
        if (!combatEntered && IsLocalFight && CurScene.CurStatus == (int)BaseScene.ESceneStatus.ESS_Gaming)
        {
            gameTimer += elapse;
            if (gameTimer >= EnterCombatTimeOut)
            {
                IsShowDialog = true;
            }
        }
        if (IsShowDialog && !combatEntered)
        {
            combatEntered = true;
            CurScene.EnterCpmbatDialogFinish();
        }
        if (CurScene != null)
        {
            CurScene.Update(elapse);
        }
    }

    /// <summary>
    /// The client computes the current fight (it is not a recorded PVP or rogue-like fight).
    /// </summary>
    private bool IsLocalFight
    {
        get { return CurScene != null && !(CurScene is PVPScene) && !(CurScene is RogueLikeScene); }
    }

    #region 场景
    /// <summary>
    /// Loads a fight: the heroes the server gave, the scene of the kind, the loading screen. The
    /// scene's units are made in steps the loading screen shows; when it is full the combat screen
    /// opens and the fight starts.
    /// </summary>
    public void DoLoadScene(List<msgHeroInfo> heroes, BaseScene.SceneType type)
    {
        BaseScene scene;
        switch (type)
        {
            case BaseScene.SceneType.WorldScene:
                scene = new WorldScene(this);
                break;
            case BaseScene.SceneType.SkinTowerScene:
                scene = new SkinTowerScene(this);
                break;
            case BaseScene.SceneType.CopyScene:
                scene = new CopyScene(this);
                break;
            case BaseScene.SceneType.PVPScene:
                scene = new PVPScene(this);
                break;
            case BaseScene.SceneType.GuildBoss:
                scene = new GuildScene(this);
                break;
            case BaseScene.SceneType.GuildCopy:
                scene = new GuildCopyScene(this);
                break;
            case BaseScene.SceneType.RogueLike:
                scene = new RogueLikeScene(this);
                break;
            case BaseScene.SceneType.StartScene:
                scene = new StartScene(this);
                break;
            default:
                Debug.LogWarning("DoLoadScene: no combat scene for " + type);
                return;
        }

        ClearData();
        combatHeroes = heroes != null ? new List<msgHeroInfo>(heroes) : new List<msgHeroInfo>();
        sceneType = type;
        combatRoot = new GameObject("CombatRoot");

        CurScene = scene;
        CurScene.SetSceneInfo(sceneInfo);
        CurScene.Init();

        CombatDownLoadManager loader = Singleton<CombatDownLoadManager>.Instance;
        loader.DownLoadOver = OnDownLoadOver;
        GameUIManager.mInstance.ChangeSession<GUICombatLoadingPanel>(null, false, type);
        StartCoroutine(LoadScene(scene));
    }

    private IEnumerator LoadScene(BaseScene scene)
    {
        yield return null;
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(1);
        yield return StartCoroutine(scene.LoadRespawnInfo());
    }

    /// <summary>
    /// The loading screen is full: the combat screen opens and the fight starts.
    /// </summary>
    private void OnDownLoadOver()
    {
        if (CurScene == null)
        {
            return;
        }
        Singleton<CombatDownLoadManager>.Instance.DownLoadOver = null;
        GameUIManager.mInstance.ChangeSession<GUICombatPanel>(null, false, sceneType);
        Globals.Instance.AudioMgr.PlayBackgroundMusic("CombatBG", true);
        enableUpdate = true;
        CurScene.ChangeStateToGame();
    }

    /// <summary>
    /// The fight's backdrop (Resources "CombatBG/name").
    /// </summary>
    public void SetCombatBG(string bgName)
    {
        if (combatBG != null)
        {
            Destroy(combatBG);
            combatBG = null;
        }
        if (string.IsNullOrEmpty(bgName) || bgName == "0")
        {
            return;
        }
        GameObject prefab = ResourcesLoader.Load<GameObject>("CombatBG/" + bgName);
        if (prefab == null)
        {
            return;
        }
        combatBG = Instantiate(prefab);
        combatBG.name = bgName;
        if (combatRoot != null)
        {
            combatBG.transform.parent = combatRoot.transform;
        }
    }

    /// <summary>
    /// Shows the story dialog dialogID before a level starts, once a session, and calls callBack
    /// when it is read. False when there is none to show; the caller goes on at once then.
    /// </summary>
    public bool ShowBeforeSceneStartDialog(uint dialogID, Action callBack)
    {
        if (dialogID == 0 || shownDialogs.Contains(dialogID))
        {
            return false;
        }
        if (Singleton<ExcelReadManager>.Instance.GetDialogInfoByID(dialogID) == null)
        {
            return false;
        }
        shownDialogs.Add(dialogID);
        GUIPopupManager.Instance.CreatePopup<GUIPlotDialog>(null, new KeyValuePair<uint, Action>(dialogID, callBack));
        return true;
    }

    /// <summary>
    /// The first fight of the novice guide: the hero model shown before the boss comes goes.
    /// </summary>
    public void RemoveFirstCombatHeroModel()
    {
        if (CurScene != null)
        {
            CurScene.RemoveFirstCombatHeroModel();
        }
    }

    /// <summary>
    /// The first fight of the novice guide: the boss casts its skill.
    /// </summary>
    public void PlayFirstSceneBossSkill()
    {
        if (CurScene != null)
        {
            CurScene.PlaySkillAttack();
        }
    }

    /// <summary>
    /// Ends a fight and everything it made: the scene, the units, the casts, the effects, the
    /// result.
    /// </summary>
    public void ClearData()
    {
        StopAllCoroutines();
        Singleton<ActionManager>.Instance.Clear();
        if (CurScene != null)
        {
            BaseScene scene = CurScene;
            CurScene = null;
            scene.Destroy();
        }
        for (int i = 0; i < Actors.Count; i++)
        {
            if (Actors[i])
            {
                Destroy(Actors[i].gameObject);
            }
        }
        Actors.Clear();
        if (combatRoot != null)
        {
            Destroy(combatRoot);
            combatRoot = null;
        }
        combatBG = null;
        PoolMgr.spawnPool.DespawnAll();
        PoolMgr.spawnPoolByName.DespawnAll();

        win = false;
        Score = 0;
        IsShowDialog = false;
        isUIAttackFinish = false;
        enableUpdate = false;
        PlayingBigSkillID = 0;
        PlayingBigSkillHeroID = 0;
        BlueKillNum = 0;
        RedKillNum = 0;
        combatEntered = false;
        gameTimer = 0f;
        bigSkillTiming = false;
    }

    /// <summary>
    /// The fight's effects go back to their pools and the casts stop.
    /// </summary>
    public void EndCombatClearPool()
    {
        Singleton<ActionManager>.Instance.Clear();
        PoolMgr.spawnPool.DespawnAll();
        PoolMgr.spawnPoolByName.DespawnAll();
    }

    /// <summary>
    /// Prepares the manager for a fight started in the editor.
    /// </summary>
    public void EditorInit()
    {
        CombatShowInit();
    }
    #endregion

    #region 单位控制
    public void LockAllActorAI()
    {
        SetAllAILocked(true);
    }

    public void UnlockAllActorAI()
    {
        SetAllAILocked(false);
    }

    private void SetAllAILocked(bool locked)
    {
        for (int i = 0; i < Actors.Count; i++)
        {
            if (Actors[i] && Actors[i].AiCtrler != null)
            {
                Actors[i].AiCtrler.Locked = locked;
            }
        }
    }

    /// <summary>
    /// isPause true: every unit but actor and targets waits while actor's big skill shows, for the
    /// skill's black screen time (play_skill_blacktime, 1 s when it has none); then the big skill
    /// ends (PlayingBigSkillID back to 0) and a replay goes on. isPause false: every unit goes on.
    /// </summary>
    public void PauseOtherActor(IActorController actor, List<IActorController> targets = null, bool isPause = false)
    {
        for (int i = 0; i < Actors.Count; i++)
        {
            IActorController other = Actors[i];
            if (!other)
            {
                continue;
            }
            other.isPaused = isPause && other != actor && (targets == null || !targets.Contains(other));
        }
        if (isPause)
        {
            SKILL_INFO info = PlayingBigSkillID != 0 ? Singleton<ExcelReadManager>.Instance.GetSkillInfoByID(PlayingBigSkillID) : null;
            bigSkillTimer = info != null && info.play_skill_blacktime > 0f ? info.play_skill_blacktime : 1f;
            bigSkillTiming = true;
        }
    }

    private void UpdateBigSkill(float elapse)
    {
        if (PlayingBigSkillID == 0)
        {
            if (bigSkillTiming)
            {
                bigSkillTiming = false;
                PauseOtherActor(null);
            }
            return;
        }
        if (!bigSkillTiming)
        {
            bigSkillTimer = 1f;
            bigSkillTiming = true;
        }
        bigSkillTimer -= elapse;
        if (bigSkillTimer > 0f)
        {
            return;
        }
        bigSkillTiming = false;
        PlayingBigSkillID = 0;
        PlayingBigSkillHeroID = 0;
        PauseOtherActor(null);
        PVPScene pvp = CurScene as PVPScene;
        if (pvp != null)
        {
            pvp.enablePVPUpdate = true;
        }
        RogueLikeScene rogueLike = CurScene as RogueLikeScene;
        if (rogueLike != null)
        {
            rogueLike.enablePVPUpdate = true;
        }
    }

    /// <summary>
    /// Gives every unit its race skill (HERO_INFO.race_skill).
    /// </summary>
    public void AddRaceSkill()
    {
        for (int i = 0; i < Actors.Count; i++)
        {
            RemoteActorController remote = Actors[i] as RemoteActorController;
            if (remote != null && remote.RemotePetData != null && remote.RemotePetData.Info != null && remote.RemotePetData.Info.race_skill != 0)
            {
                SkillData skill = new SkillData(remote.RemotePetData.Info.race_skill, 1);
                remote.raceSkillData = skill.Info != null ? skill : null;
            }
            ActorController local = Actors[i] as ActorController;
            if (local != null && local.PetData != null && local.PetData.Info != null && local.PetData.Info.race_skill != 0)
            {
                SkillData skill = new SkillData(local.PetData.Info.race_skill, 1);
                local.raceSkillData = skill.Info != null ? skill : null;
            }
        }
    }

    /// <summary>
    /// Readies the effects of the fight's units, one unit a frame: each unit's hit and attack
    /// effects (aidatexiao, pugongtexiao) are made once in the pool.
    /// </summary>
    public IEnumerator SetEffect()
    {
        for (int i = 0; i < Actors.Count; i++)
        {
            if (Actors[i])
            {
                PrepareEffects(Actors[i]);
                yield return null;
            }
        }
    }

    /// <summary>
    /// SetEffect for the units of the idle screen's show.
    /// </summary>
    public IEnumerator SetUIEffect()
    {
        for (int i = 0; i < Actors.Count; i++)
        {
            ActorController actor = Actors[i] as ActorController;
            if (actor != null)
            {
                SetUIEffect(actor);
                yield return null;
            }
        }
    }

    /// <summary>
    /// Readies one show unit's effects.
    /// </summary>
    public void SetUIEffect(ActorController actor)
    {
        if (actor != null)
        {
            PrepareEffects(actor);
        }
    }

    private void PrepareEffects(IActorController actor)
    {
        string hitEffect = null;
        string attackEffect = null;
        ActorController local = actor as ActorController;
        RemoteActorController remote = actor as RemoteActorController;
        if (local != null && local.PetData != null && local.PetData.Info != null)
        {
            hitEffect = local.PetData.Info.aidatexiao;
            attackEffect = local.PetData.Info.pugongtexiao;
        }
        else if (local != null && local.monsterInfo != null)
        {
            hitEffect = local.monsterInfo.aidatexiao;
            attackEffect = local.monsterInfo.pugongtexiao;
        }
        else if (remote != null && remote.RemotePetData != null)
        {
            if (remote.RemotePetData.Info != null)
            {
                hitEffect = remote.RemotePetData.Info.aidatexiao;
                attackEffect = remote.RemotePetData.Info.pugongtexiao;
            }
            else if (remote.RemotePetData.monsterInfo != null)
            {
                hitEffect = remote.RemotePetData.monsterInfo.aidatexiao;
                attackEffect = remote.RemotePetData.monsterInfo.pugongtexiao;
            }
        }
        PrepareEffect(hitEffect, actor.transform);
        PrepareEffect(attackEffect, actor.transform);
    }

    private static void PrepareEffect(string effectName, Transform at)
    {
        Transform fx = PoolMgr.Spawn(effectName, at.position, at.rotation);
        if (fx != null)
        {
            PoolMgr.Despawn(fx);
        }
    }
    #endregion

    #region 创建单位
    /// <summary>
    /// Empties Actors and gives it the five hero slots the idle screen's show fills.
    /// </summary>
    public void CombatShowInit()
    {
        ClearData();
        for (int i = 0; i < TeamSlots; i++)
        {
            Actors.Add(null);
        }
    }

    /// <summary>
    /// A hero of the idle screen's show, named by its slot; its AI starts frozen. The caller places
    /// it and adds it to Actors.
    /// </summary>
    public ActorController CreateUIActor(int slot, Vector3 pos, Quaternion rot, IActorController.EFactionType faction, PetDataEx petData)
    {
        ActorController actor = CreateActorObject(slot.ToString(), petData.Info != null ? petData.Info.file : 0, 4, pos, rot, "Skeleton Tint", null, ModelScale(petData.Info != null ? petData.Info.file : 0, ModelSizeType.Combat));
        actor.InitPet(petData, faction);
        AddAI(actor);
        return actor;
    }

    /// <summary>
    /// A monster of the idle screen's show; its AI starts frozen. The caller places it and adds it
    /// to Actors.
    /// </summary>
    public ActorController CreateUIMonster(uint monsterID, int orderLayer, Vector3 pos, IActorController.EFactionType faction, string shaderName)
    {
        MONSTER_INFO info = Singleton<ExcelReadManager>.Instance.GetMonsterInfoByID(monsterID);
        uint file = info != null ? info.file : 0;
        ActorController actor = CreateActorObject("Monster_" + monsterID, file, orderLayer, pos, Quaternion.Euler(0f, 180f, 0f), shaderName, null, ModelScale(file, ModelSizeType.Combat));
        actor.InitMonster(info ?? new MONSTER_INFO { monsterid = monsterID, hp = 1 }, faction);
        AddAI(actor);
        return actor;
    }

    /// <summary>
    /// A hero model (model file heroFile) to show on a screen; it only plays idle. Its model is
    /// the object's first child.
    /// </summary>
    public ActorController CreateIdleUIHero(uint heroFile, int orderLayer, Vector3 pos, UIModelSizeType sizeType, string shaderName)
    {
        float scale = 1f;
        MODELSIZE size = Singleton<ExcelReadManager>.Instance.GetModelSizeInfoByID(heroFile);
        if (size != null && sizeType == UIModelSizeType.HeroBagPanel)
        {
            scale = ParseScale(size.hero_size, 1f);
        }
        ActorController actor = CreateActorObject("Hero_" + heroFile, heroFile, orderLayer, pos, Quaternion.identity, shaderName, null, scale);
        actor.InitDisplay();
        return actor;
    }

    /// <summary>
    /// A monster model to show on a map or a screen; it only plays idle.
    /// </summary>
    public ActorController CreateIdleUIMonster(uint monsterID, int orderLayer, Vector3 pos, ModelSizeType sizeType, string shaderName)
    {
        MONSTER_INFO info = Singleton<ExcelReadManager>.Instance.GetMonsterInfoByID(monsterID);
        uint file = info != null ? info.file : 0;
        ActorController actor = CreateActorObject("Monster_" + monsterID, file, orderLayer, pos, Quaternion.identity, shaderName, null, ModelScale(file, sizeType));
        if (info != null)
        {
            actor.monsterInfo = info;
            actor.IsBoss = info.if_boos != 0;
        }
        actor.InitDisplay();
        actor.ActorType = IActorController.EActorType.EMonster;
        return actor;
    }

    /// <summary>
    /// A unit of a recorded fight at pos, in the fight's scene; slot names it (-1 for a summoned
    /// unit). The defending team faces left.
    /// </summary>
    public RemoteActorController CreateRemoteActor(bool isDefenceTeam, int slot, Vector3 pos, Quaternion rot, IActorController.EFactionType faction, RemotePetDataEx data)
    {
        uint file = data.Info != null ? data.Info.file : (data.monsterInfo != null ? data.monsterInfo.file : 0);
        string name = (isDefenceTeam ? "Def_" : "Atk_") + (slot >= 0 ? slot.ToString() : data.heroData.u_herouid.ToString());
        GameObject go = CreateUnitObject(name, file, 4, pos, rot, "Skeleton Tint", CombatParent, ModelScale(file, ModelSizeType.Combat));
        RemoteActorController actor = go.AddComponent<RemoteActorController>();
        SetupUnit(actor, 4, true);
        actor.Init(data, faction);
        return actor;
    }

    /// <summary>
    /// A hero of the player's team in the fight, in slot, or null when the table lacks the hero.
    /// Its AI starts frozen.
    /// </summary>
    internal ActorController CreateCombatPet(int slot, msgHeroInfo heroInfo, ModelSizeType sizeType)
    {
        PetDataEx data = new PetDataEx(heroInfo);
        if (data.Info == null)
        {
            return null;
        }
        ActorController actor = CreateActorObject(slot.ToString(), data.Info.file, 4, HeroBornPosition[slot], Quaternion.identity, "Skeleton Tint", CombatParent, ModelScale(data.Info.file, sizeType));
        actor.PlayerheadTip.headTip = CreateHeadTip(actor.transform);
        actor.InitPet(data, IActorController.EFactionType.EBlue);
        AddAI(actor);
        return actor;
    }

    /// <summary>
    /// An enemy of the fight at MonsterBornPosition[slot], facing left, or null when the table
    /// lacks the monster. Its AI starts frozen.
    /// </summary>
    internal ActorController CreateCombatMonster(int slot, uint monsterID, ModelSizeType sizeType)
    {
        MONSTER_INFO info = Singleton<ExcelReadManager>.Instance.GetMonsterInfoByID(monsterID);
        if (info == null)
        {
            return null;
        }
        ActorController actor = CreateActorObject("Monster_" + slot, info.file, 4, MonsterBornPosition[slot % MonsterBornPosition.Length], Quaternion.Euler(0f, 180f, 0f), "Skeleton Tint", CombatParent, ModelScale(info.file, sizeType));
        actor.PlayerheadTip.headTip = CreateHeadTip(actor.transform);
        actor.InitMonster(info, IActorController.EFactionType.ERed);
        AddAI(actor);
        return actor;
    }

    private Transform CombatParent
    {
        get { return combatRoot != null ? combatRoot.transform : null; }
    }

    private ActorController CreateActorObject(string name, uint file, int orderLayer, Vector3 pos, Quaternion rot, string shaderName, Transform parent, float scale)
    {
        GameObject go = CreateUnitObject(name, file, orderLayer, pos, rot, shaderName, parent, scale);
        ActorController actor = go.AddComponent<ActorController>();
        SetupUnit(actor, orderLayer, false);
        return actor;
    }

    /// <summary>
    /// The unit's object: the model (Resources "Character/file") as its first child, with its
    /// renderer in shaderName and its skeleton, then the hit point above it.
    /// </summary>
    private GameObject CreateUnitObject(string name, uint file, int orderLayer, Vector3 pos, Quaternion rot, string shaderName, Transform parent, float scale)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent;
        }
        go.transform.localPosition = pos;
        go.transform.localRotation = rot;

        GameObject modelPrefab = ResourcesLoader.Load<GameObject>("Character/" + file);
        GameObject model = modelPrefab != null ? Instantiate(modelPrefab) : new GameObject();
        model.name = "Model";
        model.transform.parent = go.transform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localRotation = Quaternion.identity;
        model.transform.localScale = Vector3.one * scale;
        MeshRenderer renderer = model.GetComponent<MeshRenderer>();
        if (renderer == null)
        {
            renderer = model.AddComponent<MeshRenderer>();
        }
        if (!string.IsNullOrEmpty(shaderName))
        {
            renderer.material.shader = Shader.Find(shaderName);
        }
        renderer.sortingOrder = orderLayer;
        if (model.GetComponent<Spine.Unity.SkeletonAnimation>() == null)
        {
            model.AddComponent<Spine.Unity.SkeletonAnimation>();
        }

        GameObject hit = new GameObject("HitPosition");
        hit.transform.parent = go.transform;
        hit.transform.localPosition = new Vector3(0f, 1f, 0f);
        return go;
    }

    private static void SetupUnit(IActorController actor, int orderLayer, bool withHeadTip)
    {
        Transform model = actor.transform.GetChild(0);
        actor.AnimationCtrler.Bind(model.GetComponent<Spine.Unity.SkeletonAnimation>());
        actor.HitPosition = actor.transform.Find("HitPosition");
        actor.BaseOrderLayer = orderLayer;
        if (withHeadTip)
        {
            actor.PlayerheadTip.headTip = CreateHeadTip(actor.transform);
        }
    }

    private static GameObject CreateHeadTip(Transform parent)
    {
        Transform old = parent.Find("HeadTip");
        if (old != null)
        {
            return old.gameObject;
        }
        GameObject tip = new GameObject("HeadTip");
        tip.transform.parent = parent;
        tip.transform.localPosition = new Vector3(0f, 2f, 0f);
        return tip;
    }

    private static void AddAI(ActorController actor)
    {
        AIController ai = actor.gameObject.AddComponent<AIController>();
        ai.Init(actor);
        ai.Locked = true;
        actor.AiCtrler = ai;
    }

    /// <summary>
    /// The model's scale for the kind of scene, from MODELSIZE (map_size for fights, floor_size for
    /// the skin tower); 1 without a row.
    /// </summary>
    private static float ModelScale(uint file, ModelSizeType sizeType)
    {
        if (file == 0)
        {
            return 1f;
        }
        MODELSIZE size = Singleton<ExcelReadManager>.Instance.GetModelSizeInfoByID(file);
        if (size == null)
        {
            return 1f;
        }
        return ParseScale(sizeType == ModelSizeType.SkinTower ? size.floor_size : size.map_size, 1f);
    }

    /// <summary>
    /// The first number of "1.2" or "1.2;…"; fallback when there is none.
    /// </summary>
    private static float ParseScale(string value, float fallback)
    {
        if (string.IsNullOrEmpty(value))
        {
            return fallback;
        }
        float scale;
        if (float.TryParse(value.Split(';')[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out scale) && scale > 0f)
        {
            return scale;
        }
        return fallback;
    }
    #endregion

    #region 本地战斗
    /// <summary>
    /// Fills the five hero slots of Actors with the fight's heroes, in the server's order, one
    /// every 0.1 s.
    /// </summary>
    internal IEnumerator SpawnHeroes(ModelSizeType sizeType)
    {
        Actors.Clear();
        for (int i = 0; i < TeamSlots; i++)
        {
            Actors.Add(null);
        }
        for (int i = 0; i < combatHeroes.Count && i < TeamSlots; i++)
        {
            Actors[i] = CreateCombatPet(i, combatHeroes[i], sizeType);
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Adds the enemies after the hero slots, monsterIDs[i] (0 for none) at MonsterBornPosition[i].
    /// A boss among them is the scene's bossID and bossActor; isOnlyBoss when it stands alone.
    /// </summary>
    internal void SpawnMonsters(BaseScene scene, uint[] monsterIDs, ModelSizeType sizeType)
    {
        int count = 0;
        for (int i = 0; i < monsterIDs.Length; i++)
        {
            if (monsterIDs[i] == 0)
            {
                continue;
            }
            ActorController monster = CreateCombatMonster(i, monsterIDs[i], sizeType);
            if (monster == null)
            {
                continue;
            }
            Actors.Add(monster);
            count++;
            if (monster.IsBoss)
            {
                scene.bossID = monster.monsterInfo.monsterid;
                scene.bossActor = monster;
            }
        }
        scene.isOnlyBoss = scene.bossActor != null && count == 1;
    }

    /// <summary>
    /// Judges the fight running: won when no enemy stands, lost when no hero stands or the time
    /// (combatTimer) is up. On an end the units freeze and win and Score are set.
    /// </summary>
    internal BaseScene.ESceneStatus JudgeFight(float combatTimer)
    {
        int heroes = 0;
        int heroesAlive = 0;
        int enemiesAlive = 0;
        for (int i = 0; i < Actors.Count; i++)
        {
            IActorController actor = Actors[i];
            if (!actor)
            {
                continue;
            }
            if (actor.FactionType == IActorController.EFactionType.EBlue)
            {
                heroes++;
                if (!actor.IsDead)
                {
                    heroesAlive++;
                }
            }
            else if (!actor.IsDead)
            {
                enemiesAlive++;
            }
        }

        BaseScene.ESceneStatus result = BaseScene.ESceneStatus.ESS_Gaming;
        if (enemiesAlive == 0)
        {
            result = BaseScene.ESceneStatus.ESS_Win;
        }
        else if (heroesAlive == 0)
        {
            result = BaseScene.ESceneStatus.ESS_Dead;
        }
        else if (combatTimer <= 0f)
        {
            result = BaseScene.ESceneStatus.ESS_TimeUp;
        }
        if (result == BaseScene.ESceneStatus.ESS_Gaming)
        {
            return result;
        }

        win = result == BaseScene.ESceneStatus.ESS_Win;
        Score = win ? Mathf.Max(1, 3 - (heroes - heroesAlive)) : 0;
        LockAllActorAI();
        return result;
    }

    /// <summary>
    /// The HP of the fight's heroes, slot by slot (empty slots left out). A lost fight reports
    /// each as 0, fallen: the server reads the result from the HP alone, and a fight lost when
    /// the time was up has heroes standing.
    /// </summary>
    internal List<double> HeroHPList()
    {
        List<double> list = new List<double>();
        for (int i = 0; i < TeamSlots && i < Actors.Count; i++)
        {
            ActorController actor = Actors[i] as ActorController;
            if (actor != null)
            {
                list.Add(win ? actor.CurHP : 0);
            }
        }
        return list;
    }

    /// <summary>
    /// The percent of HP the enemies lost: the boss's when there is one, else all of theirs.
    /// </summary>
    internal uint EnemyDamagePercent(IActorController boss)
    {
        long max = 0;
        long lost = 0;
        for (int i = 0; i < Actors.Count; i++)
        {
            IActorController actor = Actors[i];
            if (!actor || actor.FactionType == IActorController.EFactionType.EBlue)
            {
                continue;
            }
            if (boss != null && actor != boss)
            {
                continue;
            }
            max += actor.MaxHP;
            lost += actor.MaxHP - Mathf.Max(0, actor.CurHP);
        }
        if (max <= 0)
        {
            return 0;
        }
        return (uint)(lost * 100 / max);
    }
    #endregion
}
