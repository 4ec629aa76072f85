/// <summary>
/// Stat bonuses granted by bonds, one field for each stat.
/// </summary>
public class HeroFetterAddAttributeItem
{
    public double Hp;           // 生命
    public double Attack;       // 物理攻击
    public double Mattck;       // 法术攻击
    public double Def;          // 物理防御
    public double Mdef;         // 法术防御
    public double Hit;          // 命中
    public double Shanbi;       // 闪避
    public double BaoJiLv;      // 暴击率
    public double BaoJi;        // 暴击
    public double MianBao;      // 免爆
    public double ZhenShi;      // 真实伤害
    public double Energy;       // 能量
    public double XiXue;        // 吸血
}
