/*
 * Describes a protobuf-net contract for cached state: a repeated list of
 * PublicMessage.msgServerInfo entries, an AI flag, a list of uint dialog IDs and a signed speed
 * value. Unknown tags round-trip through the IExtensible slot, and the numbering skips tags 2 to
 * 5.
 */
namespace Ixnotia
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="CacheData")]
    public class CacheData : IExtensible
    {
        private bool _EnableAI;
        private int _GameSpeed;
        private IExtension extensionObject;
        /// <summary>
        /// Both lists are readonly and exposed without setters, so deserializing appends into the
        /// existing list instead of replacing it; reading into a non-empty instance merges the
        /// entries.
        /// </summary>
        private readonly List<PublicMessage.msgServerInfo> _ServerInfo = new List<PublicMessage.msgServerInfo>();
        private readonly List<uint> _ShowedDialogID = new List<uint>();

        [ProtoMember(1, Name="ServerInfo", DataFormat=DataFormat.Default)]
        public List<PublicMessage.msgServerInfo> ServerInfo =>
            this._ServerInfo;

        [ProtoMember(6, IsRequired=false, Name="EnableAI", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool EnableAI
        {
            get => 
                this._EnableAI;
            set => 
                this._EnableAI = value;
        }

        /// <summary>
        /// Not marked packed, so each ID is written under its own tag.
        /// </summary>
        [ProtoMember(7, Name="ShowedDialogID", DataFormat=DataFormat.TwosComplement)]
        public List<uint> ShowedDialogID =>
            this._ShowedDialogID;

        /// <summary>
        /// Signed varint: 0 is omitted, and a negative speed takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="GameSpeed", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int GameSpeed
        {
            get => 
                this._GameSpeed;
            set => 
                this._GameSpeed = value;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
