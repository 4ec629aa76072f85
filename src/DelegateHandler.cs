using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Members take implicit values from None = 0 in declaration order, so inserting or moving one
/// renumbers every member after it.
/// </summary>
public enum EventId
{
	None,
	UserGoldRefresh,
	UserDiamondRefresh,
	UserPhysicalRefresh,
	UserNameRefresh,
	UserHeadRefresh,
	UserRuneChipRefresh,
	UserEquipCoinRefresh,
	UserHonorRefresh,//声望
	UserUnionGoldRefresh,//公会金币
	BagRefresh,
	DrawCardsRefresh,//抽卡
	EquipDecomposeRefresh,//装备分解
	EquipDecomposeResponse,//装备分解返回
	EquipUpGradeRefresh,//装备强化信息
	EquipUpGRadeResponse,//装备强化返回
	EquipComposeRefresh,//装备合成
	MapHookQuery,//查询挂机
	MapExtraHookResponse,//额外挂机奖励
	MapLevelRefresh,//关卡数据
	LevelDetailResponse,//请求关卡详情
	CutChapaterReward,//切换章节
	DispatchQuery,//派遣查询
	DispatchRefresh,//派遣更新
	KursaalQuery,//发奖查询
	KursaalRefresh,//发奖更新
	CheckCatchOver,//检测发奖完毕
	ResetBeginBtn,//置灰开始按钮
	FightRefresh,//战斗数据刷新
	ActivityRefresh,//活动刷新
	ShopInfoRefresh,//商城刷新
	BuyShopItem,//商城购买
	QueryRank,//排行榜查询
	RefreshActivityList,//活动列表刷新
	UserHeroCoinRefresh,//英雄祭祀币
	HeroDecomposeRefresh,//英雄分解
	AchieveItemRefresh,//成就刷新
	TimeShopRefresh,//限时商店刷新
	RefreshRedDot,//红点刷新
	RefreshChatRoom,	//聊天室刷新
	RefreshGuildSignInfo,//公会签到刷新
	RefreshApplyMember,//公会申请成员刷新
	RefreshGuildMember,//公会成员刷新
	InitMainPanelPos,//刷新主界面位置
	RefreshMemberSetting,
	RefreshNoviceGuideInfo,
	GoToMainScene,//根据新手任务情况进入主界面
	InitMianSceneDragState,//刷新下主界面拖动状态
	RefreshFriend,//刷新好友
	RefreshFriendState,//刷新好友状态
	RefreshFriendApply,//刷新好友申请
	RefreshFriendBlackList,//刷新好友黑名单
	RefreshGuildTask,//刷新公会进度任务
	RefreshGuildExp,//刷新公会经验
	RefreshGuildProperty,//刷新公会属性
	StartRogueLikeMatch,//开始LOL匹配
	RefreshRogueLikeUserInfo,//刷新LOL匹配界面数据
	RefreshRogueLikeRoomLockState,//刷新LOL房间锁定状态
	RefreshRogueLikeChatInfo,//刷新LOL匹配界面聊天
	RefreshGuildBuffItem,//刷新公会技能
	UserGuildCoinRefresh,//公会币刷新
	RefreshGoddessLevelInfo,//刷新女神等级信息
	RefreshGoddessBuffInfo,//刷新女神加成的buff属性
	RefreshGuildRank,//刷新公会排行
	RefreshHeroBagGold,//刷新英雄	背包金币数量
	RefreshGuildList,//刷新公会列表
    AchieveBtnRefresh,  //成就按钮红点刷新
    RefreshSummonGuideInfo,//刷新召唤引导界面，对应成就任务中的钻石抽
    RefreshPokerTicketCount,//刷新纸牌门票数量
    PokerStartGame,//开始纸牌游戏
    RefreshFestivalActivity,//刷新节日活动
    RefreshActivityRedDot,//刷新活动红点
    RefreshDrawCardsTicket,//刷新抽卡券
}

//物品 或者 装备 ID 集合
public enum FixationIDType
{
	/// <summary>
	/// Values run 1 to 9 in declaration order, e.g. DrawCard_1 = 7 and BigMonthCard = 9; new IDs go
	/// at the end to keep existing numbers.
	/// </summary>
	none,                    //无
	EquipMaterial_1 = 1,     //武器材料
	EquipMaterial_2,         //防具材料
	EquipMaterial_3,         //饰品材料
	EquipMaterial_4,         // 哈夫克材料
	DispatchTicket_1,        //主线派遣券
	DispatchTicket_2,        //支线派遣券
	DrawCard_1,              //抽卡券
    SmallMonthCard,          //月卡
    BigMonthCard,            //至尊月卡
}

