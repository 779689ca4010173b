/*
 * A role-selection reply holding a character id, HP, a state byte and a list of ClientStatusData.
 * marshal writes them as tags 1 to 4, using type 2 for the two uints, type 0 for the state and
 * type 7 for the list. unmarshal fills the same fields by tag, skips other tags by type, and
 * throws if it does not end exactly at uSize. Proccess is empty, so receiving this message runs no
 * handler from this class.
 */
using System;
using System.Runtime.InteropServices;
//block end
namespace client.protocol
{
    public class PtcG2CRes_SelectRole : Protocol {
        
        public uint m_dwCharID;
        public uint m_dwHP;
        
        public byte m_btState;
        
        /// <summary>
        /// Allocated with the object, so it is an empty list when tag 4 is absent, and unmarshal
        /// passes this instance to the stream reader.
        /// </summary>
        public System.Collections.Generic.List<ClientStatusData> m_oVecStatusList = new System.Collections.Generic.List<ClientStatusData>();
        
        /// <summary>
        /// The body is empty; decoding still fills the fields, but no game logic is called from
        /// here.
        /// </summary>
        public override void Proccess() {  
        }
        // Constructor
        public PtcG2CRes_SelectRole() : base(0x03EF) {
        }
        // Proccess协议处理函数，有客户端和服务器各自实现代码
        // Clone，克隆函数，产生一个当前的copy
        public override Protocol clone() {
            // 创建协议实例并返回
            return new PtcG2CRes_SelectRole();
        }
        // Marshal，压缩数据
        public override OctetsStream marshal(OctetsStream os) {
            // 按顺序压缩value，和类型
            os.pushdatatype(1, 2);
            os.marshal(m_dwCharID);
            os.pushdatatype(2, 2);
            os.marshal(m_dwHP);
            os.pushdatatype(3, 0);
            os.marshal(m_btState);
            os.pushdatatype(4, 7);
            os.marshal<ClientStatusData>(m_oVecStatusList);
            // 返回压缩后的数据
            return os;
        }
        // UnMarshal，解压数据
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            // Counting from nStartPos lets this message be decoded at any position in the stream.
            int nStartPos = os.position();
            while(os.position() - nStartPos < uSize) {
                // 读取Tag和DataType
                uint uiTag = 0xFFFFFFFF;
                byte btDataType = 0xFF;
                os.popdatatype(ref uiTag, ref btDataType);
                // A tag sent twice overwrites the scalar fields. Tags the reader does not know
                // fall to the default branch instead of stopping the loop.
                switch(uiTag) {
                case 1: // dwCharID
                    {
                        this.m_dwCharID = os.unmarshal_uint();
                        break;
                    }
                case 2: // dwHP
                    {
                        this.m_dwHP = os.unmarshal_uint();
                        break;
                    }
                case 3: // btState
                    {
                        this.m_btState = os.unmarshal_byte();
                        break;
                    }
                case 4: // lstStatu
                    {
                        os.unmarshal<ClientStatusData>(this.m_oVecStatusList);
                        break;
                    }
                default: // 跳过无用的数据
                    {
                        // Type code 7, used for the status list, has no case of its own here, so
                        // an unknown tag of that type is skipped through its ushort length.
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
                // Exact equality is required; reading past uSize while decoding the list or
                // skipping a field ends in this exception.
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
