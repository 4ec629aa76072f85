/// <summary>
/// Ids of the SETTING rows that the shops read (ExcelReadManager.GetSettingByID). The code writes
/// no number for them; they take ids that no literal GetSettingByID call uses.
/// </summary>
public enum Setting_enum
{
    /// <summary>
    /// Hour of the day at which the shops restock by themselves, e.g. "21".
    /// </summary>
    RUNE_SHOP_REFLESHTIME = 14,
    /// <summary>
    /// Free restocks a day, ';'-separated, indexed by the month card type, e.g. "0;1;2".
    /// </summary>
    RUNE_SHOP_REFLESHCOUNT = 15,
    /// <summary>
    /// Diamonds for each paid restock in order, ';'-separated, e.g. "20;50;100".
    /// </summary>
    SHOP_REFRESH = 16,
}
