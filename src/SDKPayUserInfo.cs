/// <summary>
/// Plain holder of a player's diamond count, VIP and player level, guild, name, id and server name,
/// all kept as strings and set once in the constructor in that order.
/// </summary>
public class SDKPayUserInfo
{
    public string UserDiamond;
    public string UserVipLevel;
    public string UserLevel;
    public string UserGuild;
    public string UserName;
    public string UserID;
    public string UserServerName;

    public SDKPayUserInfo(string diamond, string vipLevel, string userLevel, string userGuild, string userName, string userID, string userServerName)
    {
        UserDiamond = diamond;
        UserVipLevel = vipLevel;
        UserLevel = userLevel;
        UserGuild = userGuild;
        UserName = userName;
        UserID = userID;
        UserServerName = userServerName;
    }
}
