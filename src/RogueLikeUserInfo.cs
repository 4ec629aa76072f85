/*
 * Pairs one room member's brief user info with their hero's brief info.
 */
using UnityEngine;
using UnityEngine.UI;
using PublicMessage;

public class RogueLikeUserInfo
{    
    public msgUserBriefInfo mRoomUserInfo;
    //英雄 
    public msgHeroBriefInfo mRoomHeroInfo;
}
