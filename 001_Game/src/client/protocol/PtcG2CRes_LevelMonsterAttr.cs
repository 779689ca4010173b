/*
 * A server message carrying a list of SnapShotLevelMonsterData under tag 1 with type 7. Proccess
 * hands only the list, not the message, to CharacterManager.Instance.OnLevelMonsterChangeAttr.
 * unmarshal loops over tag and type pairs within uSize, gives tag 1 to the existing list, and
 * skips other tags by the width their type code sets.
 */
using System;
using System.Collections.Generic;
namespace client.protocol
{
    public class PtcG2CRes_LevelMonsterAttr : Protocol {
        /// <summary>
        /// Created with the object, so the handler receives an empty list rather than null when tag
        /// 1 is absent.
        /// </summary>
        public List<SnapShotLevelMonsterData> m_oVecMonster = new List<SnapShotLevelMonsterData>();
        public override void Proccess() {
            Game.CharacterManager.Instance.OnLevelMonsterChangeAttr(m_oVecMonster);
        }
        public PtcG2CRes_LevelMonsterAttr() : base(0x0852) {
        }
        public override Protocol clone() {
            // A new, empty instance, meant to be filled by unmarshal; the list of this object is
            // not shared with it.
            return new PtcG2CRes_LevelMonsterAttr();
        }
        public override OctetsStream marshal(OctetsStream os) {
            os.pushdatatype(1, 7);
            os.marshal<SnapShotLevelMonsterData>(m_oVecMonster);
            return os;
        }
        // UnMarshal，解压数据
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int nStartPos = os.position();
            // Continues while fewer than uSize bytes have been read since nStartPos. A uSize of 0
            // reads nothing and returns at once.
            while(os.position() - nStartPos < uSize) {
                // 读取Tag和DataType
                uint uiTag = 0xFFFFFFFF;
                byte btDataType = 0xFF;
                os.popdatatype(ref uiTag, ref btDataType);
                switch(uiTag) {
                case 1: // oMonster
                    {
                        os.unmarshal<SnapShotLevelMonsterData>(this.m_oVecMonster);
                        break;
                    }
                default: // 跳过无用的数据
                    {
                        // A compact integer has no fixed width, so it must be decoded to learn
                        // where it ends before being dropped.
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
                // Equality is required, so a reading that stops even one byte past uSize counts as
                // a broken message.
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
