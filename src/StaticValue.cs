/// <summary>
/// Values shared by the team screens.
/// </summary>
public static class StaticValue
{
    public static class UITeamMode
    {
        /// <summary>
        /// State of a member of a rogue-like room, as CMD_PVP_S_UserState.u_state sends it.
        /// </summary>
        public enum RogueLikeUserState
        {
            Default = 0,    //刚进入房间
            SelectHero = 1, //已选英雄
            Ready = 2,      //已准备
            NotReady = 3,   //取消准备
            Invalid = 4,    //不在房间
        }
    }
}
