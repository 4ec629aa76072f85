/*
 * Builds and runs a looping combat show. ShowCombatInit must run first to set up the scene root,
 * the background pair and the slot positions. ShowCombatTest, or RefreshState later, then picks up
 * to three team members at random, sorts them by stance and starts the CreateHookActor coroutine.
 * That coroutine spawns and fades in the heroes and, when IsHookNow is true, a monster drawn from
 * the current map. A MonsterLove state machine then drives the loop: each monster death enters
 * BossCreate, the two backgrounds scroll during Move, and MoveEnd returns to Attack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using PublicMessage;
using DG.Tweening;

public class CombatShowSubSystemNew : MonoBehaviour
{
    /// <summary>
    /// Monster definitions taken from the current map's nonzero position fields; CreateMonster
    /// picks from this list by index, so it must be filled before any monster is created.
    /// </summary>
    private List<cylemex.MONSTER_INFO> monsterList = new List<cylemex.MONSTER_INFO>();
    /// <summary>
    /// Per-hero data for the chosen team, in stance order; entry i becomes actor slot i and takes
    /// hero position i.
    /// </summary>
    private List<PetDataEx> actorPetData = new List<PetDataEx>();
    /// <summary>
    /// Local position given to a reused scene object in ShowCombatInit.
    /// </summary>
    private Vector3 CameraPos = new Vector3(2000, 2000, -10);
    /// <summary>
    /// World position passed to CreateUIMonster; each monster is then reparented under
    /// mCharacterRoot and given its own local position.
    /// </summary>
    private Vector3 bossBornPos = new Vector3(4000, 4000, 0);
    /// <summary>
    /// Spawn point for a replacement monster, to the right of the view; Move slides it to x = 3,
    /// the same x as monsterPos.
    /// </summary>
    private Vector3 bossBornLocalPos = new Vector3(16.64f, -0.3f, 10);
    /// <summary>
    /// Parking spot for the incoming background before Move; x = 13.64 is one background width
    /// right of the one at x = 0, and Move shifts both left by that width.
    /// </summary>
    private Vector3 BGBornPos = new Vector3(13.64f, 0, 100);
    /// <summary>
    /// Local slots for up to three heroes, nearest the monster first (x = 0, -2.25, -4.5).
    /// </summary>
    private List<Vector3> heroPos = new List<Vector3>();

    public GameObject GameroGo;
    /// <summary>
    /// Countdown in seconds before BossCreate hands over to Move; BossCreate_Enter resets it to 1.
    /// </summary>
    private float timer = 1.5f;

    public GameObject mCharacterRoot;

    /// <summary>
    /// Two backgrounds used in turn; slot holds the index of the one on screen.
    /// </summary>
    public GameObject[] mBattleBG = new GameObject[2];
    private ActorController monsterActor;

    private Vector3 monsterPos;

    /// <summary>
    /// Gates ActionManager ticking in Update; it is set only at the end of the monster branch of
    /// CreateHookActor and cleared by RefreshState.
    /// </summary>
    bool enableUpdate;

    /// <summary>
    /// Cached yield instructions, reused on every yield instead of allocating a new one each time.
    /// </summary>
    WaitForSeconds createDelay = new WaitForSeconds(0.1f);
    WaitForSeconds fadeDelay = new WaitForSeconds(0.3f);

    /// <summary>
    /// Reuses the scene object from the resource subsystem if one is available, placing it at
    /// CameraPos and activating it; otherwise it instantiates the prefab. It then creates a fresh
    /// CharacterRoot under the object and fills heroPos and monsterPos. Finally it resets slot to 0
    /// and puts the first background on screen at x = 0, with the second one background width to
    /// its right.
    /// </summary>
    public void ShowCombatInit()
    {
        GameObject prefab = LocalPlayer.mInstance.mCharacterRasourcesSubSystem.GetGameObjectByName("CombatPanel/CombatShow");
        if (prefab == null)
        {            
            prefab = ResourcesLoader.Load<GameObject>("CombatPanel/CombatShow");
            GameroGo = GameObject.Instantiate(prefab);
        }
        else
        {
            GameroGo = prefab;
            GameroGo.transform.localPosition = CameraPos;
            GameroGo.SetActive(true);
        }

        mCharacterRoot = new GameObject("CharacterRoot");
        mCharacterRoot.transform.parent = GameroGo.transform;
        mCharacterRoot.transform.localPosition = Vector3.zero;

        heroPos.Add(new Vector3(0.0f, -0.3f, 10));
        heroPos.Add(new Vector3(-2.25f, -0.3f, 10));
        heroPos.Add(new Vector3(-4.5f, -0.3f, 10));
        monsterPos = new Vector3(3, -0.3f, 10);

        slot = 0;

        mBattleBG[0] = GameroGo.transform.Find("CombatShowBG").gameObject;
        mBattleBG[1] = GameroGo.transform.Find("CombatShowBG1").gameObject;
        mBattleBG[0].transform.localPosition = new Vector3(0, 0, 100);
        mBattleBG[1].transform.localPosition = new Vector3(13.64f, 0, 100);
    }

    /// <summary>
    /// States of the show's machine; MonsterLove calls methods on this component named State_Enter
    /// and State_Update when a state is entered or ticked.
    /// </summary>
    public enum States
    {
        None,
        Idle,
        Ready,
        Attack,
        BossCreate,
        Move,
        Empty,
    }

    /// <summary>
    /// Index into mBattleBG of the background currently on screen; Move_Enter toggles it between 0
    /// and 1.
    /// </summary>
    public int slot;
    MonsterLove.StateMachine.StateMachine<States> fsm;

    /// <summary>
    /// Creates the state machine, then builds the team from the main team's hero info. If none of
    /// those ids resolve, it falls back to the raw ids in OnHookTeam; with neither, it returns
    /// before any actor is made.
    /// </summary>
    public void ShowCombatTest()
    {
        fsm = MonsterLove.StateMachine.StateMachine<States>.Initialize(this);
        Globals.Instance.ActorMgr.CombatShowInit();

        GuaJiTeam.Clear();
        for (int i = 0; i < MainCtroller._instance.GuaJiTeam.Count; i++)
        {
            msgHeroInfo heroInfo;
            // Ids with no entry in AllHeroInfoDic are skipped, so GuaJiTeam can be shorter than
            // the source list.
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(MainCtroller._instance.GuaJiTeam[i], out heroInfo);
            if (heroInfo != null)
            {
                GuaJiTeam.Add(heroInfo);
            }
        }

        GuajiHero.Clear();
        GuajiHero.AddRange(MainCtroller._instance.mapManager.OnHookTeam);
        int temptime = 0;
        // Sentinels -1, -2 and -3 can never equal a drawn index, which is never negative.
        teamTemp.Clear();
        teamTemp.Add(-1);
        teamTemp.Add(-2);
        teamTemp.Add(-3);
        if (GuaJiTeam.Count == 0)
        {
            if (GuajiHero.Count == 0)
            {
                return;
            }
            else
            {
                GuaJiCount = GuajiHero.Count;
                isHeroId = true;
            }
        }
        else
        {
            GuaJiCount = GuaJiTeam.Count;
            isHeroId = false;
        }
        // Draws up to three distinct indices, ending after GuaJiCount picks or three picks,
        // whichever comes first. With two members both are taken in random order; with five, only
        // three are.
        for (int i = 0; i < GuaJiCount; i++)
        {
            if (temptime > 2)
            {
                break;
            }

            int index;
            // Redraws until the index is not already in teamTemp; since at most GuaJiCount picks
            // are made, an unused index always remains and the loop ends.
            do
            {
                index = UnityEngine.Random.Range(0, GuaJiCount);
            } while (teamTemp[0] == index || teamTemp[1] == index || teamTemp[2] == index);
            teamTemp[temptime] = index;
            PetDataEx petData;
            // isHeroId decides whether the index refers to the table id list or to full hero info
            // from the team.
            if (isHeroId)
            {
                cylemex.HERO_INFO hero = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(GuajiHero[teamTemp[temptime]]);
                petData = new PetDataEx(hero);
            }
            else
            {
                petData = new PetDataEx(GuaJiTeam[teamTemp[temptime]]);
            }
            actorPetData.Add(petData);
            temptime++;
        }
        // Stance order decides placement: the lowest stance lands in heroPos[0], nearest the
        // monster.
        actorPetData.Sort(SortActor);
        StartCoroutine(CreateHookActor());
    }

    /// <summary>
    /// Spawns each hero invisible into Actors slot i, with 0.1 s between spawns; Actors must
    /// already hold that many entries. When IsHookNow is true, it also loads the map's monsters,
    /// picks one at random, places everyone and enters Ready. Otherwise it only places the heroes
    /// and enters Idle.
    /// </summary>
    private IEnumerator CreateHookActor()
    {
        for (int i = 0; i < actorPetData.Count; i++)
        {
            ActorController actor = Globals.Instance.ActorMgr.CreateUIActor(i, Vector3.zero, Quaternion.identity, IActorController.EFactionType.EBlue, actorPetData[i]);
            actor.ChangeToAlpha(0.0f);
            Globals.Instance.ActorMgr.Actors[i] = actor;
            yield return createDelay;
        }

        if (MainCtroller._instance.IsHookNow())
        {
            cylemex.MAP_INFO mapInfo = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(MainCtroller._instance.m_CurrentHookLevel.mapid);
            // Each nonzero map position field adds one monster definition.
            if (mapInfo.position1 != 0)
            {
                AddMonsterInfo(mapInfo.position1);
            }
            if (mapInfo.position2 != 0)
            {
                AddMonsterInfo(mapInfo.position2);
            }
            if (mapInfo.position3 != 0)
            {
                AddMonsterInfo(mapInfo.position3);
            }
            if (mapInfo.position4 != 0)
            {
                AddMonsterInfo(mapInfo.position4);
            }
            if (mapInfo.position5 != 0)
            {
                AddMonsterInfo(mapInfo.position5);
            }

            // Random.Range with ints excludes the upper bound, so with 3 monsters this picks 0, 1
            // or 2.
            int monserSlot = UnityEngine.Random.Range(0, monsterList.Count);

            yield return createDelay;

            monsterActor = CreateMonster(monserSlot, false);
            // Monsters whose if_boos is nonzero are drawn at half scale.
            if (monsterActor.monsterInfo.if_boos != 0)
            {
                monsterActor.transform.localScale *= 0.5f;
            }

            monsterActor.ChangeToAlpha(0.0f);
            yield return createDelay;

            // Stops at the first null slot, so only the leading heroes are placed; hero i gets
            // heroPos[i] and layer 20 + 5i (20, 25, 30).
            for (int i = 0; i < Globals.Instance.ActorMgr.Actors.Count; i++)
            {
                ActorController actor = Globals.Instance.ActorMgr.Actors[i] as ActorController;
                if (actor == null)
                {
                    break;
                }
                actor.FadeIn();
                actor.transform.parent = mCharacterRoot.transform;
                actor.transform.localPosition = heroPos[i];
                actor.gameObject.layer = 20 + i * 5;
                yield return fadeDelay;
            }

            monsterActor.FadeIn();
            // Each monster's death enters BossCreate, which spawns the next monster and so keeps
            // the show looping.
            monsterActor.DieAction += BossMonsterDie;
            monsterActor.transform.parent = mCharacterRoot.transform;
            monsterActor.transform.localPosition = monsterPos;
            yield return createDelay;
            // Yields the result of SetUIEffect, so combat starts only after it completes.
            yield return Globals.Instance.ActorMgr.SetUIEffect();
            fsm.ChangeState(States.Ready);
            enableUpdate = true;
        }
        else
        {
            // Without the monster branch, heroes are placed the same way but only idle, and
            // enableUpdate stays unset.
            for (int i = 0; i < Globals.Instance.ActorMgr.Actors.Count; i++)
            {
                ActorController actor = Globals.Instance.ActorMgr.Actors[i] as ActorController;
                if (actor == null)
                {
                    break;
                }
                actor.FadeIn();
                actor.transform.parent = mCharacterRoot.transform;
                actor.transform.localPosition = heroPos[i];
                actor.gameObject.layer = 20 + i * 5;
                yield return fadeDelay;
            }
            fsm.ChangeState(States.Idle);
        }
    }

    void BossMonsterDie()
    {
        fsm.ChangeState(States.BossCreate);
    }

    /// <summary>
    /// Ascending stance comparer for List.Sort; for example, stances 3, 1, 2 sort to 1, 2, 3. Equal
    /// stances return 0, and List.Sort is not stable, so their relative order can change.
    /// </summary>
    int SortActor(PetDataEx x, PetDataEx y)
    {
        if (x.Info.stance < y.Info.stance)
        {
            return -1;
        }
        else if (x.Info.stance > y.Info.stance)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Starts combat: unlocks AI, lets ActorMgr update, and has each living actor try its race
    /// skill. It then turns on skill cooldowns for every non-null actor and moves straight to
    /// Attack.
    /// </summary>
    void Ready_Enter()
    {
        Globals.Instance.ActorMgr.UnlockAllActorAI();
        Globals.Instance.ActorMgr.enableUpdate = true;
        var actors = Globals.Instance.ActorMgr.Actors;
        for (int cnt = actors.Count, i = 0; i < cnt; i++)
        {
            ActorController actor = actors[i] as ActorController;
            if (actor != null && !actor.IsDead)
            {
                actor.TryCastRaceSkill();
            }
        }

        for (int i = 0; i < Globals.Instance.ActorMgr.Actors.Count; i++)
        {
            if (Globals.Instance.ActorMgr.Actors[i] != null)
            {
                Globals.Instance.ActorMgr.Actors[i].AiCtrler.isStartSkillCoolDown = true;
            }
        }
        fsm.ChangeState(CombatShowSubSystemNew.States.Attack);
    }

    /// <summary>
    /// Loops the idle animation on every non-null actor; used when no monster is shown.
    /// </summary>
    void Idle_Enter()
    {
        var actors = Globals.Instance.ActorMgr.Actors;
        for (int i = 0; i < actors.Count; i++)
        {
            if (actors[i] != null)
            {
                actors[i].AnimationCtrler.Play("idle", true);
            }
        }
    }

    void Attack_Enter()
    {

    }

    /// <summary>
    /// Ticks ActionManager with the frame time while enableUpdate is set.
    /// </summary>
    void Update()
    {
        if (enableUpdate)
        {
            Singleton<ActionManager>.Instance.Update(Time.deltaTime);
        }
    }

    #region NewBoss

    /// <summary>
    /// Runs after a monster dies: locks AI on living actors and pauses ActorMgr updates. It spawns
    /// a new random monster at bossBornLocalPos, starts the 1 s timer and parks the hidden
    /// background at BGBornPos.
    /// </summary>
    void BossCreate_Enter()
    {
        var actors = Globals.Instance.ActorMgr.Actors;
        for (int i = 0; i < actors.Count; i++)
        {
            IActorController actor = actors[i];
            if (actor != null && !actor.IsDead)
            {
                actor.AiCtrler.Locked = true;
            }
        }
        Globals.Instance.ActorMgr.enableUpdate = false;
        int monserSlot = UnityEngine.Random.Range(0, monsterList.Count);
        // Passing true applies SetUIEffect to this monster alone; the first monster gets it from
        // the batch SetUIEffect call in CreateHookActor instead.
        monsterActor = CreateMonster(monserSlot, true);
        if (monsterActor.monsterInfo.if_boos != 0)
        {
            monsterActor.transform.localScale *= 0.5f;
        }
        monsterActor.DieAction += BossMonsterDie;
        monsterActor.transform.parent = mCharacterRoot.transform;
        monsterActor.transform.localPosition = bossBornLocalPos;
        monsterActor.isUseInstanceLayerType = false;
        timer = 1;

        // (slot + 1) % 2 is the hidden background: with slot 0 it is index 1, with slot 1 index 0.
        mBattleBG[((slot + 1) % 2)].SetActive(true);
        mBattleBG[((slot + 1) % 2)].transform.localPosition = BGBornPos;
    }

    /// <summary>
    /// Counts timer down by frame time; from 1 at 60 fps, Move starts about 60 frames later.
    /// </summary>
    void BossCreate_Update()
    {
        if (timer <= 0)
        {
            fsm.ChangeState(CombatShowSubSystemNew.States.Move);
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Plays move on living heroes and idle on the monster, with all AI locked. Over 6 s the
    /// current background slides from 0 to -13.64 and the incoming one from 13.64 to 0, while the
    /// monster goes from 16.64 to x = 3, so the heroes appear to advance.
    /// </summary>
    void Move_Enter()
    {
        var actors = Globals.Instance.ActorMgr.Actors;
        for (int i = 0; i < actors.Count; i++)
        {
            IActorController actor = actors[i];
            if (actor != null && !actor.IsDead)
            {
                actor.AnimationCtrler.Play("move", true);
                actor.AiCtrler.Locked = true;
            }
        }
        monsterActor.AnimationCtrler.Play("idle", true);
        monsterActor.AiCtrler.Locked = true;
        mBattleBG[slot].transform.DOLocalMoveX(-13.64f, 6).SetEase(Ease.Linear);
        // Slot is toggled to the incoming background before its tween is set up, so the tween
        // carrying OnComplete is the one that ends on screen.
        slot++;
        slot = slot % 2;
        mBattleBG[slot].transform.DOLocalMoveX(0, 6).SetEase(Ease.Linear).OnComplete(MoveEnd);
        monsterActor.transform.DOLocalMoveX(3, 6).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Tween completion callback: resumes ActorMgr updates and unlocks the monster and living
    /// heroes, starting the monster's cooldowns and the heroes' idle animation. It then returns to
    /// Attack.
    /// </summary>
    void MoveEnd()
    {
        Globals.Instance.ActorMgr.enableUpdate = true;
        if (monsterActor != null)
        {
            monsterActor.AiCtrler.Locked = false;
            monsterActor.AiCtrler.isStartSkillCoolDown = true;
        }
        var actors = Globals.Instance.ActorMgr.Actors;
        for (int i = 0; i < actors.Count; i++)
        {
            IActorController actor = actors[i];
            if (actor != null && !actor.IsDead)
            {
                actor.AnimationCtrler.Play("idle", true);
                actor.AiCtrler.Locked = false;
            }
        }
        fsm.ChangeState(CombatShowSubSystemNew.States.Attack);
    }
    #endregion

    /// <summary>
    /// Team-selection working state shared by ShowCombatTest and RefreshState.
    /// </summary>
    int GuaJiCount;
    /// <summary>
    /// True when GuajiHero ids are used instead of GuaJiTeam info.
    /// </summary>
    bool isHeroId;
    List<PublicMessage.msgHeroInfo> GuaJiTeam = new List<PublicMessage.msgHeroInfo>();
    List<uint> GuajiHero = new List<uint>();
    /// <summary>
    /// Holds up to three picked indices, seeded with negative sentinels before each selection.
    /// </summary>
    List<int> teamTemp = new List<int>();

    private void AddMonsterInfo(uint monsterID)
    {
        cylemex.MONSTER_INFO monster = Singleton<ExcelReadManager>.Instance.GetMonsterInfoByID(monsterID);
        monsterList.Add(monster);
    }

    /// <summary>
    /// Creates the monster for monsterList[slot] at bossBornPos on the red side and appends it to
    /// the end of Actors; the parameter slot shadows the field.
    /// </summary>
    private ActorController CreateMonster(int slot,bool isNew)
    {
        cylemex.MONSTER_INFO monsterSettingInfo = monsterList[slot];
        ActorController monsterActor = Globals.Instance.ActorMgr.CreateUIMonster(monsterSettingInfo.monsterid, 4, bossBornPos, IActorController.EFactionType.ERed, "Skeleton Tint");
        if (isNew)
        {
            Globals.Instance.ActorMgr.SetUIEffect(monsterActor);
        }

        Globals.Instance.ActorMgr.Actors.Add(monsterActor);
        return monsterActor;
    }

    /// <summary>
    /// Tears the show down, destroying the monster and CharacterRoot with the heroes under it. It
    /// then clears ActorMgr and the lists and hides the scene object. fsm is created by
    /// ShowCombatTest, so that must have run first.
    /// </summary>
    public void ClearData()
    {
        StopAllCoroutines();
        if (monsterActor != null)
        {
            monsterActor.DieAction -= BossMonsterDie;
        }
        if (monsterActor != null)
        {
            GameObject.Destroy(monsterActor.gameObject);
            monsterActor = null;
        }
        if (mCharacterRoot != null)
        {
            GameObject.Destroy(mCharacterRoot);
        }

        // CompleteAll runs pending OnComplete callbacks such as MoveEnd before KillAll removes the
        // tweens, so the change to Empty comes after any such callback.
        DOTween.CompleteAll();
        DOTween.KillAll();
        fsm.ChangeState(States.Empty);
        Globals.Instance.ActorMgr.ClearData();
        monsterList.Clear();
        actorPetData.Clear();
        GameroGo.SetActive(false);
    }


    /// <summary>
    /// Returns early if the scene is missing or inactive. Otherwise it rebuilds the team in place:
    /// it stops ticking, ends all tweens, despawns pooled objects, and destroys every actor. Actors
    /// is reset to five null slots so CreateHookActor can assign by index, while mCharacterRoot and
    /// fsm are kept.
    /// </summary>
    internal void RefreshState()
    {
        if(GameroGo == null || !GameroGo.activeInHierarchy)
        {
            return;
        }
        enableUpdate = false;

        DOTween.CompleteAll();
        DOTween.KillAll();
        PoolMgr.spawnPool.DespawnAll();
        PoolMgr.spawnPoolByName.DespawnAll();


        monsterList.Clear();
        actorPetData.Clear();
        slot = 0;
        if (monsterActor != null)
        {
            monsterActor.DieAction -= BossMonsterDie;
        }
        var actors = Globals.Instance.ActorMgr.Actors;
        for (int i = 0; i < actors.Count; i++)
        {
            if (actors[i] != null)
            {
                GameObject.Destroy(actors[i].gameObject);
            }
        }
        actors.Clear();
        for (int i = 0; i < 5; i++)
        {
            Globals.Instance.ActorMgr.Actors.Add(null);
        }

        #region copy
        GuaJiTeam.Clear();
        for (int i = 0; i < MainCtroller._instance.GuaJiTeam.Count; i++)
        {
            msgHeroInfo heroInfo;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(MainCtroller._instance.GuaJiTeam[i], out heroInfo);
            // Unlike ShowCombatTest, there is no OnHookTeam fallback.
            if (heroInfo != null)
            {
                GuaJiTeam.Add(heroInfo);
            }
        }

        int temptime = 0;
        teamTemp.Clear();
        teamTemp.Add(-1);
        teamTemp.Add(-2);
        teamTemp.Add(-3);

        // This local shadows the GuaJiCount field, which keeps its old value.
        int GuaJiCount = GuaJiTeam.Count;
        if (GuaJiCount == 0)
        {
            return;
        }
        for (int i = 0; i < GuaJiCount; i++)
        {
            if (temptime > 2)
            {
                break;
            }

            int index;
            do
            {
                index = UnityEngine.Random.Range(0, GuaJiCount);


            } while (teamTemp[0] == index || teamTemp[1] == index || teamTemp[2] == index);
            teamTemp[temptime] = index;
            PetDataEx petData = new PetDataEx(GuaJiTeam[teamTemp[temptime]]);
            actorPetData.Add(petData);
            temptime++;
        }
        // Same stance ordering and spawn coroutine as ShowCombatTest.
        actorPetData.Sort(SortActor);
        StartCoroutine(CreateHookActor());
        #endregion
    }
}
