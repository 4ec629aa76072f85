using UnityEngine;

/// <summary>
/// The base of a unit's AI: its target, whether it is frozen, whether it has reached its foe, and
/// its moves. A move sits in one of the EMoveSlot slots; the highest filled slot (curSlot) drives
/// the unit, and Expired empties it. Chasing a foe fills the active slot with targetMove, which
/// walks the unit along x until the foe is within its plain attack's reach.
/// </summary>
public class IAIController : MonoBehaviour
{
    /// <summary>
    /// One move: walking up to target.
    /// </summary>
    public class MoveState
    {
        public IActorController target;
    }

    /// <summary>
    /// Walking speed, in units a second.
    /// </summary>
    protected const float MoveSpeed = 4f;

    protected IActorController actorCtrler1;
    protected IActorController target;

    /// <summary>
    /// Frozen: the unit neither moves nor acts.
    /// </summary>
    public bool Locked;
    /// <summary>
    /// The unit has come within reach of its foe once.
    /// </summary>
    public bool isArrivePos;
    /// <summary>
    /// The fight has started: cooldowns run and plain attacks are allowed.
    /// </summary>
    public bool isStartSkillCoolDown;

    protected int curSlot;
    protected MoveState[] moveStates = new MoveState[(int)EMoveSlot.EMS_Max];
    protected MoveState targetMove = new MoveState();

    private bool moving;

    public IActorController Target
    {
        get { return target; }
    }

    /// <summary>
    /// The reach of the unit's plain attack.
    /// </summary>
    public float AttackDistance
    {
        get
        {
            ActorController actor = actorCtrler1 as ActorController;
            if (actor == null || actor.Skills == null || actor.Skills.Length == 0 || actor.Skills[0] == null)
            {
                return 1.5f;
            }
            return actor.Skills[0].AttackDistance + actor.AttackDistanceOffsetX;
        }
    }

    public virtual void Init(IActorController actorController, bool IgnoreMove = false)
    {
        actorCtrler1 = actorController;
    }

    public virtual void SetTarget(IActorController actor)
    {
        target = actor;
    }

    /// <summary>
    /// Starts walking up to enemy.
    /// </summary>
    protected void Chase(IActorController enemy)
    {
        targetMove.target = enemy;
        moveStates[(int)EMoveSlot.EMS_Active] = targetMove;
        RefreshSlot();
    }

    /// <summary>
    /// Turns the unit to its target, ready to strike.
    /// </summary>
    protected void StartAttack()
    {
        if (target == null || actorCtrler1 == null)
        {
            return;
        }
        bool left = target.transform.position.x < actorCtrler1.transform.position.x;
        actorCtrler1.transform.localRotation = left ? Quaternion.Euler(0f, 180f, 0f) : Quaternion.identity;
    }

    /// <summary>
    /// Ends the current slot's move; the next lower filled slot takes over.
    /// </summary>
    protected void Expired()
    {
        if (curSlot > 0 && curSlot < moveStates.Length)
        {
            moveStates[curSlot] = null;
        }
        RefreshSlot();
        StopMoving();
    }

    /// <summary>
    /// Walks the unit for this frame toward the target of the current move, stopping once it is a
    /// little inside reach. A unit casting, paused or under control stays.
    /// </summary>
    protected void UpdateMoveState(float elapse)
    {
        if (curSlot <= 0 || moveStates[curSlot] == null || actorCtrler1 == null)
        {
            return;
        }
        MoveState state = moveStates[curSlot];
        IActorController goal = state.target;
        if (goal == null || goal.IsDead)
        {
            if (state == targetMove)
            {
                targetMove.target = null;
                Expired();
            }
            return;
        }
        if (actorCtrler1.isPlayingSkill || actorCtrler1.isPaused || actorCtrler1.IsControlled || actorCtrler1.IsDead)
        {
            StopMoving();
            return;
        }

        Vector3 pos = actorCtrler1.transform.localPosition;
        float gap = goal.transform.localPosition.x - pos.x;
        float stop = AttackDistance * 0.9f;
        if (Mathf.Abs(gap) <= stop)
        {
            StopMoving();
            return;
        }
        float step = Mathf.Min(MoveSpeed * elapse, Mathf.Abs(gap) - stop);
        pos.x += gap > 0f ? step : -step;
        actorCtrler1.transform.localPosition = pos;
        if (!moving)
        {
            moving = true;
            actorCtrler1.AnimationCtrler.Play("move", true);
        }
    }

    private void StopMoving()
    {
        if (moving)
        {
            moving = false;
            if (actorCtrler1 != null && !actorCtrler1.IsDead && !actorCtrler1.isPlayingSkill)
            {
                actorCtrler1.AnimationCtrler.Play("idle", true);
            }
        }
    }

    private void RefreshSlot()
    {
        curSlot = 0;
        for (int i = moveStates.Length - 1; i > 0; i--)
        {
            if (moveStates[i] != null)
            {
                curSlot = i;
                break;
            }
        }
    }
}
