/*
 * Runs a claw-machine cycle as a state machine that FixedUpdate steps. Begin starts AutoMove,
 * which sweeps the fixed stick between autoLeft and autoRight. Catch stops the sweep, and half a
 * second later BeginFall lets the stick bottom drop. When the axle's drop per step falls below
 * 0.01, timed Invoke calls wait three seconds, raise the bottom back to its starting height, slide
 * the rig left to the slider limit, and then return to None, dispatching CheckCatchOver if
 * MainCtroller._instance exists. OnInit, called from Start, must find every named object before
 * any of these steps run.
 */
using UnityEngine;
using DG.Tweening;

public class ClawControl : MonoBehaviour 
{
    private GameObject fixationStick;
    private GameObject stickBottom;
    private GameObject stick2Obj;
    private GameObject stick1Obj;
    private GameObject stickTop;
    private Animator stickAni;
    private GameObject axleObj;
    private GameObject leftPaw;
    private GameObject rightPaw;
    private Rigidbody2D stickBottomRigid;
    private Rigidbody2D fixationStickRigid;
    private HingeJoint2D axleJoint;
    /// <summary>
    /// FixedUpdate dispatches on this value; Begin, Catch and the Invoke callbacks below advance
    /// it.
    /// </summary>
    public ClawState curState;
    /// <summary>
    /// Axle height when the first fall began, used both as the fall reference and as the target
    /// height for the climb back.
    /// </summary>
    private float fallPosY;
    private Vector3 axleUpBackPos;
    /// <summary>
    /// Axle position at the previous StableFall step, used to measure how far the axle has dropped
    /// since then.
    /// </summary>
    private Vector3 lastAxlePos;
    private Vector3 curScale;
    private Vector3 flexPos;
    private PawControl leftPawCtrol;
    private PawControl rightPawCtrol;


    // 自动移动最左边缘
    private float autoLeft = 3.5f;
    // 自动移动最右边缘
    private float autoRight = 11.5f;
    // 移动速度
    private float moveSpeed = 30.0f;
    // 回退速度
    private float upSpeed = 4.0f;

    /// <summary>
    /// False while heading right toward autoRight, true while heading left.
    /// </summary>
    private bool moveDirection = false;


    /// <summary>
    /// ClosedClaw and DropDoll do nothing in FixedUpdate; only Invoke callbacks move the machine on
    /// from them.
    /// </summary>
    public enum ClawState
    {
        None,
        HandMove,
        AutoMove,
        BeginFall,  // 开始下落
        StableFall, // 检测下落是否稳定
        ClosedClaw, // 闭合爪子
        UpBack, // 回退开始
        BackZero, // 开始往下柜子移动
        DropDoll,
    }

    /// <summary>
    /// Every named object must exist in the scene, or later steps dereference null; each paw gets a
    /// new PawControl added here.
    /// </summary>
    public void OnInit()
    {
        fixationStick = GameObject.Find("FixationStick");
        rightPaw = GameObject.Find("RightPaw");
        leftPaw = GameObject.Find("LeftPaw");
        axleObj = GameObject.Find("Axle");
        stickBottom = GameObject.Find("StickBottom");
        stick1Obj = GameObject.Find("Stick_1");
        stickTop = GameObject.Find("StickTop");
        stick2Obj = GameObject.Find("Stick_2");

        axleJoint = axleObj.GetComponent<HingeJoint2D>();
        fixationStickRigid = fixationStick.GetComponent<Rigidbody2D>();
        stickBottomRigid = stickBottom.GetComponent<Rigidbody2D>();
        leftPawCtrol = leftPaw.AddComponent<PawControl>();
        leftPawCtrol.pawType = PawControl.PawType.Left;
        rightPawCtrol = rightPaw.AddComponent<PawControl>();
        rightPawCtrol.pawType = PawControl.PawType.Right;
    }

    void FixedUpdate()
    {
        switch(curState)
        {
            case ClawState.None:
                break;
            case ClawState.HandMove:
                ClawMove();
                break;
            case ClawState.AutoMove:
                // The complement sets every constraint flag except FreezePositionX, so the bottom
                // can only slide horizontally; BeginFall swaps this for vertical-only movement.
                stickBottomRigid.constraints = ~RigidbodyConstraints2D.FreezePositionX;
                AutoMove();
                break;
            case ClawState.BeginFall:
                stickBottomRigid.constraints = ~RigidbodyConstraints2D.FreezePositionY;
                BeginFallUpdate();
                break;
            case ClawState.StableFall:
                StableFallUpdate();
                break;
            case ClawState.ClosedClaw:
                break;
            case ClawState.UpBack:
                UpBackUpdate();
                break;
            case ClawState.BackZero:
                stickBottomRigid.constraints = ~RigidbodyConstraints2D.FreezePositionX;
                BackZeroUpdate();
                break;
        }
    }

    public void Begin()
    {
        if(curState == ClawState.None)
        {
            curState = ClawState.AutoMove;
        }
    }

    public void Catch()
    {
        // Acts only during AutoMove, so repeated presses are ignored; FixedUpdate idles in None
        // through the 0.5 s delay.
        if (curState == ClawState.AutoMove)
        {
            curState = ClawState.None;
            Invoke("BeginFall", 0.5f);
        }
    }
    
    // 固定爪子水平移动，按频率左右移动
    public void AutoMove()
    {
        // Past an edge, one step is spent only flipping direction; e.g. at x = 11.6 while moving
        // right, the next step starts heading left.
        if (moveDirection == false)
        {
            if (fixationStick.transform.localPosition.x < autoRight)
            {
                ClawMoveToRight(moveSpeed);
            }
            else
            {
                moveDirection = true;
            }
        }
        else
        {
            if (fixationStick.transform.localPosition.x > autoLeft)
            {
                ClawMoveToLeft(moveSpeed);
            }
            else
            {
                moveDirection = false;
            }
        }
    }

