/*
 * Drives a combat loading bar from the step numbers that CombatDownLoadManager reports. Each step
 * sets a target percentage, and Update moves the shown value 3 points a frame toward it. Once both
 * values reach 100, the bar fills and the manager's DownLoadOver callback is invoked.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUICombatLoadingPanel : GameUISession
{
    UISlider mSliderBG;
    UILabel mLoadingLB;

    int maxStepCount;
    int curStep;
    float preStepValue;
    float toStepValue;
    BaseScene.SceneType type;

    bool isUpdate;
    protected override void OnPostLoadGUI(object data = null)
    {
        mSliderBG = transform.Find("SliderBg").GetComponent<UISlider>();
        mSliderBG.value = 0.05f;
        mLoadingLB = transform.Find("Label").GetComponent<UILabel>();


        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress += DownLoadProgress;
        isUpdate = false;
        maxStepCount = 3;
        type = (BaseScene.SceneType)data;
    }

    protected override void OnLoadedFinished()
    {
        base.OnLoadedFinished();
    }

    private void DownLoadOver()
    {
        Singleton<CombatDownLoadManager>.Instance.DownLoadOver.Invoke();
    }

    private void DownLoadProgress(int step)
    {
        isUpdate = true;
        curStep = step;
        // Target percentage; for example, step 2 of 3 gives 2 / 3 * 100 ≈ 66.7.
        toStepValue = curStep * 1.0f / maxStepCount * 100;
    }

    private void Update()
    {
        if (!isUpdate) return;
        // Both values must be at 100, since climbing in steps of 3 can overshoot: 99 becomes 102.
        if (preStepValue >= 100 && toStepValue >= 100)
        {
            mSliderBG.value = 1;
            isUpdate = false;
            DownLoadOver();
            return;
        }

        if (preStepValue >= toStepValue)
        {
            // Pulls an overshoot back to the target, so the next step climbs from there.
            preStepValue = toStepValue;
            isUpdate = false;
            return;
        }

        preStepValue += 3f;
        mSliderBG.value = preStepValue * 0.01f;
    }

    protected override void OnPreDestroyGUI()
    {
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress -= DownLoadProgress;
    }
}
