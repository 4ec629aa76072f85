using UnityEngine;

/// <summary>
/// The numbers and words that float up over the units in a fight (damage, heals, "miss"). The
/// HUD is art: a request is kept as the last shown over its unit, and nothing is drawn.
/// </summary>
public class HUDTextManager
{
    private IActorController lastActor;
    private EShowType lastType;
    private int lastValue;
    private string lastText;

    /// <summary>
    /// Shows value (or text, for EST_Text) over actor; fontType picks the text's look.
    /// </summary>
    public void RequestShow(IActorController actor, EShowType type, int value, string text = "", int fontType = 0)
    {
        if (actor == null)
        {
            return;
        }
        lastActor = actor;
        lastType = type;
        lastValue = value;
        lastText = type == EShowType.EST_Text ? text : value.ToString();
    }
}
