/// <summary>
/// Quality (the order column of the item table) of an equipment piece: 1 white, 2 green, 3 blue,
/// 4 purple, the colours that GameUtils.ItemQualityColor gives; GameUITools.GetQualityString
/// names them N, R, SR and SSR.
/// </summary>
public enum EquipQuality
{
    QU_WHITE = 1,
    QU_GREEN = 2,
    QU_BLUE = 3,
    QU_PURPLE = 4,
}
