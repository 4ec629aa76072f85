/// <summary>
/// The novice guide's highlight frame: a widget that UINoviceGuidePanel moves onto the step's
/// target and sizes to the target's width and height.
/// </summary>
public class UIMaskWidget : UIWidget
{
}
