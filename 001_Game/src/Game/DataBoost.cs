/*
 * Holds one enhancement level's settings in properties that only Deserialize and CorrectString can
 * set. Serialize and Deserialize walk the fields in the same fixed order, with PpTip as the only
 * string in third place among the ints, so a packet written by one reads back through the other.
 * CorrectString is a separate step after reading that replaces the tip with the text the string
 * reader returns for it.
 */
namespace Game
{
    public class DataBoost : IDynamicData
    {
        public int BoostLv { get; private set; }
        public int BoostPp { get; private set; }
        public string PpTip { get; private set; }
        // 强化加成
        public int BoostAttr { get; private set; }
        public int CrystalID { get; private set; }
        public int CrystalNums { get; private set; }
        public int BoostMoney { get; private set; }
        public int BoostGold { get; private set; }
        public int BoostPk { get; private set; }
        public int MustLvUp { get; private set; }
        public int NeedLv { get; private set; }
        public int NeedVipLv { get; private set; }
        // 失败补偿
        public int ReturnMoney { get; private set; }
        public int ReturnGold { get; private set; }
        public int ReturnItem { get; private set; }
        public int ReturnItemNums { get; private set; }

        public int BoostEffect { get; private set; }

        public int Luck { get; private set; }

        /// <summary>
        /// Writes in exactly the order Deserialize reads, so adding, removing or reordering a field
        /// here without the same change there shifts every later value onto the wrong property.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(BoostLv);
            packet.Write(BoostPp);
            packet.Write(PpTip);
            packet.Write(BoostAttr);
            packet.Write(CrystalID);
            packet.Write(CrystalNums);
            packet.Write(BoostMoney);
            packet.Write(BoostGold);
            packet.Write(BoostPk);
            packet.Write(MustLvUp);
            packet.Write(NeedLv);
            packet.Write(NeedVipLv);
            packet.Write(ReturnMoney);
            packet.Write(ReturnGold);
            packet.Write(ReturnItem);
            packet.Write(ReturnItemNums);
            packet.Write(BoostEffect);
            packet.Write(Luck);
        }

        /// <summary>
        /// Reads by position with no field tags, so the packet must have been written with this
        /// same layout and field count.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            BoostLv         = packet.ReadInt32();
            BoostPp         = packet.ReadInt32();
            PpTip           = packet.ReadString();
            BoostAttr       = packet.ReadInt32();
            CrystalID       = packet.ReadInt32();
            CrystalNums     = packet.ReadInt32();
            BoostMoney      = packet.ReadInt32();
            BoostGold       = packet.ReadInt32();
            BoostPk         = packet.ReadInt32();
            MustLvUp        = packet.ReadInt32();
            NeedLv          = packet.ReadInt32();
            NeedVipLv       = packet.ReadInt32();
            ReturnMoney     = packet.ReadInt32();
            ReturnGold      = packet.ReadInt32();
            ReturnItem      = packet.ReadInt32();
            ReturnItemNums  = packet.ReadInt32();
            BoostEffect     = packet.ReadInt32();
            Luck            = packet.ReadInt32();
        }

        /// <summary>
        /// Uses the current PpTip as the lookup key, so it belongs after Deserialize; a second call
        /// would look up the already replaced text as a key.
        /// </summary>
        public void CorrectString(StringFileReader reader)
        {
            PpTip = reader.GetString(PpTip);
        }
    }
}
