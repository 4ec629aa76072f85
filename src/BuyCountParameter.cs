/// <summary>
/// The message of GUIBuyWaterPopUp: the diamonds one unit costs and the map whose attempts are
/// bought; map 0 buys water drops of the skin tower instead.
/// </summary>
public class BuyCountParameter
{
    public int price;
    public uint mapId;

    public BuyCountParameter(int price, uint mapId)
    {
        this.price = price;
        this.mapId = mapId;
    }
}