//API参数对应的类型
public enum CopyType
{
	Always,  //副本永久存在
	Time,     //副本定时存在
}

public enum CommonType
{
	Common,
	HeroUpStar,
}

public enum CommonRankType
{
	None = 0,
	RankCommon = 1,
	CombatValue = 2,
	PVP = 3,
	SkinTower = 4,
    Guild = 5,//公会排行
	GoddessDonate=6,//女神捐赠
	GoddessLevel=7,//女神等级


}




//buff显示的类型
public enum EShowBuffType
{
	/// <summary>
	/// EB_None through EB_BiaoJi are 0 to 7, so EB_Max = 8 equals the number of members before it.
	/// </summary>
	EB_None,
	EB_PhysicAtk, //物攻增加
	EB_PhysicDef, //物防增加
	EB_MagicAtk,  //魔攻增加
	EB_MagicDef,  //魔防增加
	EB_BaoJi,     //暴击增加
	EB_ShanBi,    //闪避增加
	EB_BiaoJi,    //标记
	EB_Max
}

//显示文字类型
public enum EShowType
{
	EST_Text,  //文字
	EST_Damage,  //伤害
	EST_CriticalDamage, //暴击伤害
	EST_SkillDamage,  //技能伤害
	EST_SkillCriticalDamage, //技能暴击伤害
	EST_Heal,           //治疗
	EST_CriticalHeal,  //暴击治疗
	EST_Absorb,  //吸血
	EST_LianXu, //连续攻击
	EST_CriticalLianXu,  //连续攻击暴击
	EST_ZhongJie,    //终结技
	EST_CriticalZhongJie,  //终结技暴击
}

//物体移动方向
public enum MoveDirection
{
	/// <summary>
	/// Up = 1, Down = 2, Left = 4, Right = 8 are separate bits, so directions can be combined with
	/// |, e.g. Up | Right = 9. There is no [Flags] attribute, so ToString prints 9 rather than the
	/// names.
	/// </summary>
	None,
	Up,
	Down,
	Left = 4,
	Right = 8,
}

// 移动插槽类型
enum EMoveSlot
{
	/// <summary>
	/// EMoveSlot has no access modifier, so it is internal to this assembly. EMS_Max = 4 counts the
	/// slots before it.
	/// </summary>
	EMS_Idle = 0,  // 默认
	EMS_Active,    // 主动设置
	EMS_Controlled,// EC_Controll 限制
	EMS_PlaySkill, // 播技能
	EMS_Max,
}
//运行态技能效果
public enum ESKillEffect
{
	/// <summary>
	/// The first four effects are single bits (1, 2, 4, 8) and can be or-ed together.
	/// </summary>
	ESE_StopAction        = 0x00000001,    // 停止技能之外的其他动作
	ESE_DirectKill        = 0x00000002,     // 直接杀死目标
	ESE_Cahse             = 0x00000004, // 追踪爆炸模式
	ESE_BiaoJi            = 0x00000008, // 标记

	ESE_TriggerBiaoJi     = 0x00000016, // 是否触发标记

	ESE_YoudaoAttack      = 0x00000032, // 技能攻击钩
	ESE_YoudaoMove        = 0x00000064, // 移动钩

	ESE_WaiXingFix        = 0x00000128, // 元神呼唤

	ESE_WuDi              = 0x000000256, // 无敌,原教旨无敌，伤血也掉不了
}


//释放者类型
public enum ECastType
{
	/// <summary>
	/// Values start at 1, so default(ECastType), which is 0, matches no member. The same holds for
	/// ECastTargetType.
	/// </summary>
	ECast_Active           = 1,  // 主动技能
	ECast_Passive          = 2,  // 被动技能
	ECast_Attack           = 3,  // 普通攻击
	ECast_TaoZhuang        = 4,  // 套装技能
}

//作用对象
public enum ECastTargetType
{
	/// <summary>
	/// All is numerically Family | Enemy (1 | 2 = 3), and Self = 4 is a separate bit.
	/// </summary>
	ECTT_Family = 1, // 阵营
	ECTT_Enemy  = 2, // 敌方
	ECTT_All    = 3, // 全体
	ECTT_Self   = 4, // 自己
}


public enum WindowShowHeroType //详情界面上方显示的英雄 0 当前英雄  1.其他英雄 2.道具
{
	ThisHero = 0,
	TheSame = 0,
	OtherHero = 1,
	Goods = 2,
}

