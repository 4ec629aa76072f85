/*
 * Pairs a hero info record with an activation flag; the constructor leaves mArchiveData unset.
 */
using UnityEngine;
using cylemex;
using CMD_GameServer;

public class HeroArchiveData  {

	public HERO_INFO mHeroInfo;

	public bool mIsActivate;
	public stHeroCollectInfo mArchiveData;

	public HeroArchiveData(HERO_INFO heroinfo, bool isActivate)
	{
		mHeroInfo = heroinfo;
		mIsActivate = isActivate;
	}

}
