/*
 * Unity component storing tooltip type, skill index and hero for a skill.
 */
using XLua;using UnityEngine;
using System;
using PublicMessage;
public class HeroSkillItemInfo : MonoBehaviour
{
    public HeroToolTipType Type;
    //技能序号
    public int SkillIndex;
    public msgHeroInfo HeroInfo;
}
