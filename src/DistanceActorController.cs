/// <summary>
/// An actor with the value it is sorted by (its x gap to the searcher, or its HP).
/// </summary>
public class DistanceActorController
{
    public float distance;
    public IActorController mActorController;

    public DistanceActorController(float distance, IActorController actor)
    {
        this.distance = distance;
        mActorController = actor;
    }
}
