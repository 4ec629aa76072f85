/// <summary>
/// The message of ChapterUnlockPopup: whether the finished chapter leads into another world, and
/// the first map of the next chapter when it does.
/// </summary>
public class ChapterFinishData
{
    public bool isTurnWorld;
    public uint turnMapId;
}
