/// <summary>
/// The marks that show a buff coming on or off a unit (attack, defense, crit, dodge up or down).
/// The HUD is art: a request is kept as the last shown over its unit, and nothing is drawn.
/// </summary>
public class HUDBuffManager
{
    private IActorController lastActor;
    private EShowBuffType lastType;
    private int lastValue;

    /// <summary>
    /// Shows the buff kind type over actor; a value below 0 shows it going down.
    /// </summary>
    public void RequestShow(IActorController actor, EShowBuffType type, int value)
    {
        if (actor == null)
        {
            return;
        }
        lastActor = actor;
        lastType = type;
        lastValue = value;
    }
}
