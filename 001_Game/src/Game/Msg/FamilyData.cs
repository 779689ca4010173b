/*
 * Carries a family's record: identity, leader, notices, totals, the member and applicant lists,
 * level, money and a fixed-count array of elder levels. Serialize and Deserialize walk the same
 * twelve fields in the same order, and that order is the only thing keeping the two sides aligned.
 */
using System.Collections.Generic;
using Engine.Serialization;
using DorleTiaData;

namespace Game.Msg
{
    /// <summary>
    /// 家族的相关数据
    /// </summary>
    public class FamilyData : IDynamicData
    {
        /// <summary>
        /// 家族id
        /// </summary>
        public uint m_uiID = 0;

        /// <summary>
        /// 家族的名字
        /// </summary>
        public string m_strName = string.Empty;

        /// <summary>
        /// 族长角色id
        /// </summary>
        public uint m_uiLeader = 0;

        /// <summary>
        /// 家族的公告
        /// </summary>
        public string m_strNotice = string.Empty;

        /// <summary>
        /// 家族的创建时间
        /// </summary>
        public uint m_uiCreateTime = 0;

        /// <summary>
        /// 家族的总战力【家族成员战力的和】
        /// </summary>
        public uint m_uiMemberTotalPower = 0;

        /// <summary>
        /// 家族招募新人的公告
        /// </summary>
        public string m_strHireNewMemberNotice = string.Empty;

        /// <summary>
        /// 家族成员们
        /// </summary>
        public List<Game.Msg.FamilyMemberData> m_oVecMember = new List<Game.Msg.FamilyMemberData>();

        /// <summary>
        /// 加入家族的成员们【加入家族的申请数据】
        /// </summary>
        public List<Game.Msg.FamilyMemberData> m_oVecJoin = new List<Game.Msg.FamilyMemberData>();

        /// <summary>
        /// 家族的等级
        /// </summary>
        public byte m_btLevel = 0;

        /// <summary>
        /// 家族的东东基金
        /// </summary>
        public uint m_uiMoney = 0;

        /// <summary>
        /// 长老位置对应的等级
        /// </summary>
        public byte[] m_abtElderLevel = new byte[0];

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            // Three strings sit among the numeric fields, so any added field must be placed at the
            // same point in both methods.
            packet.Write(this.m_uiID);
            packet.Write(this.m_strName);
            packet.Write(this.m_uiLeader);
            packet.Write(this.m_strNotice);
            packet.Write(this.m_uiCreateTime);
            packet.Write(this.m_uiMemberTotalPower);
            packet.Write(this.m_strHireNewMemberNotice);
            // Members and join applicants share the FamilyMemberData element type. Swapping these
            // two lines in only one method would therefore not fail, but would silently exchange
            // the two lists.
            packet.Write<Game.Msg.FamilyMemberData>(this.m_oVecMember);
            packet.Write<Game.Msg.FamilyMemberData>(this.m_oVecJoin);
            packet.Write(this.m_btLevel);
            packet.Write(this.m_uiMoney);
            // The elder levels are passed with a count of 4; the read below uses the same count,
            // and both must change together.
            packet.Write(this.m_abtElderLevel, 4);
        }
        /// <summary>
        /// Deserializes this instance.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_uiID);
            packet.Read(out this.m_strName);
            packet.Read(out this.m_uiLeader);
            packet.Read(out this.m_strNotice);
            packet.Read(out this.m_uiCreateTime);
            packet.Read(out this.m_uiMemberTotalPower);
            packet.Read(out this.m_strHireNewMemberNotice);
            // Both lists are read with out and replace the fields' initial empty lists.
            packet.Read<Game.Msg.FamilyMemberData>(out this.m_oVecMember);
            packet.Read<Game.Msg.FamilyMemberData>(out this.m_oVecJoin);
            packet.Read(out this.m_btLevel);
            packet.Read(out this.m_uiMoney);
            // This out read reassigns m_abtElderLevel, so the empty array from the initializer is
            // not the one that ends up holding the result.
            packet.Read(out this.m_abtElderLevel, 4);
        }
    }

}
