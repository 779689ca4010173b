/*
 * A roulette reply carrying a result code, a roulette type, an index, an item id and a count.
 * Proccess gives the message to the turn-table dialog singleton's OnMsgServerRoulette. marshal
 * writes the five fields under tags 1 to 5. unmarshal decodes them by tag, skips unknown tags by
 * type, and throws when the bytes read do not equal uSize. clone returns an instance with every
 * field at 0.
 */
using System;
//block end
namespace client.protocol
{
    public class PtcG2CRes_Roulette : Protocol {
        public uint m_dwresult;
        public byte m_btroulettetype;
        public byte m_btindex;
        public uint m_dwitemID;
        public ushort m_wnum;
        public override void Proccess() {
            Game.UI.DlgBase<Game.UI.DlgTurnTable, DlgTurnTableBehaviour>.singleton.OnMsgServerRoulette(this);
        }
        public PtcG2CRes_Roulette() : base(0x0C50) {
        }
        public override Protocol clone() {
            return new PtcG2CRes_Roulette();
        }
        /// <summary>
        /// Each type code matches its field width: 2 for the two uint fields, 0 for the two bytes
        /// and 1 for the ushort. The reader dispatches on tag, so the order here is not what it
        /// relies on.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os) {
            os.pushdatatype(1, 2);
            os.marshal(m_dwresult);
            os.pushdatatype(2, 0);
            os.marshal(m_btroulettetype);
            os.pushdatatype(3, 0);
            os.marshal(m_btindex);
            os.pushdatatype(4, 2);
            os.marshal(m_dwitemID);
            os.pushdatatype(5, 1);
            os.marshal(m_wnum);
            return os;
        }
        // UnMarshal，解压数据
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            // nStartPos anchors the byte count that both the loop condition and the closing check
            // are based on.
            int nStartPos = os.position();
            // Any field whose tag is missing keeps its default of 0; for example, without tag 5,
            // m_wnum is 0.
            while(os.position() - nStartPos < uSize) {
                // 读取Tag和DataType
                uint uiTag = 0xFFFFFFFF;
                byte btDataType = 0xFF;
                os.popdatatype(ref uiTag, ref btDataType);
                switch(uiTag) {
                case 1: // dwresult
                    {
                        this.m_dwresult = os.unmarshal_uint();
                        break;
                    }
                case 2: // btroulettetype
                    {
                        this.m_btroulettetype = os.unmarshal_byte();
                        break;
                    }
                case 3: // btindex
                    {
                        this.m_btindex = os.unmarshal_byte();
                        break;
                    }
                case 4: // dwitemID
                    {
                        this.m_dwitemID = os.unmarshal_uint();
                        break;
                    }
                case 5: // wnum
                    {
                        this.m_wnum = os.unmarshal_ushort();
                        break;
                    }
                default: // 跳过无用的数据
                    {
                        // Skipping by type keeps decoding aligned for tags other than 1 to 5. A
                        // data-type field with length 0 skips only its length prefix.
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
                // When the final field reaches beyond uSize, the loop has already stopped, and
                // this check turns the mismatch into an exception.
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
