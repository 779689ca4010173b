/*
 * Holds one VIP tier as sent by the server: the experience needed, purchase limits, free sweep
 * items, the auto-battle flag, and gold and reward multipliers for the tower and exploration
 * modes. Deserialize fills every property from a DynamicPacket, and Serialize writes them back in
 * exactly the same order and with the same types. The two methods together define the wire layout,
 * so any change to one must be mirrored in the other. CorrectString then replaces the stored
 * privilege description with whatever the supplied StringFileReader returns for it. It only makes
 * sense after Deserialize has set that value.
 */
namespace Game
{
    /// <summary>
    /// Every property has a private setter, so Deserialize is the only way values enter an
    /// instance, and CorrectString is the only thing that changes one afterwards.
    /// </summary>
    public class DataVip : IDynamicData
    {
        /// <summary>
        ///     VIPID
        /// </summary>
        public int Level { get; private set; }               
        /// <summary>
        ///     达到等级需求的VIP经验
        /// </summary>
        public int VipExp { get; private set; }               
        /// <summary>
        ///     vip特权描述
        /// </summary>
        public string PrivilegeDec { get; private set; }      
        /// <summary>
        ///     每周限购次数
        /// </summary>
        public int WeekLimit { get; private set; }            
        /// <summary>
        ///     免费扫荡道具Id
        /// </summary>
        public int[] ItemId { get; private set; }             
        /// <summary>
        ///     免费扫荡道具数量
        /// </summary>
        public int[] ItemNum { get; private set; }            
        /// <summary>
        ///     每1秒需要消耗的扫荡灵气
        /// </summary>
        public int CostMagicPerSecond { get; private set; }   
        /// <summary>
        ///     免费扫荡券的数量
        /// </summary>
        public int RaidCoupon { get; private set; }           
        /// <summary>
        ///     购买次数上限
        /// </summary>
        public int ApLimit { get; private set; }              
        /// <summary>
        ///     自动战斗开关 True = 开启， False = 关闭
        /// </summary>
        public bool AntoBattle { get; private set; }          
        /// <summary>
        ///     无尽试炼完美通关奖励积分
        /// </summary>
        public int EndlessTowerScore { get; private set; }    
        /// <summary>
        ///     打金倍率
        /// </summary>
        public int HitGold { get; private set; }              
        /// <summary>
        ///     探险铜钱产出倍数, <see cref="Exploration.Apply"/>
        /// </summary>
        public int ExploreGold { get; private set; }          
        /// <summary>
        ///     探险元宝产出倍数, <see cref="Exploration.Apply"/>
        /// </summary>
        public int ExploreGem { get; private set; }           
        /// <summary>
        ///     探险上限, <see cref="Exploration.Apply"/>
        /// </summary>
        public int TreasureNum { get; private set; }          
        /// <summary>
        ///     探险精英获得的铜钱增加
        /// </summary>
        public float Type1_MoneyAdd { get; private set; }         
        /// <summary>
        ///     探险精英获得的经验增加
        /// </summary>
        public float Type1_ExpAdd { get; private set; }           
        /// <summary>
        ///     探险精英获得的元宝增加
        /// </summary>
        public float Type1_GoldAdd { get; private set; }          
        /// <summary>
        ///     探险普通获得的铜钱增加
        /// </summary>
        public float Type2_MoneyAdd { get; private set; }         
        /// <summary>
        ///     探险普通获得的经验增加
        /// </summary>
        public float Type2_ExpAdd { get; private set; }           
        /// <summary>
        ///     探险普通获得的元宝增加
        /// </summary>
        public float Type2_GoldAdd { get; private set; }          
        /// <summary>
        ///     探险生存1获得的铜钱增加
        /// </summary>
        public float Type3_MoneyAdd { get; private set; }         
        /// <summary>
        ///     探险生存1获得的经验增加
        /// </summary>
        public float Type3_ExpAdd { get; private set; }           
        /// <summary>
        ///     探险生存1获得的元宝增加
        /// </summary>
        public float Type3_GoldAdd { get; private set; }          
        /// <summary>
        ///     探险生存2获得的铜钱增加
        /// </summary>
        public float Type4_MoneyAdd { get; private set; }         
        /// <summary>
        ///     探险生存2获得的经验增加
        /// </summary>
        public float Type4_ExpAdd { get; private set; }           
        /// <summary>
        ///     探险生存2获得的元宝增加
        /// </summary>
        public float Type4_GoldAdd { get; private set; }          
        /// <summary>
        ///     探险致死获得的铜钱增加
        /// </summary>
        public float Type5_MoneyAdd { get; private set; }         
        /// <summary>
        ///     探险致死获得的经验增加
        /// </summary>
        public float Type5_ExpAdd { get; private set; }           
        /// <summary>
        ///     探险致死获得的元宝增加
        /// </summary>
        public float Type5_GoldAdd { get; private set; }
        /// <summary>
        /// VIP直接通关塔
        /// </summary>
        public int TowerVipMoney { get; private set; }

