/// <summary>
/// The codes of SKILL_INFO's targeting columns: target (who a skill is for), range (which of the
/// candidates in reach, ordered by distance, is picked) and select (the rule when range is 4).
/// </summary>
public class TacticalVar
{
    /// <summary>
    /// SKILL_INFO.select.
    /// </summary>
    public enum ERuleType
    {
        RT_RangeMin = 1,    //距离最近
        RT_RangeMax = 2,    //距离最远
        RT_MinHP = 3,       //血量最少
        MAX_HP = 4,         //血量最多
    }

    /// <summary>
    /// SKILL_INFO.range; 4 is the whole side, handled apart by the callers.
    /// </summary>
    public enum ERangeType
    {
        ART_RangeMin = 1,       //最近
        ART_RangeMiddle = 2,    //中间
        ART_RangeMax = 3,       //最远
    }

    /// <summary>
    /// SKILL_INFO.target.
    /// </summary>
    public enum ETargetType
    {
        TARGET_Friend = 1,  //友方
        TARGET_Enemy = 2,   //敌方
        TARGET_Dead = 3,    //死亡单位
        TARGET_Self = 4,    //自己
    }
}
