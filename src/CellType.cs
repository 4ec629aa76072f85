namespace CMD_PVPServer
{
    /// <summary>
    /// Type of a rogue-like map cell, as msgRowInfo.u_cell sends it (0 to 6). The cells without a
    /// name here are 1 a plain walkable cell, 3 a chest and 4 a buff.
    /// </summary>
    public enum CellType
    {
        Zero_Invalid = 0,       //空白格子
        CellType_Monster = 2,   //怪物
        CellType_Smog = 5,      //黑雾
        CellType_Boss = 6,      //Boss
    }
}
