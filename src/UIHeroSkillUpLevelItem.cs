using UnityEngine;

/// <summary>
/// The rising "success" tip (prefab Prefabs/FightingUpTips) spawned over a button after a hero's
/// level, break-through or skill went up: it floats up while it fades, then removes itself.
/// </summary>
public class UIHeroSkillUpLevelItem : MonoBehaviour
{
    private const float ShowTime = 1f;

    /// <summary>
    /// isLevel: a level or skill level went up; otherwise the hero broke through.
    /// </summary>
    public void InitInfo(bool isLevel)
    {
        UILabel label = GameUtils.FindDeepChild<UILabel>(gameObject, "Label", true);
        if (label != null)
        {
            label.text = isLevel ? "升级成功" : "突破成功";
        }
        TweenPosition.Begin(gameObject, ShowTime, transform.localPosition + new Vector3(0f, 80f, 0f));
        TweenAlpha.Begin(gameObject, ShowTime, 0f);
        Destroy(gameObject, ShowTime);
    }
}
