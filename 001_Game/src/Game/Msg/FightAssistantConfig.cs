/*
 * Holds the automatic-combat settings: the fight, medicine, pickup and healing toggles, the HP
 * thresholds that trigger medicine and healing, a fixed-size skill list and a search range.
 * Serialize writes them to a packet in one fixed order, and Deserialize reads them back in the
 * same order.
 */
using Engine.Serialization;
using DorleTiaData;

namespace Game.Msg
{
    public class FightAssistantConfig : IDynamicData
    {
        /// <summary>
        /// The serialization methods pass the literal 5 for the skill array instead of this
        /// constant, so changing one means checking the other.
        /// </summary>
        public const int AutoSkillsSize = 5;

        /// <summary>
        /// 自动战斗开关
        /// </summary>
        public bool m_bAutoFight = false;

        /// <summary>
        /// 使用药品开关
        /// </summary>
        public bool m_bAutoUseMedicine = false;

        /// <summary>
        /// 仅商场商品
        /// </summary>
        public bool m_bAutoUseShopMedicine = false;

        /// <summary>
        /// 血量低于该值时自动使用
        /// </summary>
        public float m_fUseMedicineHp = 0f;

        /// <summary>
        /// 自动技能列表
        /// </summary>
        public byte[] m_abtAutoSkills = new byte[0];

        /// <summary>
        /// 自动拾取开关
        /// </summary>
        public bool m_bAutoPick = false;

        /// <summary>
        /// 自动治疗开关
        /// </summary>
        public bool m_bAutoCure = false;

        /// <summary>
        /// 血量低于该值时进行治疗
        /// </summary>
        public float m_fCureHp = 0f;

        /// <summary>
        /// 只补充组队成员
        /// </summary>
        public bool m_bOnlyTeam = false;

        /// <summary>
        /// 优先补充自己
        /// </summary>
        public bool m_bFirstSelf = false;

        /// <summary>
        /// 挂机搜索范围
        /// </summary>
        public byte m_btRange = 0;

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            // Seven bools, two floats, a byte and the skill array are interleaved, so each field
            // must keep the same slot in both methods for the reader to stay aligned.
            packet.Write(this.m_bAutoFight);
            packet.Write(this.m_bAutoUseMedicine);
            packet.Write(this.m_bAutoUseShopMedicine);
            packet.Write(this.m_fUseMedicineHp);
            // The skill array is written with a count of 5, matching the read below.
            packet.Write(this.m_abtAutoSkills, 5);
            packet.Write(this.m_bAutoPick);
            packet.Write(this.m_bAutoCure);
            packet.Write(this.m_fCureHp);
            packet.Write(this.m_bOnlyTeam);
            packet.Write(this.m_bFirstSelf);
            packet.Write(this.m_btRange);
        }
        /// <summary>
        /// Deserializes this instance.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_bAutoFight);
            packet.Read(out this.m_bAutoUseMedicine);
            packet.Read(out this.m_bAutoUseShopMedicine);
            packet.Read(out this.m_fUseMedicineHp);
            // Reads the skill array with the same count of 5 and replaces the empty array from the
            // initializer.
            packet.Read(out this.m_abtAutoSkills, 5);
            packet.Read(out this.m_bAutoPick);
            packet.Read(out this.m_bAutoCure);
            packet.Read(out this.m_fCureHp);
            packet.Read(out this.m_bOnlyTeam);
            packet.Read(out this.m_bFirstSelf);
            packet.Read(out this.m_btRange);
        }
    }

}
