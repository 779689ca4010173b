/*
 * Carries one sign-in reward record through a DynamicPacket. Deserialize fills the read-only
 * properties from a packet, and Serialize writes them back in the same order. CorrectString then
 * swaps the Tip text for whatever a StringFileReader returns for it.
 */
using System;

namespace Game
{
    /// <summary>
    /// 签到数据模型
    /// </summary>
    public class DataSignin_m4 : IDynamicData
    {
        public int Type { get; private set; }
        public int VipLv { get; private set; }

        public int SignDays { get; private set; }
        public Int64 Exp { get; private set; }
        public Int64 Money { get; private set; }
        public Int64 BandGold { get; private set; }
        public int PKPoint { get; private set; }
        public int ItemId { get; private set; }
        public int ItemNum { get; private set; }
        public string Tip { get; private set; }

        /// <summary>
        /// Writes the ten values in a fixed order, with Exp, Money and BandGold as 64-bit values.
        /// Deserialize must read in exactly this order and width, or every later field shifts.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Type);
            packet.Write(VipLv);
            packet.Write(SignDays);
            packet.Write(Exp);
            packet.Write(Money);
            packet.Write(BandGold);
            packet.Write(PKPoint);
            packet.Write(ItemId);
            packet.Write(ItemNum);
            packet.Write(Tip);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Type = packet.ReadInt32();
            VipLv = packet.ReadInt32();
            SignDays = packet.ReadInt32();
            Exp = packet.ReadInt64();
            Money = packet.ReadInt64();
            BandGold = packet.ReadInt64();
            PKPoint = packet.ReadInt32();
            ItemId = packet.ReadInt32();
            ItemNum = packet.ReadInt32();
            Tip = packet.ReadString();
        }

        /// <summary>
        /// Call this after Deserialize, since it replaces the Tip read from the packet with
        /// reader.GetString's result for that text.
        /// </summary>
        public void CorrectString(StringFileReader reader)
        {
            Tip = reader.GetString(Tip);
        }
    }
}
