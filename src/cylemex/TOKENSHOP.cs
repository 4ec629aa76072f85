/*
 * Describes one row of the real-money shop table as a protobuf-net message with twelve numbered
 * fields, read from tokenshop.bytes through TOKENSHOP_ARRAY. ActivityRules.Table deserializes that
 * file once and caches it by name. The payment order handler accepts a goods id only if some row
 * carries it. GrantPayment then reads the row's price, rewardid, additional and first_acquire to
 * record and reward a paid order. An optional field absent from the wire keeps its initializer,
 * which matches its DefaultValue attribute.
 */
namespace cylemex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TOKENSHOP")]
    public partial class TOKENSHOP : global::ProtoBuf.IExtensible
    {
        public TOKENSHOP() {}
        
        /// <summary>
        /// Required. ExcelReadManager keys TokenShopDic by it.
        /// </summary>
        private uint _id;
        /// <summary>
        /// IsRequired makes protobuf-net write id even when it is 0; the optional members are
        /// skipped while they equal their DefaultValue.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _shoptype = default(uint);
        /// <summary>
        /// The numbers 1 to 12 are each member's identity on the wire, so changing one stops
        /// existing .bytes files from reading into the right member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shoptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint shoptype
        {
            get { return _shoptype; }
            set { _shoptype = value; }
        }
        private string _nameKEY = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nameKEY", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nameKEY
        {
            get { return _nameKEY; }
            set { _nameKEY = value; }
        }
        private string _iconimg = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iconimg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string iconimg
        {
            get { return _iconimg; }
            set { _iconimg = value; }
        }
        /// <summary>
        /// price and oldprice are in hundredths, so 600 shows as 6.
        /// </summary>
        private uint _price = default(uint);
        /// <summary>
        /// GrantPayment adds price / 100, by integer division, to the role's paid-today and
        /// paid-total attributes: 650 adds 6, dropping the remainder, and any price under 100 adds
        /// nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint price
        {
            get { return _price; }
            set { _price = value; }
        }
        private uint _oldprice = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"oldprice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint oldprice
        {
            get { return _oldprice; }
            set { _oldprice = value; }
        }
        private string _rewardid = "";
        /// <summary>
        /// GrantPayment splits this on ';' and parses each piece as a reward id, giving each
        /// nonzero one once; pieces that are "0" or not numbers give nothing. The month card goods
        /// 270001 and 270002 skip it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rewardid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string rewardid
        {
            get { return _rewardid; }
            set { _rewardid = value; }
        }
        private uint _additional = default(uint);
        /// <summary>
        /// Each paid order of goods other than the month cards adds these diamonds. With additional
        /// 60 and first_acquire 300, the first order gives 360 diamonds and every later one 60.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"additional", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint additional
        {
            get { return _additional; }
            set { _additional = value; }
        }
        private string _additional_caption = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"additional_caption", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string additional_caption
        {
            get { return _additional_caption; }
            set { _additional_caption = value; }
        }
        private uint _first_acquire = default(uint);
        /// <summary>
        /// Added only while the goods id is not yet in the role's PaidShopItems, which GrantPayment
        /// fills on the first paid order of this goods.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"first_acquire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint first_acquire
        {
            get { return _first_acquire; }
            set { _first_acquire = value; }
        }
        /// <summary>
        /// exhibition and additional_caption hold "0" when unused.
        /// </summary>
        private string _exhibition = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"exhibition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string exhibition
        {
            get { return _exhibition; }
            set { _exhibition = value; }
        }
        private string _xiaomi = "";
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"xiaomi", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string xiaomi
        {
            get { return _xiaomi; }
            set { _xiaomi = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net creates the extension object on demand and keeps in it any field whose
        /// number this contract lacks, so such fields are written back rather than lost.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
