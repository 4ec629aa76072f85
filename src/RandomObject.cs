/// <summary>
/// An entry of a weighted random draw (GameUtils.GetRandomList): the higher its Weight, the
/// likelier it is drawn.
/// </summary>
public class RandomObject
{
    public int Weight { get; set; }
}