        /// <summary>
        /// Each Write call picks its overload from the property's static type: ints, a string, two
        /// int arrays, a bool, then fifteen floats. Reordering a line or changing a property's type
        /// changes the bytes produced.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Level);
            packet.Write(VipExp);
            packet.Write(PrivilegeDec);
            packet.Write(WeekLimit);
            // ItemId and ItemNum go out through the array overload, and Deserialize reads them
            // back with ReadInts, so the two must remain int arrays.
            packet.Write(ItemId);
            packet.Write(ItemNum);
            packet.Write(CostMagicPerSecond);
            packet.Write(RaidCoupon);
             packet.Write(ApLimit);
             packet.Write(AntoBattle);
             packet.Write(EndlessTowerScore);
             packet.Write(HitGold);
             packet.Write(ExploreGold);
             packet.Write(ExploreGem);
             packet.Write(TreasureNum);
             // The fifteen reward bonuses are written as five groups of money, exp and gold, type
             // 1 through 5; Deserialize expects exactly this grouping.
             packet.Write(Type1_MoneyAdd);
             packet.Write(Type1_ExpAdd);
             packet.Write(Type1_GoldAdd);
             packet.Write(Type2_MoneyAdd);
             packet.Write(Type2_ExpAdd);
             packet.Write(Type2_GoldAdd);
             packet.Write(Type3_MoneyAdd);
             packet.Write(Type3_ExpAdd);
             packet.Write(Type3_GoldAdd);
             packet.Write(Type4_MoneyAdd);
             packet.Write(Type4_ExpAdd);
             packet.Write(Type4_GoldAdd);
             packet.Write(Type5_MoneyAdd);
             packet.Write(Type5_ExpAdd);
             packet.Write(Type5_GoldAdd);
            // TowerVipMoney is the last field; a new field has to be added at the same position in
            // both Serialize and Deserialize.
            packet.Write(TowerVipMoney);
        }
        
        /// <summary>
        /// Reads must match Serialize one for one. Reading a float where an int was written, or
        /// skipping a field, misaligns every value that follows, and nothing here checks for that.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            Level = packet.ReadInt32();
            VipExp = packet.ReadInt32();
            PrivilegeDec = packet.ReadString();
            WeekLimit = packet.ReadInt32();
            ItemId = packet.ReadInts();
            ItemNum = packet.ReadInts();
            CostMagicPerSecond = packet.ReadInt32();
            RaidCoupon = packet.ReadInt32();
             ApLimit = packet.ReadInt32();
             // The auto-battle flag is read as a bool, matching the bool overload chosen by
             // Serialize.
             AntoBattle = packet.ReadBoolean();
             EndlessTowerScore = packet.ReadInt32();
             HitGold = packet.ReadInt32();
             ExploreGold = packet.ReadInt32();
             ExploreGem = packet.ReadInt32();
             TreasureNum = packet.ReadInt32();
             // Each bonus is read as a float, unlike the integer multipliers ExploreGold and
             // ExploreGem above.
             Type1_MoneyAdd = packet.ReadFloat();
             Type1_ExpAdd = packet.ReadFloat();
             Type1_GoldAdd = packet.ReadFloat();
             Type2_MoneyAdd = packet.ReadFloat();
             Type2_ExpAdd = packet.ReadFloat();
             Type2_GoldAdd = packet.ReadFloat();
             Type3_MoneyAdd = packet.ReadFloat();
             Type3_ExpAdd = packet.ReadFloat();
             Type3_GoldAdd = packet.ReadFloat();
             Type4_MoneyAdd = packet.ReadFloat();
             Type4_ExpAdd = packet.ReadFloat();
             Type4_GoldAdd = packet.ReadFloat();
             Type5_MoneyAdd = packet.ReadFloat();
             Type5_ExpAdd = packet.ReadFloat();
             Type5_GoldAdd = packet.ReadFloat();
            TowerVipMoney = packet.ReadInt32();
        }

        /// <summary>
        /// Passes the description received from the packet to the reader and keeps its result.
        /// Calling it before Deserialize passes null, because PrivilegeDec has not been set yet.
        /// </summary>
        public void CorrectString(StringFileReader reader)
        {
            this.PrivilegeDec = reader.GetString(this.PrivilegeDec);
        }
    }
}
