namespace PacketDefine
{
    /// <summary>
    /// Main code of the shop module (ShopManager): 217, a number the code does not write, kept
    /// apart from the other modules' main codes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "ClientToGame_Shop_CMD")]
    public enum ClientToGame_Shop_CMD
    {
        [global::ProtoBuf.ProtoEnum(Name = "D_GSC_SHOP_CMD", Value = 217)]
        D_GSC_SHOP_CMD = 217,
    }

    /// <summary>
    /// Sub codes of the shop module, request then reply in the order of the letters: buy
    /// (CMD_GS_C_BuyShopItem / CMD_GS_S_BuyShopItem) 1/2, query (CMD_GS_C_QueryShopInfo /
    /// CMD_GS_S_QueryShopInfo) 3/4, restock (CMD_GS_C_RefreshShop) 5.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "Client2Game_Shop_SubCMD")]
    public enum Client2Game_Shop_SubCMD
    {
        [global::ProtoBuf.ProtoEnum(Name = "A_GSC_C_BUYSHOP", Value = 1)]
        A_GSC_C_BUYSHOP = 1,
        [global::ProtoBuf.ProtoEnum(Name = "A_GSC_S_BUYSHOP", Value = 2)]
        A_GSC_S_BUYSHOP = 2,
        [global::ProtoBuf.ProtoEnum(Name = "B_GSC_C_QUERYSHOP", Value = 3)]
        B_GSC_C_QUERYSHOP = 3,
        [global::ProtoBuf.ProtoEnum(Name = "B_GSC_S_QUERYSHOP", Value = 4)]
        B_GSC_S_QUERYSHOP = 4,
        [global::ProtoBuf.ProtoEnum(Name = "C_GSC_C_REFRESHSHOP", Value = 5)]
        C_GSC_C_REFRESHSHOP = 5,
    }
}
