using PublicMessage;
using cylemex;

public class HeroFetterItem
{
    /// <summary>
    /// Stored as an int, not a bool, with 1 meaning active.
    /// </summary>
    public int IsActivate;                  //是否激活 0 不激活  1激活
    public msgHeroInfo MsgHeroInfo;         //英雄信息
    public HERO_INFO HeroInfo;       //通过ID获取配置表数据
}
