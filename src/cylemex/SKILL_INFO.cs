/*
 * Holds one record of 73 numbered values that protobuf-net reads from and writes to the protobuf
 * wire format, with no logic beyond plain property getters and setters. Each private field backs a
 * public property whose ProtoMember number is its tag on the wire and whose DataFormat fixes its
 * encoding. Apart from ID, every member carries a DefaultValue equal to its field's initial value,
 * so zero, false and empty values are left off the wire and a field absent from the input keeps
 * that initial value. Fields with numbers not declared here are held by the extension object and
 * written back on the next serialization.
 */
using UnityEngine;
using ProtoBuf;

namespace cylemex
{
	/// <summary>
	/// The Name in ProtoContract is only the message name used for schema generation; the wire data
	/// carries field numbers, not names, so renaming the class or a property leaves stored data
	/// readable, while changing any ProtoMember number does not.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"SKILL_INFO")]
	public class SKILL_INFO : IExtensible
	{
		/// <summary>
		/// Member 1 is the only one marked IsRequired and the only one without a DefaultValue, so
		/// protobuf-net writes it even when it is 0; an ID of 0 still costs two bytes, one for the
		/// tag ((1 &lt;&lt; 3) | 0 = 8) and one for the varint 0.
		/// </summary>
		private uint _ID;
		[ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set{ _ID = value;}
		}

