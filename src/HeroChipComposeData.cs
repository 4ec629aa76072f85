/*
 * Holds one hero's chip-compose cell state: the selection flag and the owned and needed chip
 * counts, with the hero id as its grid ID.
 */
using PublicMessage;
using cylemex;

public class HeroChipComposeData : BaseData 
{
    uint heroId;
    public bool isSelect;
    public uint chipCount;
    public uint needCount;

    public HeroChipComposeData(uint heroId)
    {
        this.heroId = heroId;
    }
    


    public override ulong GetID()
    {
        return heroId;
    }
}
