/*
 * Holds one deal order's user ID, order ID, result code and shop item ID, all set in the
 * constructor.
 */
using UnityEngine;

public class UserDealOrder
{
    public UserDealOrder(uint userid, ulong orderid, uint result, uint shopItemId)
    {
        this.Userid = userid;
        this.Orderid = orderid;
        this.Result = result;
        this.Shopitemid = shopItemId;
    }

    public uint Userid;

    public ulong Orderid;

    public uint Result;

    public uint Shopitemid;
}
