/*
 * A skill-use reply carrying a uint id, a ushort skill id, a level byte and a direction byte.
 * Proccess hands it to RoleSkill.Instance.OnSkillReply. marshal writes these as tags 1 to 4 with
 * type codes 2, 1, 0 and 0, one per field width. unmarshal reads tag and type pairs within uSize,
 * fills known tags, skips the rest by type width, and throws if the total is off. clone builds an
 * empty reply.
 */
using System;
namespace client.protocol
{
    public class PtcG2CRes_UseSkill : Protocol {
        public uint m_dwID;
        public ushort m_wSkillID;
        public byte m_btlevel;
        public byte m_btskillIDir;
        public override void Proccess() 
        {
            // The handler receives the whole message and so reads all four fields.
            Game.RoleSkill.Instance.OnSkillReply(this);
        }
        public PtcG2CRes_UseSkill() : base(0x0807) {
        }
        public override Protocol clone() {
            return new PtcG2CRes_UseSkill();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Type 2 marks the four-byte id. A reader that does not know tag 1 would skip exactly
            // four bytes because of this code.
            os.pushdatatype(1, 2);
            os.marshal(m_dwID);
            os.pushdatatype(2, 1);
            os.marshal(m_wSkillID);
            os.pushdatatype(3, 0);
            os.marshal(m_btlevel);
            os.pushdatatype(4, 0);
            os.marshal(m_btskillIDir);
            return os;
        }
        // UnMarshal，解压数据
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            // The start offset lets uSize be compared with the bytes read for this message alone.
            int nStartPos = os.position();
            while(os.position() - nStartPos < uSize) {
                // 读取Tag和DataType
                uint uiTag = 0xFFFFFFFF;
                byte btDataType = 0xFF;
                os.popdatatype(ref uiTag, ref btDataType);
                // Each known tag reads a value of its field's width. A missing tag leaves that
                // field at 0, for example m_btskillIDir.
                switch(uiTag) {
                case 1: // dwID
                    {
                        this.m_dwID = os.unmarshal_uint();
                        break;
                    }
                case 2: // wSkillID
                    {
                        this.m_wSkillID = os.unmarshal_ushort();
                        break;
                    }
                case 3: // btlevel
                    {
                        this.m_btlevel = os.unmarshal_byte();
                        break;
                    }
                case 4: // btskillIDir
                    {
                        this.m_btskillIDir = os.unmarshal_byte();
                        break;
                    }
                default: // 跳过无用的数据
                    {
                        // Skip sizes here must match the writer's type codes; a wrong width would
                        // misread every tag after it.
                        switch(btDataType) {
                        case 0: {// VALUE_TYPE_BYTE1
                                os.pop_data(1);
                                break;
                            }
                        case 1: {// VALUE_TYPE_BYTE2
                                os.pop_data(2);
                                break;
                            }
                        case 2: {// VALUE_TYPE_BYTE4
                                os.pop_data(4);
                                break;
                            }
                        case 3: {// VALUE_TYPE_BYTE8
                                os.pop_data(8);
                                break;
                            }
                        case 4: {// VALUE_TYPE_COMPACT_INT32
                                os.uncompact_sint32();
                                break;
                            }
                        case 5: {// VALUE_TYPE_COMPACT_UINT32
                                os.uncompact_uint32();
                                break;
                            }
                        case 6: {// VALUE_TYPE_COMPACT_INT64
                                os.uncompact_sint64();
                                break;
                            }
                        default: {// VALUE_TYPE_DATA
                                ushort uLength = os.unmarshal_ushort();
                                os.pop_data(uLength);
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            // 检查解压是否正确
            if(os.position() - nStartPos != uSize) {
                // Stops a message whose fields overran uSize from being passed on as though it
                // were complete.
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
