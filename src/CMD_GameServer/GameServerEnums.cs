#region Designer generated code

using global::System;
namespace CMD_GameServer {

  #region Enums
  /// <summary>
  /// Kind of a msgUserCollectInfo record. CollectType_Invalid is the zero value that msgUserCollectInfo
  /// declares as its default, so it is never written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"enumCollectType")]
  public enum enumCollectType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"CollectType_Invalid", Value=0)]
    CollectType_Invalid = 0,
    
    /// <summary>
    /// collect_info is a string of '0'/'1' digits, one per hero handbook entry (HeroArchiveManager).
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CollectType_Hero", Value=1)]
    CollectType_Hero = 1
  }
  
  /// <summary>
  /// Operation of CMD_GS_C_OperateMailReq and CMD_GS_S_OperateMailAck. MailOperateType_Read is the
  /// declared default of both, so a read request carries no type field.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"enumMailOperateType")]
  public enum enumMailOperateType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"MailOperateType_Read", Value=0)]
    MailOperateType_Read = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"MailOperateType_GetAttach", Value=1)]
    MailOperateType_GetAttach = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"MailOperateType_Delete", Value=2)]
    MailOperateType_Delete = 2
  }
  
  /// <summary>
  /// State of one mail (msgEmailInfo.u_state). MailState_Init is the declared default; a mail the
  /// player has not opened yet is MailState_Unknown (MailSubSystem marks it read on opening and
  /// counts it for the red dot).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"enumMailState")]
  public enum enumMailState {
    
    [global::ProtoBuf.ProtoEnum(Name=@"MailState_Init", Value=0)]
    MailState_Init = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"MailState_Unknown", Value=1)]
    MailState_Unknown = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"MailState_Read", Value=2)]
    MailState_Read = 2,
    
    /// <summary>
    /// The attachment was collected.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"MailState_Get", Value=3)]
    MailState_Get = 3
  }
  
  /// <summary>
  /// Ranking of CMD_GS_C_QueryRankReq / CMD_GS_S_QueryRankAck. RankType_Level has to stay the zero
  /// value: it is those messages' declared default and their field starts at zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"enumRankType")]
  public enum enumRankType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"RankType_Level", Value=0)]
    RankType_Level = 0,
    
    /// <summary>
    /// Fighting power.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"RankType_Fight", Value=1)]
    RankType_Fight = 1,
    
    /// <summary>
    /// Goddess donations.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"RankType_GoddessContr", Value=2)]
    RankType_GoddessContr = 2
  }
  
  /// <summary>
  /// Item bag types. The values are those of the GOODSITEM table's bag_type column, which
  /// MainCtroller.GetAllGoodsList compares them with: 1 equipment, 2 consumables, 4 runes (3, hero
  /// shards, has no name in the code).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CMD_GS_ITEM_OP_TYPE")]
  public enum CMD_GS_ITEM_OP_TYPE {
    
    [global::ProtoBuf.ProtoEnum(Name=@"BAG_TYPE_EQUIP", Value=1)]
    BAG_TYPE_EQUIP = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BAG_TYPE_CONSUM", Value=2)]
    BAG_TYPE_CONSUM = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BAG_TYPE_RUNE", Value=4)]
    BAG_TYPE_RUNE = 4
  }
  
  #endregion
  
}

#endregion Designer generated code