		/// <summary>
		/// Ints under TwosComplement are written as plain varints: 5 takes one byte, but a negative
		/// value is sign-extended to 64 bits, so -1 takes ten bytes. Because the DefaultValue is 0,
		/// a skl_type of 0 is not written and reads back as 0 from the field's initial value.
		/// </summary>
		private int _skl_type;
		[ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int skl_type
		{
			get { return _skl_type; }
			set{ _skl_type = value;}
		}

		/// <summary>
		/// Strings start as string.Empty to match DefaultValue(""), so an empty string is skipped
		/// on write and an absent field still yields an empty string. A null assigned through the
		/// setter is stored as given and the getter then returns null. A written string is
		/// length-prefixed UTF-8 after a one-byte tag ((3 &lt;&lt; 3) | 2 = 26).
		/// </summary>
		private string _integrated_skl = string.Empty;
		[ProtoMember(3, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string integrated_skl
		{
			get { return _integrated_skl; }
			set{ _integrated_skl = value;}
		}

		
		
		/// <summary>
		/// Declared as int, so any int value is stored and round-tripped; like every setter in this
		/// class, nothing here checks or limits the range.
		/// </summary>
		private int _if_triggering;
		[ProtoMember(4, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int if_triggering
		{
			get { return _if_triggering; }
			set{ _if_triggering = value;}
		}

		/// <summary>
		/// Members 5 to 11 share the same int layout and handling; each setter stores the value
		/// exactly as given, so a caller can set them in any order and none depends on another.
		/// </summary>
		private int _triggering_target;
		[ProtoMember(5, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int triggering_target
		{
			get { return _triggering_target; }
			set{ _triggering_target = value;}
		}

		
		private int _triggering_area;
		[ProtoMember(6, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int triggering_area
		{
			get { return _triggering_area; }
			set{ _triggering_area = value;}
		}

		private int _triggering_impact_area;
		[ProtoMember(7, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int triggering_impact_area
		{
			get { return _triggering_impact_area; }
			set{ _triggering_impact_area = value;}
		}

		private int _triggering_nature;
		[ProtoMember(8, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int triggering_nature
		{
			get { return _triggering_nature; }
			set{ _triggering_nature = value;}
		}

		private int _triggering_relation;
		[ProtoMember(9, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int triggering_relation
		{
			get { return _triggering_relation; }
			set{ _triggering_relation = value;}
		}

		private int _triggering_type;
		[ProtoMember(10, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int triggering_type
		{
			get { return _triggering_type; }
			set{ _triggering_type = value;}
		}

		private int _triggering_value;
		[ProtoMember(11, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int triggering_value
		{
			get { return _triggering_value; }
			set{ _triggering_value = value;}
		}

		/// <summary>
		/// attack_range (12) and range (13) are separate members with separate tags; data written
		/// under one number is never read into the other.
		/// </summary>
		private int _attack_range;
		[ProtoMember(12, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int attack_range
		{
			get { return _attack_range; }
			set{ _attack_range = value;}
		}

		private int _range;
		[ProtoMember(13, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int range
		{
			get { return _range; }
			set{ _range = value;}
		}

		private int _target;
		[ProtoMember(14, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int target
		{
			get { return _target; }
			set{ _target = value;}
		}

		private int _skl_area;
		[ProtoMember(15, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int skl_area
		{
			get { return _skl_area; }
			set{ _skl_area = value;}
		}

		/// <summary>
		/// From member 16 on, the tag no longer fits in one byte: (16 &lt;&lt; 3) | 0 = 128 needs a
		/// two-byte varint, so each nonzero value here costs at least three bytes.
		/// </summary>
		private int _skl_num;
		[ProtoMember(16, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int skl_num
		{
			get { return _skl_num; }
			set{ _skl_num = value;}
		}

		private int _select;
		[ProtoMember(17, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int select
		{
			get { return _select; }
			set{ _select = value;}
		}

		private int _hurt_times;
		[ProtoMember(18, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int hurt_times
		{
			get { return _hurt_times; }
			set{ _hurt_times = value;}
		}

		/// <summary>
		/// An empty space_skill is skipped, while a value such as "ab" costs five bytes: two for
		/// the tag ((19 &lt;&lt; 3) | 2 = 154), one for the length 2 and two for the text.
		/// </summary>
		private string _space_skill = string.Empty;
		[ProtoMember(19, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string space_skill
		{
			get { return _space_skill; }
			set{ _space_skill = value;}
		}

		private int _confine;
		[ProtoMember(20, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int confine
		{
			get { return _confine; }
			set{ _confine = value;}
		}

		private int _base_type;
		[ProtoMember(21, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int base_type
		{
			get { return _base_type; }
			set{ _base_type = value;}
		}

		private int _hurt_from;
		[ProtoMember(22, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int hurt_from
		{
			get { return _hurt_from; }
			set{ _hurt_from = value;}
		}

		private int _basehurt_type;
		[ProtoMember(23, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int basehurt_type
		{
			get { return _basehurt_type; }
			set{ _basehurt_type = value;}
		}

		private int _base_value;
		[ProtoMember(24, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int base_value
		{
			get { return _base_value; }
			set{ _base_value = value;}
		}

		private int _real_value;
		[ProtoMember(25, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int real_value
		{
			get { return _real_value; }
			set{ _real_value = value;}
		}

		private int _to_career;
		[ProtoMember(26, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int to_career
		{
			get { return _to_career; }
			set{ _to_career = value;}
		}

		private int _to_career_value;
		[ProtoMember(27, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int to_career_value
		{
			get { return _to_career_value; }
			set{ _to_career_value = value;}
		}

		/// <summary>
		/// effect is uint rather than int; under TwosComplement a uint is the plain varint of its
		/// value, so it never takes the ten-byte negative form, and 300, for example, encodes in
		/// two bytes after its two-byte tag ((28 &lt;&lt; 3) | 0 = 224).
		/// </summary>
		private uint _effect;
		[ProtoMember(28, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(uint))]
		public uint effect
		{
			get { return _effect; }
			set{ _effect = value;}
		}

		/// <summary>
		/// Floats use FixedSize: four bytes after a two-byte tag ((29 &lt;&lt; 3) | 5 = 237), so
		/// any nonzero value costs six bytes whatever its size, while 0.0 equals the DefaultValue
		/// and is not written.
		/// </summary>
		private float _effect_times;
		[ProtoMember(29, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float effect_times
		{
			get { return _effect_times; }
			set{ _effect_times = value;}
		}

		private int _camp_ef_nature;
		[ProtoMember(30, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int camp_ef_nature
		{
			get { return _camp_ef_nature; }
			set{ _camp_ef_nature = value;}
		}

		/// <summary>
		/// Stored as a float under the same FixedSize rule; the class neither scales nor clamps it,
		/// so whatever number a caller sets, such as 0.25 or 25, is written and read back
		/// unchanged.
		/// </summary>
		private float _camp_ef_percentage;
		[ProtoMember(31, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float camp_ef_percentage
		{
			get { return _camp_ef_percentage; }
			set{ _camp_ef_percentage = value;}
		}

		private int _camp_ef_num;
		[ProtoMember(32, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int camp_ef_num
		{
			get { return _camp_ef_num; }
			set{ _camp_ef_num = value;}
		}

		private float _times_value;
		[ProtoMember(33, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float times_value
		{
			get { return _times_value; }
			set{ _times_value = value;}
		}

		private int _buff_from;
		[ProtoMember(34, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int buff_from
		{
			get { return _buff_from; }
			set{ _buff_from = value;}
		}

		private string _buff_nature = string.Empty;
		[ProtoMember(35, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string buff_nature
		{
			get { return _buff_nature; }
			set{ _buff_nature = value;}
		}

		private int _buff_nature_type;
		[ProtoMember(36, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int buff_nature_type
		{
			get { return _buff_nature_type; }
			set{ _buff_nature_type = value;}
		}

		/// <summary>
		/// buff_nature_value is a string, not a number, so it travels as length-prefixed UTF-8 text
		/// and nothing in this class parses or checks its content.
		/// </summary>
		private string _buff_nature_value = string.Empty;
		[ProtoMember(37, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string buff_nature_value
		{
			get { return _buff_nature_value; }
			set{ _buff_nature_value = value;}
		}

		private int _buff_nature_limit;
		[ProtoMember(38, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int buff_nature_limit
		{
			get { return _buff_nature_limit; }
			set{ _buff_nature_limit = value;}
		}

		private float _buff_nature_times;
		[ProtoMember(39, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float buff_nature_times
		{
			get { return _buff_nature_times; }
			set{ _buff_nature_times = value;}
		}

		/// <summary>
		/// A float keeps about seven significant decimal digits, so a value such as 0.1 is stored
		/// as the nearest float and reads back as that float, not as the double 0.1.
		/// </summary>
		private float _skill_CD;
		[ProtoMember(40, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float skill_CD
		{
			get { return _skill_CD; }
			set{ _skill_CD = value;}
		}

		private int _skill_style;
		[ProtoMember(41, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		 [System.ComponentModel.DefaultValue(default(int))]
		public int skill_style
		{
			get { return _skill_style; }
			set{ _skill_style = value;}
		}

		private string _special_takedamage = string.Empty;
		[ProtoMember(42, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string special_takedamage
		{
			get { return _special_takedamage; }
			set{ _special_takedamage = value;}
		}

		/// <summary>
		/// Members 43 to 45 are three floats with identical handling; decoding matches by tag, not
		/// by position, so a zero omitted from one of them never shifts the values of the others.
		/// </summary>
		private float _special_value1;
		[ProtoMember(43, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float special_value1
		{
			get { return _special_value1; }
			set{ _special_value1 = value;}
		}

		private float _special_value2;
		[ProtoMember(44, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float special_value2
		{
			get { return _special_value2; }
			set{ _special_value2 = value;}
		}

		private float _special_value3;
		[ProtoMember(45, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float special_value3
		{
			get { return _special_value3; }
			set{ _special_value3 = value;}
		}

		/// <summary>
		/// protobuf-net writes members in ascending tag order but accepts them in any order on
		/// read, and when a field such as cast_act appears twice in the input, the last value wins.
		/// </summary>
		private string _cast_act = string.Empty;
		[ProtoMember(46, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string cast_act
		{
			get { return _cast_act; }
			set{ _cast_act = value;}
		}

		private string _attack_act = string.Empty;
		[ProtoMember(47, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string attack_act
		{
			get { return _attack_act; }
			set{ _attack_act = value;}
		}

		private string _buff_act = string.Empty;
		[ProtoMember(48, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string buff_act
		{
			get { return _buff_act; }
			set{ _buff_act = value;}
		}

		private string _effect_act = string.Empty;
		[ProtoMember(49, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string effect_act
		{
			get { return _effect_act; }
			set{ _effect_act = value;}
		}

		private float _ready_skill;
		[ProtoMember(50, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float ready_skill
		{
			get { return _ready_skill; }
			set{ _ready_skill = value;}
		}

		private float _play_skill_blacktime;
		[ProtoMember(51, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float play_skill_blacktime
		{
			get { return _play_skill_blacktime; }
			set{ _play_skill_blacktime = value;}
		}

		private float _play_skill;
		[ProtoMember(52, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		 [System.ComponentModel.DefaultValue(default(float))]
		public float play_skill
		{
			get { return _play_skill; }
			set{ _play_skill = value;}
		}

		private string _name_str = string.Empty;
		[ProtoMember(53, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string name_str
		{
			get { return _name_str; }
			set{ _name_str = value;}
		}

		/// <summary>
		/// The length prefix counts UTF-8 bytes, not characters, so a character that needs three
		/// bytes in UTF-8 adds three to the length of desc on the wire.
		/// </summary>
		private string _desc = string.Empty;
		[ProtoMember(54, IsRequired = false, DataFormat = DataFormat.Default)]
		 [System.ComponentModel.DefaultValue("")]
		public string desc
		{
			get { return _desc; }
			set{ _desc = value;}
		}

		/// <summary>
		/// A bool with DataFormat.Default is written as the varint 0 or 1; false matches the
		/// DefaultValue and is left out, so true costs three bytes, a two-byte tag ((55 &lt;&lt; 3)
		/// | 0 = 440) and a one-byte 1.
		/// </summary>
		private bool _if_decide;
		[ProtoMember(55, IsRequired = false, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(default(bool))]
		public bool if_decide
		{
			get { return _if_decide; }
			set{ _if_decide = value;}
		}
		
		private int _enemy_type;
		[ProtoMember(56, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int enemy_type
		{
			get { return _enemy_type; }
			set{ _enemy_type = value;}
		}
		
		private int _relation;
		[ProtoMember(57, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int relation
		{
			get { return _relation; }
			set{ _relation = value;}
		}
		
		private int _nature_type;
		[ProtoMember(58, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int nature_type
		{
			get { return _nature_type; }
			set{ _nature_type = value;}
		}
		
		private float _nature_value;
		[ProtoMember(59, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float nature_value
		{
			get { return _nature_value; }
			set{ _nature_value = value;}
		}
		
		private bool _decide_self;
		[ProtoMember(60, IsRequired = false, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(default(bool))]
		public bool decide_self
		{
			get { return _decide_self; }
			set{ _decide_self = value;}
		}
		
		private int _contrast_type;
		[ProtoMember(61, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int contrast_type
		{
			get { return _contrast_type; }
			set{ _contrast_type = value;}
		}
		
		private int _relation_self;
		[ProtoMember(62, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int relation_self
		{
			get { return _relation_self; }
			set{ _relation_self = value;}
		}
		
		private int _nature_type_self;
		[ProtoMember(63, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int nature_type_self
		{
			get { return _nature_type_self; }
			set{ _nature_type_self = value;}
		}
		
		private float _contrast_value;
		[ProtoMember(64, IsRequired = false, DataFormat = DataFormat.FixedSize)]
		[System.ComponentModel.DefaultValue(default(float))]
		public float contrast_value
		{
			get { return _contrast_value; }
			set{ _contrast_value = value;}
		}
		
		/// <summary>
		/// Like effect, call_type is uint, so a value above int.MaxValue, such as 3000000000, still
		/// round-trips, taking a five-byte varint after its two-byte tag.
		/// </summary>
		private uint _call_type;
		[ProtoMember(65, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(uint))]
		public uint call_type
		{
			get { return _call_type; }
			set{ _call_type = value;}
		}
		
		private int _call_num;
		[ProtoMember(66, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int call_num
		{
			get { return _call_num; }
			set{ _call_num = value;}
		}
		
		/// <summary>
		/// Members 67 to 72 are six ints handled the same way; each is written and read
		/// independently, so a caller can set any subset and the rest decode as 0.
		/// </summary>
		private int _value1;
		[ProtoMember(67, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int value1
		{
			get { return _value1; }
			set{ _value1 = value;}
		}

		private int _value2;
		[ProtoMember(68, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int value2
		{
			get { return _value2; }
			set{ _value2 = value;}
		}
		
		private int _value3;
		[ProtoMember(69, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int value3
		{
			get { return _value3; }
			set{ _value3 = value;}
		}
		
		private int _value4;
		[ProtoMember(70, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int value4
		{
			get { return _value4; }
			set{ _value4 = value;}
		}
		
		private int _value5;
		[ProtoMember(71, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int value5
		{
			get { return _value5; }
			set{ _value5 = value;}
		}
		
		private int _value6;
		[ProtoMember(72, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int value6
		{
			get { return _value6; }
			set{ _value6 = value;}
		}
		
		/// <summary>
		/// Member 73 is the highest number declared; a new member needs a number not used above,
		/// since reusing one would make existing data decode into the wrong property.
		/// </summary>
		private string _skill_icon = string.Empty;
		[ProtoMember(73, IsRequired = false, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string skill_icon
		{
			get { return _skill_icon; }
			set{ _skill_icon = value;}
		}

		/// <summary>
		/// Stays null until protobuf-net asks for it with createIfMissing set; it then holds the
		/// fields whose numbers match no member above, so they are written back out instead of
		/// being dropped.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Implemented explicitly, so it is reachable only through an IExtensible reference; the
		/// field is passed by ref so the shared helper can create the extension object and store it
		/// back here.
		/// </summary>
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
