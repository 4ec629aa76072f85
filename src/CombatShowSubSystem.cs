/*
 * Runs a looping combat show for the idle-hunt screen: heroes take turns attacking one monster
 * until a random attack count is reached, then the monster fades out and a fresh one fades in.
 * ShowCombatInit must run first to spawn the stage root and fill the slot positions.
 * ShowCombatTest then picks the team and starts the CreateHeroPrefab coroutine, which spawns
 * heroes and a monster and starts the state machine. State handlers pass control through Move,
 * Attack, MoveBack and NextAttack, sharing currentActor, targetActor and the counters, while
 * RefreshState and ClearData reset or tear down that shared state from outside.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MonsterLove.StateMachine;
using DG.Tweening;
using UnityEngine;
using PublicMessage;
using cylemex;

public class CombatShowSubSystem : MonoBehaviour
{
    /// <summary>
    /// Heroes are added first and the monster last, so code that uses Count - 1 as the hero count
    /// relies on the monster being the final entry.
    /// </summary>
    public List<IActorController> actors = new List<IActorController>();
    List<MONSTER_INFO> monsterList = new List<MONSTER_INFO>();
    public GameObject GameroGo;

    Vector3 monsterPos;
    /// <summary>
    /// Stage root position, far from the origin so the show does not overlap other scene content.
    /// </summary>
    private Vector3 CameraPos = new Vector3(2000f, 2000f, -10);
    /// <summary>
    /// Spawn and parking point for monsters, used before a fade-in and after a fade-out.
    /// </summary>
    private Vector3 bossBornPos = new Vector3(4000f, 4000f, 0);
    private List<Vector3> heroPos = new List<Vector3>();

    private float timer = 1.5f;
    private float fadetimer = 1.5f;
    /// <summary>
    /// Candidate lengths for one round, counted in attacks. With three heroes the order is h0 h1 h2
    /// monster h0 h1 h2 ..., so a limit of 5 ends after the second h0 attack and 9 ends after the
    /// third h0 attack.
    /// </summary>
    int[] ixnotia = { 5, 6, 7, 9 };

    ActorController monsterActor;
    ActorController currentActor;
    ActorController targetActor;

    /// <summary>
    /// PetAttackNum is the next hero index, AttackNum counts all attacks in the round, and the two
    /// Max values are the hero count and the round limit, both set in None_Update.
    /// </summary>
    int PetAttackNum = 0;
    int AttackNum = 0;
    int AttackMaxNum = 0;
    int PetAttackMaxNum = 0;
    Shader transparentShader;
    private bool enableUpdate = false;

    #region 状态机声明
    public enum States
    {
        Combat,
        Move,
        Attack,
        MoveBack,
        NextAttack,
        BossFadeOut,
        BossFadeIn,
        None,
        Empty,
        Idle
    }
    StateMachine<States> fsm;
    #endregion

    public void Init() { }
    /// <summary>
    /// Must run before ShowCombatTest, because CreateHeroPrefab and CreateMonster parent actors to
    /// GameroGo and index heroPos by slot.
    /// </summary>
    public void ShowCombatInit()
    {
        var contentPrefab = ResourcesLoader.Load<GameObject>("CombatPanel/CombatShow");
        GameroGo = GameObject.Instantiate(contentPrefab);
        GameroGo.transform.localPosition = CameraPos;

        // Three hero slots, 2.25 apart, running leftward from x = 0. The monster stands at x = 3
        // on the right.
        heroPos.Add(new Vector3(0f, -0.3f, 10f));
        heroPos.Add(new Vector3(-2.25f, -0.3f, 10f));
        heroPos.Add(new Vector3(-4.5f, -0.3f, 10f));

        monsterPos = new Vector3(3f, -0.3f, 10f);
    }

    private List<msgHeroInfo> GuaJiTeam = new List<msgHeroInfo>();
    private List<uint> GuajiHero = new List<uint>();
    int GuaJiCount;
    bool isHeroId;
    public void ShowCombatTest()
    {
        fsm = StateMachine<States>.Initialize(this);

        Globals.Instance.ActorMgr.CombatShowInit();

        GuaJiTeam.Clear();
        // Team ids with no entry in AllHeroInfoDic are skipped, so GuaJiTeam can be shorter than
        // the source list.
        for (int i = 0; i < MainCtroller._instance.GuaJiTeam.Count; i++)
        {
            msgHeroInfo heroInfo;
            MainCtroller._instance.AllHeroInfoDic.TryGetValue(MainCtroller._instance.GuaJiTeam[i], out heroInfo);
            if(heroInfo != null)
            {
                GuaJiTeam.Add(heroInfo);
            }
        }

        GuajiHero.Clear();
        GuajiHero.AddRange(MainCtroller._instance.mapManager.OnHookTeam);

        // teamTemp holds the source index chosen for each slot. It is seeded with -1, -2 and -3 so
        // that no real index (0 or more) matches before a slot is filled.
        HeroSlot = 0;
        teamTemp.Clear();
        teamTemp.Add(-1);
        teamTemp.Add(-2);
        teamTemp.Add(-3);

        // The resolved team is preferred. The raw OnHookTeam ids are the fallback, and isHeroId
        // tells CreateHeroPrefab which list to index. If both are empty, nothing is spawned and
        // the state machine keeps no state.
        if (GuaJiTeam.Count == 0)
        {
            if (GuajiHero.Count == 0)
                return;
            GuaJiCount = GuajiHero.Count;
            isHeroId = true;
        }
        else
        {
            GuaJiCount = GuaJiTeam.Count;
            isHeroId = false;
        }
        StartCoroutine(CreateHeroPrefab());
    }
    int HeroSlot;
    List<int> teamTemp = new List<int>();
    IEnumerator CreateHeroPrefab()
    {
        // At most three heroes spawn. A team of two fills slots 0 and 1 and stops at i <
        // GuaJiCount, so the distinct-index loop below always has an unused index to find.
        for (int i = 0; i < GuaJiCount; i++)
        {
            if (HeroSlot > 2)
                break;

            int rand = 0;
            // Redraws until the index is not already held by a slot. For example, with GuaJiCount
            // 3 and teamTemp {2, -2, -3}, a draw of 2 is rejected and 0 or 1 is accepted.
            do
            {
                rand = Random.Range(0, GuaJiCount);
            } while (teamTemp[0] == rand || teamTemp[1] == rand || teamTemp[2] == rand);

            teamTemp[HeroSlot] = rand;
            PetDataEx petdata;
            if (isHeroId)
            {
                HERO_INFO heroinfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(GuajiHero[teamTemp[HeroSlot]]);
                petdata = new PetDataEx(heroinfo);
            }
            else
            {
                petdata = new PetDataEx(GuaJiTeam[teamTemp[HeroSlot]]);
            }
            ActorController actor
                = Globals.Instance.ActorMgr.CreateUIActor(HeroSlot, Vector3.zero, Quaternion.identity, IActorController.EFactionType.EBlue, petdata);

            actor.transform.parent = GameroGo.transform;
            actor.transform.localPosition = heroPos[HeroSlot];
            // Each hero gets its own layer: slot 0 gets 5, slot 1 gets 10, slot 2 gets 15.
            actor.gameObject.layer = 5 + HeroSlot * 5;
            actors.Add(actor);

            HeroSlot++;

            // Spawns one hero per frame instead of all at once.
            yield return new WaitForEndOfFrame();
        }

        // Only hunt mode gets a monster and the attack loop. Otherwise the heroes just idle, and
        // enableUpdate stays false.
        if (MainCtroller._instance.IsHookNow())
        {
            MAP_INFO mapInfo = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(MainCtroller._instance.m_CurrentHookLevel.mapid);
            // A map has up to five monster positions. A zero id means the position is empty.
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

            int monserSlot = Random.Range(0, monsterList.Count);
            monsterActor = CreateMonster(monserSlot);
            monsterActor.transform.parent = GameroGo.transform;
            monsterActor.transform.localPosition = monsterPos;

            yield return new WaitForEndOfFrame();

            fsm.ChangeState(States.None);
            // ActionManager is ticked only from here on, so cast actions started in Attack_Enter
            // advance only while the loop runs.
            enableUpdate = true;
        }
        else
        {
            fsm.ChangeState(States.Idle);
        }
    }

    void Update()
    {
        if (enableUpdate)
        {
            Singleton<ActionManager>.Instance.Update(Time.deltaTime);
        }
    }

    public void RefreshState()
    {
        if (GameroGo == null)
        {
            return;
        }

        // Tweens are completed and killed before the state is read, so no move callback from an
        // older tween can fire after the reset.
        DOTween.CompleteAll();
        DOTween.KillAll();
        States prevState = fsm.State;
        // Empty has no handlers, so it parks the machine while actors are rearranged.
        fsm.ChangeState(States.Empty);
        Globals.Instance.ActorMgr.isUIAttackFinish = false;
        PoolMgr.spawnPool.DespawnAll();    //手动销毁死亡动画残留
        PoolMgr.spawnPoolByName.DespawnAll();    //手动销毁死亡动画残留

        if (MainCtroller._instance.IsHookNow())
        {
            // The monster list is rebuilt from the map table only when it is empty. Otherwise the
            // list already loaded is reused.
            if (monsterList.Count == 0)
            {
                MAP_INFO mapInfo = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(MainCtroller._instance.m_CurrentHookLevel.mapid);
                monsterList.Clear();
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
            }
            // The monster is replaced when there is none or when a fade was interrupted, because a
            // fading monster may be half transparent, parked, or already destroyed. The counters
            // reset because the new monster starts a new round.
            if (monsterActor == null || prevState == States.BossFadeOut || prevState == States.BossFadeIn)
            {
                int monserSlot = Random.Range(0, monsterList.Count);
                if (monsterActor != null)
                {
                    actors.Remove(monsterActor);
                    Destroy(monsterActor.gameObject);
                }
                monsterActor = CreateMonster(monserSlot);
                monsterActor.transform.parent = GameroGo.transform;
                monsterActor.transform.localPosition = monsterPos;
                PetAttackNum = 0;
                AttackNum = 0;
                AttackMaxNum = 0;
                PetAttackMaxNum = 0;
            }
            else
            {
                monsterActor.transform.localPosition = monsterPos;
            }

            // Count - 1 skips the last entry, which is the monster, so only heroes are snapped
            // back to their slots.
            for (int i = 0; i < actors.Count - 1; i++)
            {
                actors[i].transform.localPosition = heroPos[i];
            }


            fsm.ChangeState(States.None);
            enableUpdate = true;
        }
        else
        {
            // Outside hunt mode the monster is removed, leaving only heroes, so every remaining
            // actor maps onto a heroPos slot.
            if (monsterActor != null)
            {
                actors.Remove(monsterActor);
                Destroy(monsterActor.gameObject);
            }

            for (int i = 0; i < actors.Count; i++)
            {
                actors[i].transform.localPosition = heroPos[i];
            }

            fsm.ChangeState(States.Idle);
        }
    }

    void None_Enter()
    {
        // Starts a 1.5 s pause before each round. None_Exit sets it again so the next entry also
        // waits the full time.
        timer = 1.5f;
    }

    void None_Update()
    {
        if (timer >= 0f)
        {
            timer -= Time.deltaTime;
        }
        else
        {
            // The round length is picked at random from ixnotia each time the idle wait ends.
            AttackMaxNum = ixnotia[Random.Range(0, ixnotia.Length)];
            // The hero count, assuming the monster is the only non-hero in actors.
            PetAttackMaxNum = actors.Count - 1;
            fsm.ChangeState(States.Combat);
        }
    }

    void None_Exit()
    {
        timer = 1.5f;
    }

    void Idle_Enter()
    {
        for (int i = 0; i < actors.Count; i++)
        {
            actors[i].AnimationCtrler.Play("idle", true);
        }
    }

    void Combat_Enter()
    {
        // Each round starts with the hero in slot 0.
        currentActor = (ActorController)actors[0];
        fsm.ChangeState(States.Move);
    }

    void Move_Enter()
    {
        // Skills with attack_range above 4 attack from where the actor stands, so there is no
        // tween. The random target only matters when the monster is the attacker, because a hero
        // always targets monsterActor.
        if (currentActor.Skills[0].Info.attack_range > 4)
        {
            int target = Random.Range(0, PetAttackMaxNum);
            targetActor = (ActorController)actors[target];
            OnMoveComplete();
            return;
        }

        if (currentActor.FactionType == IActorController.EFactionType.EBlue)
        {
            // A melee hero dashes to x = 2, one unit left of the monster, in 0.2 s.
            var tweenr = currentActor.transform.DOLocalMoveX(monsterPos.x - 1f, 0.2f);
            tweenr.onComplete = OnMoveComplete;
        }
        else
        {
            // The monster picks a hero index from 0 to PetAttackMaxNum - 1 and stops one unit to
            // its right. Against slot 1 (x = -2.25), it stops at x = -1.25.
            int target = Random.Range(0, PetAttackMaxNum);
            targetActor = (ActorController)actors[target];
            var tweenr = currentActor.transform.DOLocalMoveX(targetActor.transform.localPosition.x + 1f, 0.2f);
            tweenr.onComplete = OnMoveComplete;
        }
    }

    void OnMoveComplete()
    {
        fsm.ChangeState(States.Attack);
    }

    void Attack_Enter()
    {
        if (currentActor.FactionType == IActorController.EFactionType.EBlue)
        {
            // Moves the hero turn pointer forward. NextAttack_Enter reads it to pick the next
            // hero.
            ++PetAttackNum;
            Singleton<ActionManager>.Instance.PlayCastUIAction(currentActor, currentActor.Skills[0], monsterActor, monsterActor.transform.localPosition);
        }
        else
        {
            if (targetActor == null)
            {
                Debug.LogError("targetActor is null");
                return;
            }

            Singleton<ActionManager>.Instance.PlayCastUIAction(currentActor, currentActor.Skills[0], targetActor, targetActor.transform.localPosition);
        }

        ++AttackNum;
    }

    void Attack_Update()
    {
        // isUIAttackFinish is a shared flag on ActorMgr. It is cleared once consumed, so the next
        // attack waits for it to be set again.
        if (Globals.Instance.ActorMgr.isUIAttackFinish)
        {
            fsm.ChangeState(States.MoveBack);
            Globals.Instance.ActorMgr.isUIAttackFinish = false;
        }
    }

    void MoveBack_Enter()
    {
        // A ranged attacker never moved, so the return trip is skipped.
        if (currentActor.Skills[0].Info.attack_range > 4)
        {
            OnMoveBackComplete();
            return;
        }

        if (currentActor.FactionType == IActorController.EFactionType.EBlue)
        {
            // The hero's GameObject name must parse as an integer, which is used as its heroPos
            // index to return it to its own slot.
            var tweenr = currentActor.transform.DOLocalMoveX(heroPos[int.Parse(currentActor.name)].x, 0.2f);
            tweenr.onComplete = OnMoveBackComplete;
        }
        else
        {
            var tweenr = currentActor.transform.DOLocalMoveX(monsterPos.x, 0.2f);
            tweenr.onComplete = OnMoveBackComplete;
        }
    }

    void OnMoveBackComplete()
    {
        currentActor.AnimationCtrler.Play("idle", true);
        // A round ends only after a hero's turn. AttackNum counts hero and monster attacks
        // together against a limit drawn from ixnotia.
        if (AttackNum >= AttackMaxNum && currentActor.FactionType == IActorController.EFactionType.EBlue)
        {
            fsm.ChangeState(States.BossFadeOut);
            return;
        }
        fsm.ChangeState(States.NextAttack);
    }

    void NextAttack_Enter()
    {
        // Heroes go in slot order. After the last one, the monster takes a turn and the pointer
        // wraps to 0. With three heroes: PetAttackNum 3 is not less than 3, so it resets to 0 and
        // the monster attacks.
        if (PetAttackNum < PetAttackMaxNum)
        {
            currentActor = (ActorController)actors[PetAttackNum];
        }
        else
        {
            PetAttackNum = 0;
            currentActor = monsterActor;
        }
        fsm.ChangeState(States.Move);
    }

    void BossFadeOut_Enter()
    {
        // One property block is created and reused. BossFadeIn_Update relies on it existing, and
        // this state always runs before BossFadeIn.
        if (mpb == null)
        {
            mpb = new MaterialPropertyBlock();
        }
        render = monsterActor.transform.GetChild(0).GetComponent<MeshRenderer>();
        render.GetPropertyBlock(mpb);

        // Fades over 1 s from this moment, measured by Time.time in BossFadeOut_Update.
        colorTimestamp = Time.time;
        lerpColorDuration = 1.0f;

        ///初始化数据
        for (int i = 0; i < render.materials.Length; i++)
        {
            Material mat = render.materials[i];
            if (mat.HasProperty("_Color"))
            {
                RendererComponentInitColor.Add(mat.color);
            }
            else
            {
                RendererComponentInitColor.Add(Color.white);
            }
        }
    }

    void BossFadeOut_Update()
    {
        // Progress in the fade. For example, 0.25 s after entry gives colorNormValue 0.25, so
        // alpha drops to 75% of the starting alpha.
        float lerpAmt = Time.time - colorTimestamp;
        float colorNormValue = 0.0f;
        colorNormValue = lerpAmt / lerpColorDuration;

        ///渐变结束
        if (lerpAmt > lerpColorDuration)
        {
            // Once the fade is done, the monster is parked, its material colors are restored, and
            // it is destroyed. Only then does BossFadeIn create the next one.
            monsterActor.transform.localPosition = bossBornPos;
            RollbackDefaultMaterial();

            actors.Remove(monsterActor);
            Destroy(monsterActor.gameObject);
            fsm.ChangeState(States.BossFadeIn);
            return;
        }

        if (transparentShader == null)
        {
            transparentShader = Shader.Find("Spine/Skeleton Tint");
        }

        ///计算并应用颜色值
        for (int i = 0; i < render.materials.Length; i++)
        {
            Material mat = render.materials[i];
            if (mat == null)
            {
                continue;
            }

            // Every material is moved to the tint shader so it can take an alpha, except particle
            // shaders, which keep their own.
            if (mat.shader != transparentShader && !mat.shader.name.Contains("Particles"))
            {
                mat.shader = transparentShader;
            }

            if (mat.shader == transparentShader)
            {
                // Alpha comes from the recorded starting color, not the current one, so repeated
                // frames do not compound the fade.
                float Alpha = Mathf.Lerp(RendererComponentInitColor[i].a, 0f, colorNormValue);
                Color color = new Color(mat.color.r, mat.color.g, mat.color.b, Alpha);

                int colorID = Shader.PropertyToID("_Color");
                mpb.SetColor(colorID, color);
                render.SetPropertyBlock(mpb);
            }
        }
    }

    void RollbackDefaultMaterial()
    {
        for (int i = 0; i < render.materials.Length; i++)
        {
            Material mat = render.materials[i];
            if (mat == null)
            {
                continue;
            }
            mat.SetColor("_Color", RendererComponentInitColor[i]);
        }
    }

    MeshRenderer render;
    MaterialPropertyBlock mpb;
    private float colorTimestamp = 0;
    private float lerpColorDuration = 0;
    List<Color> RendererComponentInitColor = new List<Color>();
    Color fade = new Color(1f, 1f, 1f, 0f);
    void BossFadeIn_Enter()
    {
        // The new monster spawns at bossBornPos. It moves to monsterPos only on the first fade-in
        // frame, once it has been made invisible.
        int monserSlot = Random.Range(0, monsterList.Count);
        monsterActor = CreateMonster(monserSlot);
        monsterActor.transform.parent = GameroGo.transform;

        render = monsterActor.transform.GetChild(0).GetComponent<MeshRenderer>();
        // The fade clock starts 2 s later. BossFadeIn_Update first waits out fadetimer (1.5 s).
        // Between 1.5 s and 2 s, lerpAmt is negative, and Mathf.Lerp clamps it, so alpha stays 0.
        // The fade runs from 2 s to 3 s after entry.
        colorTimestamp = Time.time + 2f;
        lerpColorDuration = 1f;

        // Cleared here because a new monster brings new materials and the index-matched colors
        // must be rebuilt.
        RendererComponentInitColor.Clear();
        for (int i = 0; i < render.materials.Length; i++)
        {
            Material mat = render.materials[i];
            if (mat.HasProperty("_Color"))
            {
                RendererComponentInitColor.Add(mat.color);
            }
            else
            {
                RendererComponentInitColor.Add(Color.white);
            }
        }

        // The renderer is forced on so the fade is visible.
        if (!render.enabled)
        {
            render.enabled = true;
        }

        // Makes the next fade-in move the monster onto the stage once more.
        isFadeInInit = false;
    }
    bool isFadeInInit = false;
    void BossFadeIn_Update()
    {
        if (fadetimer >= 0f)
        {
            fadetimer -= Time.deltaTime;
        }
        else
        {
            float lerpAmt = Time.time - colorTimestamp;
            float colorNormValue = 0.0f;
            colorNormValue = lerpAmt / lerpColorDuration;

            ///渐变结束
            if (lerpAmt > lerpColorDuration)
            {
                RollbackDefaultMaterial();
                // The new monster starts a fresh round. None_Update sets both limits again after
                // its pause.
                PetAttackNum = 0;
                AttackNum = 0;
                AttackMaxNum = 0;
                PetAttackMaxNum = 0;
                fsm.ChangeState(States.None);
                return;
            }

            if (transparentShader == null)
            {
                transparentShader = Shader.Find("Spine/Skeleton Tint");
            }

            ///计算并应用颜色值
            for (int i = 0; i < render.materials.Length; i++)
            {
                Material mat = render.materials[i];
                if (mat == null)
                {
                    continue;
                }

                if (mat.shader == transparentShader)
                {

                    // On the first fade frame, the material is set fully transparent before the
                    // monster is moved onto the stage, so it never shows at full opacity.
                    if (!isFadeInInit)
                    {
                        isFadeInInit = true;
                        mat.color = fade;
                        monsterActor.transform.localPosition = monsterPos;
                    }

                    // Alpha rises from 0 to the recorded alpha. For example, 2.5 s after entry
                    // gives lerpAmt 0.5, which is half the recorded alpha.
                    float Alpha = Mathf.Lerp(0f, RendererComponentInitColor[i].a, colorNormValue);
                    Color color = new Color(mat.color.r, mat.color.g, mat.color.b, Alpha);

                    int colorID = Shader.PropertyToID("_Color");
                    mpb.SetColor(colorID, color);
                    render.SetPropertyBlock(mpb);
                }
            }
        }
    }

    void BossFadeIn_Exit()
    {
        // Restores the 1.5 s delay for the next fade-in.
        fadetimer = 1.5f;
    }

    void OnBossFadeInComplete()
    {
    }

    #region 工具函数
    void AddMonsterInfo(uint monsterID)
    {
        MONSTER_INFO monster = Singleton<ExcelReadManager>.Instance.GetMonsterInfoByID(monsterID);
        monsterList.Add(monster);
    }

    ActorController CreateMonster(int slot)
    {
        // slot indexes monsterList, so it must be below monsterList.Count.
        MONSTER_INFO monster = monsterList[slot];
        ActorController monsterActor
            = Globals.Instance.ActorMgr.CreateUIMonster(monster.monsterid, 4, bossBornPos, IActorController.EFactionType.ERed, "Skeleton Tint");

        // Every monster gets layer 8, apart from the per-slot hero layers.
        monsterActor.gameObject.layer = 8;
        // Appended last, which keeps the monster at the end of actors.
        actors.Add(monsterActor);

        return monsterActor;
    }

    public void ClearData()
    {
        DOTween.KillAll();
        // The machine is parked in Empty before actors are destroyed, so no state handler touches
        // a destroyed actor.
        fsm.ChangeState(States.Empty);
        actors.Clear();
        monsterList.Clear();
        enableUpdate = false;
        if (monsterActor != null)
        {
            Destroy(monsterActor.gameObject);
            monsterActor = null;
        }
        if (currentActor != null)
        {
            Destroy(currentActor.gameObject);
            currentActor = null;
        }
        if (targetActor != null)
        {
            Destroy(targetActor.gameObject);
            targetActor = null;
        }
        PetAttackNum = 0;
        AttackNum = 0;
        AttackMaxNum = 0;
        PetAttackMaxNum = 0;
        Destroy(GameroGo);
        Globals.Instance.ActorMgr.isUIAttackFinish = false;
        // After the local actors and GameroGo are destroyed, the actor manager is reset as well.
        Globals.Instance.ActorMgr.ClearData();
    }
    #endregion
}
