/*
 * Declares two enums, EChatType and EChatMsgType, as protobuf-net contracts so they can be
 * serialized. Each member's ProtoEnum Value equals its C# constant, so the number that is
 * serialized matches what a cast to int gives.
 */
#region Designer generated code

using global::System;
namespace CMD_GameServer {

  #region Enums
  /// <summary>
  /// Seven members, numbered 0 to 6 with no gaps.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EChatType")]
  public enum EChatType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"PToPChat", Value=0)]
    PToPChat = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"WorldChat", Value=1)]
    WorldChat = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GuildChat", Value=2)]
    GuildChat = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"HornChat", Value=3)]
    HornChat = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"RogueChat", Value=4)]
    RogueChat = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SystemChat", Value=5)]
    SystemChat = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GoddessLevelUpChat", Value=6)]
    GoddessLevelUpChat = 6
  }
  
  /// <summary>
  /// Four members, numbered 0 to 3. A new member needs the same unused number in both its ProtoEnum
  /// Value and its C# constant, so the two stay equal.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EChatMsgType")]
  public enum EChatMsgType {
    
    [global::ProtoBuf.ProtoEnum(Name=@"MsgType_Char", Value=0)]
    MsgType_Char = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"MsgType_Voice", Value=1)]
    MsgType_Voice = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"MsgType_Equip", Value=2)]
    MsgType_Equip = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"MsgType_RogueInvite", Value=3)]
    MsgType_RogueInvite = 3
  }
  
  #endregion
  
}

#endregion Designer generated code
