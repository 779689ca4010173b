namespace Game
{
    // Goods kinds of a shop commodity (CommodityInfo.m_dwGoodsType) as the top-up shop tabs sort them.
    public enum eShopType : uint
    {
        SPTHEM = 1,
        ZHUANGBEI = 2,
        FU = 3,
    }
}
