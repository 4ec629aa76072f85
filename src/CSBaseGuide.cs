/*
 * Base component holding the novice-guide record and a target button behind an overridable
 * property.
 */
using UnityEngine;

public class CSBaseGuide : MonoBehaviour
{
    protected cylemex.NEWPLAYER mNoviceGuide; //记录新手指引数据
    public GameObject TargetBtn;
    public virtual cylemex.NEWPLAYER NoviceGuide
    {
        get { return mNoviceGuide; }
        set { mNoviceGuide = value; }
    }
}
