namespace PublicMessage
{
	/// <summary>
	/// Main code 205, the item bag, and the sub code of its query reply. The module's messages are
	/// numbered in order, request then reply: QueryItemBag 1/2, TidyItemBag 3/4, UseItem 5/6,
	/// ExtendItemBag 7/8, EquipUpgrade 9/10, EquipCompose 11/12, EquipDecompose 13/14, ItemSale
	/// 15/16, RuneDecompose 17/18 (written as 205/17 and 205/18 in RuneManager), HeroChipCompose
	/// 19/20, RuneUpgrade 21/22, DrawCard 23/24. Values stay below 256 (MainCtroller casts them to
	/// byte).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = "MSG_ITEM")]
	public enum MSG_ITEM
	{
		[global::ProtoBuf.ProtoEnum(Name = "MSG_GS_Item_ID", Value = 205)]
		MSG_GS_Item_ID = 205,
		/// <summary>
		/// CMD_GS_S_QueryItemBag, the reply to CMD_GS_C_QueryItemBag (sub 1); a bag may come in
		/// several packets, the last with u_issendover 1.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "MSG_GS_HeroItemBagInfo", Value = 2)]
		MSG_GS_HeroItemBagInfo = 2,
	}
}