public enum HeroToolTipType
{
	Null = 0,
	Race,//种族
	Profession,//职业
	ZhuanShuSkill,//专属，狂袭技能
	BeiDongSkill,//被动
	ZhongJiSkill,//终极
	GuangHuanSkill,//光环
	Special,//特性
}

public enum HeroAttribute
{
	Null,
	All,    //全部属性
	Base,    //基础属性
	Additional    //加成属性
}

public enum HeroAttributeType
{
	/// <summary>
	/// Starts at 1 and runs to BaoJiDef = 14; AllHeroAttribute = 15 bounds a loop over them. 0 is not a member.
	/// </summary>
	Attack = 1,//物攻
	Mattack,//魔攻
	Def,//物防
	Mdef,//魔防  
	HP,//生命    
	Speed,//速度    
	Hit,//命中    
	BaoJiGaiLv,//暴击    
	BaoJiShangHai,//暴击伤害  
	ShanBi,//闪避 
	XiXue,//吸血
	ZhenShi,//真实伤害
	Energy,//能力强度
	BaoJiDef,//抗暴击
	AllHeroAttribute,//属性个数，循环上界

}

public enum RMBShopItemType
{
	MonthCard,
	Diamond,

}

public enum ShopEnum
{
	None = 0,
	ItemShop,  //道具商店
	BlackShop,   //神秘商店
	RuneShop,   //符文商店
	PVPShop,    //PVP商店
	EquipShop,  //装备商店
	GuildShop,  //公会商店
	HeroShop,    //英雄商店

}

public enum ActivityType
{
	SevenDay,
	Festival  //节日活动
}

public enum ChatUrlType
{
	None = 0,
	Item = 1,//道具
}

public delegate void DelegateHandler(GameObject obj, System.Object _data);
public delegate void VoidHandler<T>(T t);
public delegate void VoidCallBack(CommonGoodsItem go);

public enum BuildingID
{
	None = 0,
	Task = 1,   //任务
	Boss = 2,  //BOSS
	Skill = 3, //技能
	Copy = 4, //副本
	Buff = 5,  //增益BUFF
	Shop = 6,  //商城
	Manor = 7,    //基地（庄园）
	Kind = 8,    //祭祀
}

public enum FunctionType
{
	/// <summary>
	/// Values are explicit, so reordering members keeps their numbers. A new function needs an
	/// unused number, the next being 15.
	/// </summary>
	RiChangCopy = 0,     //日常副本
	BlackShop = 1,      //神秘商店
	LongChao = 2,       //龙潮来袭
	JiuGuan = 3,        //酒馆
	Pvp = 4,            //PVP竞技场
	WaWaJi = 5,

	Rune = 6,           //符文

	Tower = 7,          //时空回廊（换皮塔）
	Friend = 8,         //好友

	RogueLike = 9,          //LOL匹配

	Goddess = 10,           //女神

	Guild = 11,             //工会

	Halo = 12,              //光环

    Poker=13,              //纸牌游戏

    Formation=14,           //阵营

}

public enum CurrencyType
{
	Gold,
	Diamond,
}

public enum ItemType
{
	Hero,  //卡牌
	Rune,  //符文
	Stamina, //体力
}

public enum UmengChannel
{
	XiaoMi,
	Version,
	TapTap,
}

//模型尺寸类型
public enum ModelSizeType
{
	Combat,          //战斗模型大小
	SkinTower,       //换皮塔模型大小
	RogueLike,       //肉鸽模型大小

}

//英雄页签按钮类型
public enum FunctionTabButton
{
	ATTRIBUTE,
	HERO_UPGRADE,        //英雄升级
	LITRE_STAR,          //升星
	SKILL_UPGRADE,       //技能升级
	OVERGILD,            //突破
};

#region ---英雄界面开始-----
public enum InstanceType
{
	None,
	Self,
	Our,
	Enemy,
	All,
	BigSkill,
};

public enum HeroUpOrBreak //英雄升级 突破界面 0 升级 1.突破
{
	UpLevel = 0,
	Break = 1,
}

public enum RuneItemToolTiplocation
{
	Left,//   0在左端
	Right,//   1在右端
}

public enum SelectPanelType
{
	Combat,  //竞技场
	MapHang,    //挂机冒险
	SkinTower,   //时空回廊（换装塔）
	Copy,        //日常副本
	PVPAtk,      //竞技场进攻
	PVPDef,      //竞技场防守
	GuildBoss,  //公会世界Boss
	GuildCopy,   //公会副本
}

