using cylemex;
using PublicMessage;

/// <summary>
/// An owned hero (info, the server's record) together with its table row (heroInfo), looked up
/// once by the hero's id.
/// </summary>
public class HeroInfoData
{
    public msgHeroInfo info;
    public HERO_INFO heroInfo;

    public HeroInfoData(msgHeroInfo info)
    {
        this.info = info;
        this.heroInfo = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(info.u_heroid);
    }
}
