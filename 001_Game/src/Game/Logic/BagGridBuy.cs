namespace Game.Logic
{
    /// <summary>
    /// 购买背包格子的单个数据
    /// </summary>
    public class BagGridBuy
    {
        public int price;                       //!< 购买价格
        public int Type;                        //!< 购买金币类型
    }
}
