/*
 * Drives one paw of the 2D claw by adding torque to its Rigidbody2D on each physics step, opening
 * or closing according to the state of the parent ClawControl. Left and right paws get opposite
 * signs, so they swing in mirrored directions.
 */
using UnityEngine;

public class PawControl : MonoBehaviour
{
    public enum PawType
    {
        None,
        Left,
        Right,
    }
    public PawType pawType = PawType.None;//爪子类型
    ClawControl clawControl;

    public float OpenSpeed = 10f;//爪子打开速度
    public float CloseSpeed = 8f;//爪子抓娃娃速度
    public float BackSpeed = 10f;//爪子转动速度

    void Start()
    {
        // Found in Start; FixedUpdate dereferences it, so a ClawControl must exist on this object
        // or a parent.
        clawControl = gameObject.GetComponentInParent<ClawControl>();
    }

    void FixedUpdate()
    {
        switch (clawControl.curState)
        {
            case ClawControl.ClawState.BeginFall:
                PawOpen(OpenSpeed);
                break;
            case ClawControl.ClawState.StableFall:
                PawOpen(OpenSpeed);
                break;
            case ClawControl.ClawState.ClosedClaw:
                PawClose(CloseSpeed);
                break;
            case ClawControl.ClawState.UpBack:
                PawClose(BackSpeed);
                break;
            case ClawControl.ClawState.BackZero:
                PawClose(BackSpeed);
                break;
            case ClawControl.ClawState.DropDoll:
                PawOpen(OpenSpeed);
                break;
            default: 
                break;
        }
    }

    /// <summary>
    /// The sign is mirrored per side: with OpenSpeed 10, opening adds −10 on the left paw and +10
    /// on the right. Closing flips this, so with CloseSpeed 8 the left gets +8 and the right −8. A
    /// None paw gets the positive value for both.
    /// </summary>
    void PawOpen(float speed)
    {
        if (pawType == PawType.Left)
        {
            speed = -speed;
        }
        gameObject.GetComponent<Rigidbody2D>().AddTorque(speed);
    }
    void PawClose(float speed)
    {
        if (pawType == PawType.Right)
        {
            speed = -speed;
        }
        gameObject.GetComponent<Rigidbody2D>().AddTorque(speed);
    }
}
