/// <summary>
/// Extra sorting order that AlertManager.DelayAlert adds to a toast above the top window.
/// </summary>
public enum ENUM_AlertLayer_Priority
{
    /// <summary>
    /// In front of the open windows: DelayAlert's default order.
    /// </summary>
    PRIORITY_LAYER_FRONT = 20,
}