    void Start()
    {
        OnInit();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            Begin();
        }

        if (Input.GetKeyDown(KeyCode.RightShift))
        {
            Catch();
        }

        if (Input.GetKeyDown(KeyCode.A) && stickAni != null)
        {
            stickAni.SetFloat("IsPlay", -1);
        }
    }

    private void ClawMove()
    {
        // With both arrows held, the right call runs last and its velocity wins.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            ClawMoveToLeft(moveSpeed);
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            ClawMoveToRight(moveSpeed);
        }
    }

    private void ClawMoveToLeft(float speed)
    {
        // Replaces the velocity outright instead of accelerating the body.
        fixationStickRigid.velocity = Vector2.left * speed;
    }

    private void ClawMoveToRight(float speed)
    {
        fixationStickRigid.velocity = Vector2.right * speed;
    }

    
    private void BeginFall()
    {
        curState = ClawState.BeginFall;
        // Recorded only while the value is still 0, so later rounds reuse the first round's
        // starting height.
        if (fallPosY == 0)
        {
            fallPosY = axleObj.transform.position.y;
        }
        lastAxlePos = axleObj.transform.position;
        // Moves StickTop out from under the bottom so it stays behind while the bottom drops.
        stickTop.transform.parent = stickBottom.transform.parent;
    }

    private void BeginFallUpdate()
    {
        // Waits until the axle has fallen at least 0.01, so the stillness test in StableFall does
        // not fire before the motion starts.
        if (fallPosY - axleObj.transform.position.y >= 0.01)
        {
            curState = ClawState.StableFall;        
        }
    }

    private void StableFallUpdate()
    {
        
        // Drop since the previous step: 5.00 to 4.80 gives 0.2 and falling continues, while 4.80
        // to 4.795 gives 0.005 and the claw closes. Exactly 0 does not count as stopped, but any
        // rise, which gives a negative value, does.
        var increment = lastAxlePos.y - axleObj.transform.position.y;
        if (increment != 0 && increment < 0.01)
        {
            curState = ClawState.ClosedClaw;
            Invoke("PawCloseBegin", 1.0f);
        }
        else
        {
            lastAxlePos = axleObj.transform.position;

            // Once the axle is 1 unit below the start, Stick_1 is detached and placed 0.77 above
            // the bottom on every step to bridge the gap; Stick_2 follows at 2 units, placed 1.9
            // above.
            if(lastAxlePos.y - fallPosY <= -1)
            {
                stick1Obj.transform.parent = stickBottom.transform.parent;
                stick1Obj.transform.position = new Vector3(stickBottom.transform.position.x, stickBottom.transform.position.y + 0.77f, stickBottom.transform.position.z);
            }

            if(lastAxlePos.y - fallPosY <= -2)
            {
                stick2Obj.transform.parent = stickBottom.transform.parent;
                stick2Obj.transform.position = new Vector3(stickBottom.transform.position.x, stickBottom.transform.position.y + 1.9f, stickBottom.transform.position.z);
            }
        }
    }

    private void PawCloseBegin()
    {
        // Waits another 2 s, so the climb starts 3 s after the fall ends.
        Invoke("UpBackBegin", 2.0f);
    }


    private void UpBackBegin()
    {
        curState = ClawState.UpBack;
    }
    
    private void UpBackUpdate()
    {
        // The climb stops once the axle is within 0.05 of the starting height.
        if (axleObj.transform.position.y >= fallPosY - 0.05f)
        {
            ReSetStick();
            curState = ClawState.BackZero;
        }
        else
        {
            PawBack(upSpeed);
            // When the rising bottom passes a detached segment, that segment rejoins the bottom at
            // local zero.
            if (stickBottom.transform.position.y >= stick1Obj.transform.position.y)
            {
                stick1Obj.transform.parent = stickBottom.transform;
                stick1Obj.transform.localPosition = Vector3.zero;
            }

            if (stickBottom.transform.position.y >= stick2Obj.transform.position.y)
            {
                stick2Obj.transform.parent = stickBottom.transform;
                stick2Obj.transform.localPosition = Vector3.zero;
            }
            
        }
    }

    private void ReSetStick()
    {
        // Snaps all three segments back onto the bottom so the next fall starts from the stacked
        // layout.
        stickTop.transform.parent = stickBottom.transform;
        stickTop.transform.localPosition = Vector3.zero;
        stick1Obj.transform.parent = stickBottom.transform;
        stick1Obj.transform.localPosition = Vector3.zero;
        stick2Obj.transform.parent = stickBottom.transform;
        stick2Obj.transform.localPosition = Vector3.zero;
    }

    private void BackZeroUpdate()
    {
        fixationStickRigid.velocity = Vector2.left * moveSpeed;
        // Keeps pushing left every physics step until the SliderJoint2D reports its upper limit,
        // then waits 2 s in DropDoll.
        if(fixationStick.GetComponent<SliderJoint2D>().limitState == JointLimitState2D.UpperLimit)
        {
            curState = ClawState.DropDoll;
            Invoke("StateNone", 2.0f);
        }
    }

    void StateNone()
    {
        curState = ClawState.None;

        // Without MainCtroller._instance the cycle simply ends in None.
        if (MainCtroller._instance != null)
        {
            Invoke("CheckClawOver", 1.0f);
        }
    }

    void CheckClawOver()
    {
        Singleton<EventManager>.Instance.DispachEvent(EventId.CheckCatchOver);
    }

    private void PawBack(float speed)
    {
        // Only the bottom gets this velocity; UpBackUpdate watches the axle's height to decide
        // when to stop.
        stickBottomRigid.velocity = Vector2.up * speed;
    }
}
