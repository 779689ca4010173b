/*
 * Receives an equipment ulong and an EMsgResult from the server and hands the message to
 * RoleEquip's OnMsgServerResItemPromote. The ulong goes under key 1 with type 3, and the result
 * enum travels as a compact signed 32-bit integer under key 2 with type 4. unmarshal reverses this
 * by key and skips other keys by type.
 */
using System;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcG2CRes_UpJie : Protocol
    {
        public ulong m_qwequipGUID;
        /// <summary>
        /// Keeps EMsgResult's zero value when key 2 is absent.
        /// </summary>
        public EMsgResult m_nResult;


        public override void Proccess()
        {
            // Passes this instance, with both fields as unmarshal left them.
            Game.Logic.RoleEquip.Instance.OnMsgServerResItemPromote(this);
        }


        public PtcG2CRes_UpJie() : base(6791)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_UpJie();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 3);
            os.marshal(m_qwequipGUID);
            os.pushdatatype(2, 4);
            // The enum is widened to int and written compactly, which matches the type 4 tag
            // pushed just before.
            int nTemp8 = (int)m_nResult;
            os.compact_sint32(nTemp8);

            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBeginPos = os.position();
            while (os.position() - nBeginPos < uSize)
            {
                uint uiKey = uint.MaxValue;
                byte btType = byte.MaxValue;
                os.popdatatype(ref uiKey, ref btType);
                int nTemp8;
                switch (uiKey)
                {
                    case 1:// qwequipGUID;

                        m_qwequipGUID = os.unmarshal_ulong();
                        break;
                    case 2:
                        nTemp8 = os.uncompact_sint32();
                        // The cast does not validate, so a value outside EMsgResult's named
                        // members is stored as it is.
                        m_nResult = (EMsgResult)nTemp8;
                        break;
                    default:
                        switch (btType)
                        {
                            case 0:
                                os.pop_data(1);
                                continue;
                            case 1:
                                os.pop_data(2);
                                continue;
                            case 2:
                                os.pop_data(4);
                                continue;
                            case 3:
                                os.pop_data(8);
                                continue;
                            case 4:
                                // Type 4 is skipped with uncompact_sint32, the same reader key 2
                                // uses, so the skipped width agrees with marshal.
                                os.uncompact_sint32();
                                continue;
                            case 5:
                                os.uncompact_uint32();
                                continue;
                            case 6:
                                os.uncompact_sint64();
                                continue;
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                }
                                break;
                        }
                        break;
                }
            }

            // Reached once the position is at or past uSize; only an overshoot throws.
            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }

}
