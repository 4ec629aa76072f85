/// <summary>
/// Sorting orders of the UI layers, for the calls that take a sorting order as an int
/// (AlertManager.DelayAlert(text, time, UILayerType.Alert)).
/// </summary>
public static class UILayerType
{
    /// <summary>
    /// Alerts: the order AlertManager adds to its panel, the same 20 its callers pass by default.
    /// </summary>
    public const int Alert = 20;
}
