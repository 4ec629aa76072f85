/// <summary>
/// What a compose result shows (FurnaceShowData's type): 2 is a hero, as the hero chip compose and
/// the hero star-up give it.
/// </summary>
public enum FurnaceType
{
    Restaurant = 2,
}

/// <summary>
/// What a compose result shows (FurnaceShowData's type): 1 is an item, as the equipment compose
/// gives it.
/// </summary>
public enum FURNACETYPE
{
    Synthesis = 1,
}
