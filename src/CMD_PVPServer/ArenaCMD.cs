/*
 * Declares the protobuf-net message contracts for the PVP server's arena traffic. The classes hold
 * no logic: each property is bound to a protobuf field number by a ProtoMember attribute, and the
 * protobuf-net serializer reads those attributes to encode and decode the wire format. Larger
 * messages are built by nesting. msgArenaInfo holds msgArenaUserInfo entries, msgFightRecord holds
 * msgHeroFightData, msgFightData holds msgFightHero and msgFightInfo lists, and
 * CMD_PVP_S_QueryArenaInfo wraps one msgArenaInfo. Every class implements IExtensible, so a read
 * and re-write keeps wire fields the class does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CMD_PVPServer
{
    /// <summary>
    /// CMD_PVP_S_RegUser
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_PVP_S_RegUser")]
    public class CMD_PVP_S_RegUser : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// _u_errorcode has no initializer, so a new instance holds 0. Because u_errorcode is
        /// marked IsRequired, that 0 is still written to the wire instead of being skipped the way
        /// an optional default would be.
        /// </summary>
        private uint _u_errorcode;
        /// <summary>
        /// The initializer 0 matches the DefaultValue attribute on u_userid. protobuf-net omits any
        /// member whose value equals its DefaultValue, so a reader that receives no field 2 falls
        /// back to this same 0. If the initializer and the attribute ever differ, a value equal to
        /// the attribute is dropped and is read back as the initializer.
        /// </summary>
        private uint _u_userid = 0;
        /// <summary>
        /// Stores wire fields that no ProtoMember here claims, so extra fields from a newer sender
        /// survive a read and re-write. It stays null until the extension helper is asked to create
        /// it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Field 1 with TwosComplement on a uint is a plain varint. Worked example: with
        /// u_errorcode 0 and u_userid 0, the message serializes to just 0x08 0x00. That is the tag
        /// (1 &lt;&lt; 3 | 0) followed by a zero value, with field 2 skipped because it is at its
        /// default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Field number 2 is part of the wire contract, and renumbering it breaks existing readers.
        /// With u_userid 300 the output adds tag 0x10 and then the varint 0xAC 0x02: 300 is 44 + 2
        /// × 128, the low group 0x2C goes first with the continuation bit set, then 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls while reading and writing.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The shared helper works through the ref field. It allocates the store on first use
            // when createIfMissing is true, and otherwise returns the current value, which can be
            // null.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// CMD_PVP_C_UnregUser
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_PVP_C_UnregUser")]
    public class CMD_PVP_C_UnregUser : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only field here is optional, so a user id of 0 produces a message body with no bytes
        /// at all.
        /// </summary>
        private uint _u_userid = 0;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        /// <summary>
        /// This is the same extension hook as in the other contracts, and unknown tags received by
        /// this message are kept through it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// CMD_PVP_S_LogonError
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_PVP_S_LogonError")]
    public class CMD_PVP_S_LogonError : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A required error code is always encoded, so even a value of 0 costs two bytes: the tag
        /// 0x08 and the value 0x00.
        /// </summary>
        private uint _u_errorcode;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


      /// <summary>
      /// msgArenaUserInfo
      /// </summary>
      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgArenaUserInfo")]
      public class msgArenaUserInfo : global::ProtoBuf.IExtensible
      {
        /// <summary>
        /// Fields 1 to 8 each fit a one-byte tag. Every member defaults to 0 or the empty string,
        /// and a member still at its default is left out of the output, so a fresh instance encodes
        /// to nothing.
        /// </summary>
        private uint _u_userid = 0;
        /// <summary>
        /// Initialized to string.Empty to match DefaultValue(""), so an omitted nickname reads back
        /// as empty rather than null. A null assigned here is not written either, so it also comes
        /// back as an empty string after a round trip.
        /// </summary>
        private string _s_nickname = string.Empty;
        private uint _u_gender = 0;
        private uint _u_level = 0;
        private uint _u_headid = 0;
        private uint _u_headframe = 0;
        /// <summary>
        /// The uint fields are unsigned varints: values up to 127 take one byte, and the full
        /// 32-bit range takes at most five.
        /// </summary>
        private uint _u_fightpower = 0;
        private uint _u_rank = 0;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        /// <summary>
        /// Strings are length-delimited (wire type 2). Field 2's tag byte is 0x12, followed by the
        /// UTF-8 byte count and then the bytes themselves.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_nickname", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string s_nickname
        {
            get { return _s_nickname; }
            set { _s_nickname = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_gender
        {
            get { return _u_gender; }
            set { _u_gender = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_level
        {
            get { return _u_level; }
            set { _u_level = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"u_headid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_headid
        {
            get { return _u_headid; }
            set { _u_headid = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"u_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_headframe
        {
            get { return _u_headframe; }
            set { _u_headframe = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"u_fightpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_fightpower
        {
            get { return _u_fightpower; }
            set { _u_fightpower = value; }
        }
        /// <summary>
        /// Field numbers are scoped per contract. u_rank is field 8 here but field 1 in
        /// msgArenaInfo, and the two never clash.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"u_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_rank
        {
            get { return _u_rank; }
            set { _u_rank = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
      }

    /// <summary>
    /// msgArenaInfo
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgArenaInfo")]
    public class msgArenaInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declared first in the source but bound to field number 7. The wire uses tag numbers, not
        /// declaration order, so reordering fields in the source changes nothing on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<msgArenaUserInfo> _m_arenauserinfo = new global::System.Collections.Generic.List<msgArenaUserInfo>();
        private uint _u_rank = 0;
        private uint _u_bestrank = 0;
        private uint _u_lastrank = 0;
        private uint _u_fightcount = 0;
        private uint _u_buycount = 0;
        /// <summary>
        /// A ulong varint can take up to ten bytes for large values. A zero is omitted through
        /// DefaultValue(default(ulong)).
        /// </summary>
        private ulong _u_fighttime = default(ulong);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_rank
        {
            get { return _u_rank; }
            set { _u_rank = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_bestrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_bestrank
        {
            get { return _u_bestrank; }
            set { _u_bestrank = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_lastrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_lastrank
        {
            get { return _u_lastrank; }
            set { _u_lastrank = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"u_fightcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_fightcount
        {
            get { return _u_fightcount; }
            set { _u_fightcount = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"u_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_buycount
        {
            get { return _u_buycount; }
            set { _u_buycount = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"u_fighttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong u_fighttime
        {
            get { return _u_fighttime; }
            set { _u_fighttime = value; }
        }
        /// <summary>
        /// A repeated field has no IsRequired or DefaultValue. Each element is written as its own
        /// field-7 entry, and an empty list writes nothing, so a reader cannot tell an empty list
        /// from an absent one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"m_arenauserinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<msgArenaUserInfo> m_arenauserinfo
        {
            // The getter returns a readonly list, so callers fill it with Add. The deserializer
            // appends into this instance instead of assigning a new list, so merging data into an
            // object that already has entries keeps the old ones.
            get { return _m_arenauserinfo; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

      /// <summary>
      /// msgHeroFightData
      /// </summary>
      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgHeroFightData")]
      public class msgHeroFightData : global::ProtoBuf.IExtensible
      {
        private uint _u_heroid = 0;
        private uint _u_side = 0;
        /// <summary>
        /// Both doubles start at 0.0 to match their DefaultValue attributes, so a hero entry whose
        /// values are 0.0 omits these fields.
        /// </summary>
        private double _d_atkdamage = default(double);
        private double _d_lefthp = default(double);
        private uint _u_level = 0;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Five optional fields with one-byte tags. An element whose members are all at their
        /// defaults still appears in the parent list, as an empty nested message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_heroid
        {
            get { return _u_heroid; }
            set { _u_heroid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_side
        {
            get { return _u_side; }
            set { _u_side = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"d_atkdamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(double))]
        public double d_atkdamage
        {
            get { return _d_atkdamage; }
            set { _d_atkdamage = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"d_lefthp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(double))]
        public double d_lefthp
        {
            get { return _d_lefthp; }
            set { _d_lefthp = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_level
        {
            get { return _u_level; }
            set { _u_level = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
      }
    /// <summary>
    /// msgFightRecord
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgFightRecord")]
    public class msgFightRecord : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Bound to field 11 as repeated msgHeroFightData. Each element is written as a nested
        /// length-delimited message with tag byte 0x5A, which is (11 &lt;&lt; 3) | 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<msgHeroFightData> _m_herofightdata = new global::System.Collections.Generic.List<msgHeroFightData>();
        /// <summary>
        /// A uint, so any value round-trips. Only 0 is dropped as the default.
        /// </summary>
        private uint _u_isatk = 0;
        private uint _u_oldrank = 0;
        private uint _u_newrank = 0;
        private uint _u_rivaluserid = 0;
        private uint _u_headid = 0;
        private uint _u_headframe = 0;
        private uint _u_level = 0;
        /// <summary>
        /// The nickname is written under tag 0x42, which is (8 &lt;&lt; 3) | 2. An empty or null
        /// value is omitted and reads back as string.Empty.
        /// </summary>
        private string _s_nickname = string.Empty;
        /// <summary>
        /// A 64-bit varint. A value with its top bit set takes the full ten bytes.
        /// </summary>
        private ulong _u_datauniqueid = default(ulong);
        private ulong _u_collecttime = default(ulong);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_isatk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_isatk
        {
            get { return _u_isatk; }
            set { _u_isatk = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_oldrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_oldrank
        {
            get { return _u_oldrank; }
            set { _u_oldrank = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_newrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_newrank
        {
            get { return _u_newrank; }
            set { _u_newrank = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"u_rivaluserid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_rivaluserid
        {
            get { return _u_rivaluserid; }
            set { _u_rivaluserid = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"u_headid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_headid
        {
            get { return _u_headid; }
            set { _u_headid = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"u_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_headframe
        {
            get { return _u_headframe; }
            set { _u_headframe = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_level
        {
            get { return _u_level; }
            set { _u_level = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"s_nickname", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string s_nickname
        {
            get { return _s_nickname; }
            set { _s_nickname = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"u_datauniqueid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong u_datauniqueid
        {
            get { return _u_datauniqueid; }
            set { _u_datauniqueid = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"u_collecttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong u_collecttime
        {
            get { return _u_collecttime; }
            set { _u_collecttime = value; }
        }
        /// <summary>
        /// As in the other list properties, there is no setter. Entries keep the order in which
        /// they were added, because repeated fields are written and read back in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name = @"m_herofightdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<msgHeroFightData> m_herofightdata
        {
            get { return _m_herofightdata; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


      /// <summary>
      /// msgFightHero
      /// </summary>
      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgFightHero")]
      public class msgFightHero : global::ProtoBuf.IExtensible
      {
        /// <summary>
        /// u_herouid is a 64-bit field 1 and u_heroid a separate 32-bit field 2. The ulong type is
        /// shared with msgFightInfo.u_herouid and the u_skilltarget entries.
        /// </summary>
        private ulong _u_herouid = default(ulong);
        private uint _u_heroid = 0;
        private uint _u_side = 0;
        /// <summary>
        /// The three doubles default to 0.0 and are skipped at that value, so a reader sees 0.0
        /// both for an explicit zero and for an absent field.
        /// </summary>
        private double _d_hp = default(double);
        private double _d_energy = default(double);
        private double _d_pos = default(double);
        private uint _u_level = 0;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong u_herouid
        {
            get { return _u_herouid; }
            set { _u_herouid = value; }
        }
          [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
          public uint u_heroid
        {
            get { return _u_heroid; }
            set { _u_heroid = value; }
        }
          [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"u_side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
          public uint u_side
        {
            get { return _u_side; }
            set { _u_side = value; }
        }
          [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"d_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(double))]
          public double d_hp
        {
            get { return _d_hp; }
            set { _d_hp = value; }
        }
          [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"d_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(double))]
          public double d_energy
        {
            get { return _d_energy; }
            set { _d_energy = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"d_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(double))]
        public double d_pos
        {
            get { return _d_pos; }
            set { _d_pos = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"u_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_level
        {
            get { return _u_level; }
            set { _u_level = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
      }
        /// <summary>
        /// msgFightInfo
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgFightInfo")]
        public class msgFightInfo : global::ProtoBuf.IExtensible
      {
        /// <summary>
        /// Repeated ulong at field 6, not packed because IsPacked is not set. Each entry is written
        /// with its own tag byte 0x30 followed by its varint.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ulong> _u_skilltarget = new global::System.Collections.Generic.List<ulong>();
        /// <summary>
        /// Repeated msgFightHero at field 10, tag 0x52. This is the same nested contract that
        /// msgFightData uses for both of its hero lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<msgFightHero> _m_monster = new global::System.Collections.Generic.List<msgFightHero>();
        private uint _u_time = 0;
        private ulong _u_herouid = default(ulong);
        /// <summary>
        /// A signed int with TwosComplement is sign-extended to 64 bits, so any negative value
        /// takes ten bytes. For example, -1 becomes nine 0xFF bytes followed by 0x01.
        /// </summary>
        private int _i_damage = 0;
        private int _i_cure = 0;
        /// <summary>
        /// No initializer here, but C# zeroes the field, which equals its DefaultValue. Skipping
        /// and reading back therefore behave as for the other optional members.
        /// </summary>
        private uint _u_skillid;
        private int _i_energy = 0;
        private uint _u_sufferskillid = 0;
        private uint _u_suffereffectid = 0;
        /// <summary>
        /// i_lefthp and i_hplimit are signed ints, unlike the double HP fields in msgFightHero and
        /// msgHeroFightData. Values crossing between these types are converted by callers, not
        /// here.
        /// </summary>
        private int _i_lefthp = 0;
        private int _i_hplimit = 0;
        /// <summary>
        /// Carried as a uint, so any value round-trips and only 0 is omitted.
        /// </summary>
        private uint _u_ismiss = 0;
        private uint _u_iscrit = 0;
        private uint _u_diseffect = 0;
        private uint _u_disskill = 0;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"u_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_time
        {
            get { return _u_time; }
            set { _u_time = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"u_herouid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong u_herouid
        {
            get { return _u_herouid; }
            set { _u_herouid = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"i_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int i_damage
        {
            get { return _i_damage; }
            set { _i_damage = value; }
        }
          [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"i_cure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int i_cure
          {
              get { return _i_cure; }
              set { _i_cure = value; }
          }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"u_skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_skillid
        {
            get { return _u_skillid; }
            set { _u_skillid = value; }
        }
        [global::ProtoBuf.ProtoMember(6, Name = @"u_skilltarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> u_skilltarget
        {
            // Getter only over a readonly list: targets are added with Add, and a read appends to
            // whatever the list already holds.
            get { return _u_skilltarget; }
        }
          [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"i_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
          public int i_energy
        {
            get { return _i_energy; }
            set { _i_energy = value; }
        }
          [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"u_sufferskillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
          public uint u_sufferskillid
        {
            get { return _u_sufferskillid; }
            set { _u_sufferskillid = value; }
        }
          [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"u_suffereffectid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
          public uint u_suffereffectid
        {
            get { return _u_suffereffectid; }
            set { _u_suffereffectid = value; }
        }
          [global::ProtoBuf.ProtoMember(10, Name = @"m_monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public global::System.Collections.Generic.List<msgFightHero> m_monster
        {
            get { return _m_monster; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"i_lefthp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int i_lefthp
        {
            get { return _i_lefthp; }
            set { _i_lefthp = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"i_hplimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int i_hplimit
        {
            get { return _i_hplimit; }
            set { _i_hplimit = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"u_ismiss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_ismiss
        {
            get { return _u_ismiss; }
            set { _u_ismiss = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"u_iscrit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_iscrit
        {
            get { return _u_iscrit; }
            set { _u_iscrit = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"u_diseffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_diseffect
        {
            get { return _u_diseffect; }
            set { _u_diseffect = value; }
        }
        /// <summary>
        /// Field 16 is the first number whose tag needs two bytes: (16 &lt;&lt; 3) | 0 = 128, which
        /// encodes as 0x80 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"u_disskill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint u_disskill
        {
            get { return _u_disskill; }
            set { _u_disskill = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
      }
    /// <summary>
    /// msgFightData
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"msgFightData")]
    public class msgFightData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Three repeated lists at fields 1 to 3, all starting empty and filled through Add.
        /// Elements of m_atkhero and m_defhero share the msgFightHero contract, so the two lists
        /// are kept apart only by field number.
        /// </summary>
        private readonly global::System.Collections.Generic.List<msgFightHero> _m_atkhero = new global::System.Collections.Generic.List<msgFightHero>();
        private readonly global::System.Collections.Generic.List<msgFightHero> _m_defhero = new global::System.Collections.Generic.List<msgFightHero>();
        /// <summary>
        /// The msgFightInfo entries are written in list order and read back in that same order, so
        /// their sequence is preserved on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<msgFightInfo> _m_fightinfo = new global::System.Collections.Generic.List<msgFightInfo>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name = @"m_atkhero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<msgFightHero> m_atkhero
        {
            get { return _m_atkhero; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"m_defhero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<msgFightHero> m_defhero
        {
            get { return _m_defhero; }
        }
        [global::ProtoBuf.ProtoMember(3, Name = @"m_fightinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<msgFightInfo> m_fightinfo
        {
            get { return _m_fightinfo; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// CMD_PVP_C_QueryArenaInfo
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_PVP_C_QueryArenaInfo")]
    public class CMD_PVP_C_QueryArenaInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required like the error codes in the replies: u_userid is written even when it is 0.
        /// </summary>
        private uint _u_userid;
        /// <summary>
        /// An optional string at field 2 that is skipped when empty. A request carrying only a user
        /// id of 5 encodes as 0x08 0x05.
        /// </summary>
        private string _s_dynamicpass = string.Empty;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_userid
        {
            get { return _u_userid; }
            set { _u_userid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"s_dynamicpass", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute("")]
        public string s_dynamicpass
        {
            get { return _s_dynamicpass; }
            set { _s_dynamicpass = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// CMD_PVP_S_QueryArenaInfo
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CMD_PVP_S_QueryArenaInfo")]
    public class CMD_PVP_S_QueryArenaInfo : global::ProtoBuf.IExtensible
    {
        private uint _u_errorcode;
        /// <summary>
        /// A nested message at field 2 that starts null, matching DefaultValue(null). While it is
        /// null it is not written, and a reader that sees no field 2 leaves it null, so code
        /// reading m_arenainfo gets null whenever the sender left it unset.
        /// </summary>
        private msgArenaInfo _m_arenainfo = null;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"u_errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get { return _u_errorcode; }
            set { _u_errorcode = value; }
        }
        /// <summary>
        /// Written as a length-delimited submessage with tag 0x12. Its payload is msgArenaInfo's
        /// own encoded fields, including the nested user list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"m_arenainfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public msgArenaInfo m_arenainfo
        {
            get { return _m_arenainfo; }
            set { _m_arenainfo = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // The same lazy extension store as the other contracts. Unknown tags inside the nested
            // msgArenaInfo are kept by that object's own store, not by this one.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
