/*
 * Defines protobuf-net message contracts that hold only data, with no logic: each class maps uint
 * fields (and in one case a string) to fixed protobuf tags, and ProtoBuf's serializer does all
 * reading and writing. Every class also implements IExtensible, so tags it does not declare are
 * kept on read and written back out. Error-code fields come in two kinds: some are marked
 * required, so they are always emitted, and the others are optional with a default of 0. Paired
 * names such as CMD_AT_C_RegUser and CMD_AT_S_RegUser carry u_userid under different tag numbers.
 */
namespace CMD_ActiveServer
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using ProtoBuf;

    /// <summary>
    /// u_errorcode is required here, so the serializer writes tag 1 even when the code is 0, and a
    /// success reply still carries the field explicitly.
    /// </summary>
    [Serializable, ProtoContract(Name="CMD_AT_S_OperateResult")]
    public class CMD_AT_S_OperateResult : IExtensible
    {
        private uint _u_errorcode;
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare; it stays null until
        /// the serializer asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="u_errorcode", DataFormat=DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get => 
                this._u_errorcode;
            set => 
                this._u_errorcode = value;
        }

        /// <summary>
        /// Passes the slot by ref so Extensible can create it on first demand; the explicit
        /// interface implementation keeps it off the class's public members.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name="CMD_AT_S_Error")]
    public class CMD_AT_S_Error : IExtensible
    {
        private uint _u_errorcode;
        private IExtension extensionObject;

        /// <summary>
        /// Unlike the required code in CMD_AT_S_OperateResult, this one is optional with default 0:
        /// a code of 0 is not written, and a missing tag reads back as 0, so absent and zero look
        /// the same.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="u_errorcode", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_errorcode
        {
            get => 
                this._u_errorcode;
            set => 
                this._u_errorcode = value;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name="CMD_AT_C_RegUser")]
    public class CMD_AT_C_RegUser : IExtensible
    {
        private uint _u_userid;
        private IExtension extensionObject;

        /// <summary>
        /// Optional with default 0, so a user id of 0 is left out of the message and a missing tag
        /// leaves the property at 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="u_userid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_userid
        {
            get => 
                this._u_userid;
            set => 
                this._u_userid = value;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name="CMD_AT_S_RegUser")]
    public class CMD_AT_S_RegUser : IExtensible
    {
        private uint _u_errorcode;
        private uint _u_userid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="u_errorcode", DataFormat=DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get => 
                this._u_errorcode;
            set => 
                this._u_errorcode = value;
        }

        /// <summary>
        /// The user id sits at tag 2 here but at tag 1 in CMD_AT_C_RegUser; matching on the wire
        /// goes by tag number, so these numbers must not be swapped between the two classes.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="u_userid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_userid
        {
            get => 
                this._u_userid;
            set => 
                this._u_userid = value;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name="CMD_AT_C_UnregUser")]
    public class CMD_AT_C_UnregUser : IExtensible
    {
        private uint _u_userid;
        private IExtension extensionObject;

        /// <summary>
        /// Same layout as CMD_AT_C_RegUser: one optional uint at tag 1 that is omitted when it is
        /// 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="u_userid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_userid
        {
            get => 
                this._u_userid;
            set => 
                this._u_userid = value;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name="CMD_AT_S_LogonError")]
    public class CMD_AT_S_LogonError : IExtensible
    {
        private uint _u_errorcode;
        private IExtension extensionObject;

        /// <summary>
        /// Required like CMD_AT_S_OperateResult's code, so 0 is still written.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="u_errorcode", DataFormat=DataFormat.TwosComplement)]
        public uint u_errorcode
        {
            get => 
                this._u_errorcode;
            set => 
                this._u_errorcode = value;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name="msgCardRank")]
    public class msgCardRank : IExtensible
    {
        private uint _u_headid;
        private uint _u_headframe;
        private uint _u_score;
        private uint _u_wincount;
        private uint _u_grade;
        private IExtension extensionObject;
        /// <summary>
        /// Starts as an empty string rather than null, so an unset nickname reads as empty; the
        /// setter still accepts null, which the serializer then skips.
        /// </summary>
        private string _s_nickname = string.Empty;

        [ProtoMember(1, IsRequired=false, Name="s_nickname", DataFormat=DataFormat.Default), DefaultValue("")]
        public string s_nickname
        {
            get => 
                this._s_nickname;
            set => 
                this._s_nickname = value;
        }

        /// <summary>
        /// Tags 2 through 6 are optional uint varints: any of them left at 0 is omitted from the
        /// output, and a tag missing from input leaves that property at 0.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="u_headid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_headid
        {
            get => 
                this._u_headid;
            set => 
                this._u_headid = value;
        }

        [ProtoMember(3, IsRequired=false, Name="u_headframe", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_headframe
        {
            get => 
                this._u_headframe;
            set => 
                this._u_headframe = value;
        }

        [ProtoMember(4, IsRequired=false, Name="u_score", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_score
        {
            get => 
                this._u_score;
            set => 
                this._u_score = value;
        }

        [ProtoMember(5, IsRequired=false, Name="u_wincount", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_wincount
        {
            get => 
                this._u_wincount;
            set => 
                this._u_wincount = value;
        }

        [ProtoMember(6, IsRequired=false, Name="u_grade", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public uint u_grade
        {
            get => 
                this._u_grade;
            set => 
                this._u_grade = value;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
