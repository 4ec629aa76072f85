/*
 * Shows a floating combat-power change label. InitData computes the difference, signs and colors
 * the text, and adds an alpha fade. It then tweens the position 100 units up or down over 1.5
 * seconds and destroys the object when the move ends.
 */
using DG.Tweening;
using UnityEngine;

public class UIFigShowPopup : MonoBehaviour {

    private int mAgoFig;
    private int mNowFig;
    private int mFigValue;
    private bool mIsAdd = true;

    private Vector3 myVector;
    private UILabel mLabel;

	// Use this for initialization
	void Start () {}

	// Update is called once per frame
	void Update () {
        // The tween only changes myVector, so the position is copied to the transform every frame.
        this.transform.localPosition = myVector;
    }

    /// <param name="AgoFig">之前的战斗力</param>
    /// <param name="NowFig">之后的战斗力</param>
    public void InitData(int AgoFig,int NowFig)
    {
        mAgoFig = AgoFig;
        mNowFig = NowFig;
        mFigValue = mNowFig - mAgoFig;
        // A difference of zero counts as a gain. Example: 1200 to 1150 gives -50 in red, moving
        // down; 1200 to 1200 gives "+0" in green, moving up.
        if (mFigValue < 0) mIsAdd = false;
        else mIsAdd = true;
        SetTweenAlpha();
        
        mLabel = transform.Find("FigLabel").GetComponent<UILabel>();
        int value = 0;
        if (mIsAdd)
        {
            mLabel.text = string.Format("{0}{1}", "战斗力:+", mFigValue);
            mLabel.color = Color.green;
            value = 100;
        }
        else
        {
            mLabel.text = string.Format("{0}{1}", "战斗力:", mFigValue);
            mLabel.color = Color.red;
            value = -100;
        }

        Tweener t = DOTween.To(() => myVector, x => myVector = x, new Vector3(0,value,0), 1.5f);
        t.onComplete = () => { Destroy(gameObject); };
    }



    /// <summary>
    /// 修改透明度渐变
    /// </summary>
    private void SetTweenAlpha()
    {
        // The fade runs 1.6 seconds, while the object is destroyed when the 1.5-second move
        // completes.
        TweenAlpha fadeOut = gameObject.AddComponent<TweenAlpha>();
        fadeOut.from = 1;
        fadeOut.to = 0f;
        fadeOut.style = UITweener.Style.Once;
        fadeOut.duration = 1.6f;
        fadeOut.delay = 0;
        fadeOut.tweenGroup = 0;
        fadeOut.ignoreTimeScale = false;
    }
}
