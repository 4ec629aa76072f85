using UnityEngine;

/// <summary>
/// A unit's card on the combat screen. The combat screen makes it, sets actor and hpBar and
/// gives it to the unit (IActorController.mCombatSkillItem); the unit calls CutHP when its HP
/// changes.
/// </summary>
public class CombatSkillItem : MonoBehaviour
{
    public IActorController actor;
    public UISlider hpBar;

    /// <summary>
    /// Sets the HP bar to the unit's HP.
    /// </summary>
    public void CutHP()
    {
        if (actor == null || hpBar == null)
        {
            return;
        }
        hpBar.value = actor.CurHPPercent / 100f;
    }
}
