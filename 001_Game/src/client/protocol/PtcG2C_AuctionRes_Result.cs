namespace client.protocol
{
    // m_wResult codes of the auction replies (PtcG2CRes_Auction*); values chosen, Success = 0.
    public enum PtcG2C_AuctionSaleItemRes_Result : ushort
    {
        Success = 0,
        NotEnoughMoney = 1,
        ItemLocked = 2,
        Timeout = 3,
    }

    public enum PtcG2C_AuctionSaleMoneyRes_Result : ushort
    {
        Success = 0,
        NotEnoughMoney = 1,
    }

    public enum PtcG2C_AuctionItemDetailRes_Result : ushort
    {
        Success = 0,
        NoAuctionList = 1,
    }

    public enum PtcG2C_AuctionBuyItemRes_Result : ushort
    {
        Success = 0,
        NotEnoughMoney = 1,
        Exceed = 2,
        CantBuyMyself = 3,
        NoAuctionList = 4,
    }

    public enum PtcG2C_AuctionBuyMoneyRes_Result : ushort
    {
        Success = 0,
        NotEnoughMoney = 1,
        Exceed = 2,
        NoAuctionList = 3,
        CantBuyMyself = 4,
    }

    public enum PtcG2C_AuctionDeleteRes_Result : ushort
    {
        Success = 0,
        NoAuctionList = 1,
    }
}
