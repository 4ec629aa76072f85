/*
 * Data for one card description row: the card id and card type, with the row's position index
 * returned as its grid ID.
 */
using UnityEngine;
using PublicMessage;




public class NBCardDesData : BaseData {

    int index;
    public uint cardId;
    public uint cardType;

    public NBCardDesData(int index, uint cardId, uint cardType)
    {
        this.index = index;
        this.cardId = cardId;
        this.cardType = cardType;
    }

    public override ulong GetID()
    {
        return (ulong)index;
    }

}