public enum HeroEquipGridType
{
	/// <summary>
	/// Eight slots numbered 0 to 7, matching indexes into an eight-element array.
	/// </summary>
	WEAPON           = 0,
	HELMET           = 1,
	CLOTHES          = 2,
	GLOVE            = 3,
	PANTS            = 4,
	SHOES            = 5,
	NECKLACE         = 6,
	SPECIAL          = 7,
}

//背包类型
public enum BagType
{
	HeroBag,          //英雄背包
	EquipBag,         //装备背包
	ConsumableBag,    //消耗品背包
	CardChipBag,      //卡牌碎片背包
	RuneBag,          //符文背包
	EggBag,           //装备碎片背包
	SearchResultBag,  //搜索结果
	PropBag = ConsumableBag,
	HeroChipBag = CardChipBag,
}

//英雄职业
public enum CardRoleProfession
{
	/// <summary>
	/// 0 is All, not a profession. Real professions are 1 to 6.
	/// </summary>
	All = 0,
	TANK = 1,
	WARRIOR = 2,
	ASSASSIN = 3,
	MAGIC = 4,
	SHOT = 5,
	ASSIST = 6,
}

//英雄品质
public enum CardRoleQuality
{
	/// <summary>
	/// Declared from highest to lowest, but the numbers rise with rarity, so SSR &gt; N compares as
	/// 4 &gt; 1.
	/// </summary>
	SSR = 4,
	SR = 3,
	R = 2,
	N = 1,
}

//英雄种族
public enum CardRoleRace
{
	HUMAN = 1,
	ORCISH = 2,
	MACHINE = 3,
	FUTURE = 4,
	LIGHT = 5,
	DARKNESS = 6,
	ABYSS = 7,
	SKY = 8,
	TALE = 9,
}

//英雄星级
public enum CardRoleStarLevel
{
	ONE = 1,
	TWO = 2,
	THREE = 3,
	FOUR = 4,
	FIVE = 5,
}

public enum HeroFetterType   //英雄体质加成力量  0 花园  1.竞技场进攻 2.竞技场防守
{
	Map = 0,
	Arenaatk = 1,
	Arenadef = 2,
}

public enum UIModelSizeType //UI模型大小 0 HeroBagPanel（英雄包界面） 1 HeroHaloPanel（光环圣殿）
{
	HeroBagPanel = 0,
	HeroHaloPanel = 1,
}

#endregion


//任务进度类型
public enum MainLineTaskItemType
{
	UpLevel,
	UpStar,
	UpSkillLevel,
	UpOvergild,
	UpDevour,
	UpEquipCompound,
	UpEquipLevel,
	UpEquipNull,
	UpRuneIntensify,
	UpRuneNull,
	TOneHero,
	Null,
	WholeNum,
}

//是否更改
public enum ChangeFigType
{
	HeroSkill,
	HeroFetter,
	GuildSkill,
}

#region ---扑克牌游戏-----

public enum PokerCardState
{
	Front,
	Verso
}

#endregion

#region ---符文相关-----

//属性类型
public enum RuneAttributeType
{
	/// <summary>
	/// Starts at 0 and orders stats unlike HeroAttributeType. Hp is 0 here but HP is 5 there, and
	/// Hit is 5 here but 7 there, so the two enums do not convert by casting.
	/// </summary>
	Hp,
	Attack,
	Mattck,
	Def,
	Mdef,
	Hit,
	Shabi,
	Xixue,
	Energy,
	Baoji,
	Baojidm,
	Zhenshidm,
	Speed,
	Baojidef,
	Special,
}


#endregion

#region ---扭蛋机----

/// <summary>
/// The byte base stores each value in one byte. Values are 0 to 2.
/// </summary>
public enum AssetState : byte
{
    None,       //没有加载
    Loading,    //正在加载
    Finish,     //加载完成
}

public delegate void OnInitializeItem(GameObject go, int realIndex);
public delegate Transform OnHeroLStarValueChange();
/// <summary>
/// All four parameters have defaults, so direct C# invocations may omit any trailing ones.
/// </summary>
public delegate void OnRuneCreateHeroItem(System.Object data = null, uint runeAddLevel = 0, uint nowExp = 0, List<uint> attributes = null);
public delegate void OnCheckResourceoverHandler(int type);
public delegate void OnUpdateOverHandler();
public delegate void OnUpdateErrorHandler(string strErrorInfo);
public delegate void OnRepostionFinish();
public delegate void OnVersionCheckErrorHandler(string strErrorInfo);
public delegate void OnDownLoadProgress(float progress, ulong allSize);
public delegate void OnHandleVersionFile();
public delegate void OnRuneGridResetPosition();


public enum HandleType
{
	Add,
	Remove,
}

#endregion
