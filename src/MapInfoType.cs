/// <summary>
/// What a marker of the level map stands for, as MAP_INFO.type_str holds it: a level to fight, a
/// star chest, or the way back to the previous chapter.
/// </summary>
public enum MapInfoType
{
    Level = 1,      //关卡
    Chest = 2,      //宝箱
    Back = 3,       //返回
}
