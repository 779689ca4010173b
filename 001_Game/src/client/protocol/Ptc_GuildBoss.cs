/*
 * Two messages in the same tagged key and type binary format: PtcG2CRes_LeaveGuildBoss carries no
 * fields, while PtcC2GReq_ReconnectGuildBoss carries two booleans under keys 1 and 2. Both
 * Proccess methods are empty, so decoding either message triggers nothing further here. Decoding
 * reads key and type pairs until exactly uSize bytes are consumed, skips entries it has no field
 * for by their type code, and throws if the position does not land on that boundary.
 */
using System;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcG2CRes_LeaveGuildBoss : Protocol
    {
        public override void Proccess()
        {
        }


        public PtcG2CRes_LeaveGuildBoss() : base(90092)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_LeaveGuildBoss();
        }
        /// <summary>
        /// Writes nothing, so the encoded body of this message is zero bytes long.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBeginPos = os.position();
            // With uSize 0 the loop never runs and the size check passes; otherwise every entry is
            // skipped, since this class has no fields to fill.
            while (os.position() - nBeginPos < uSize)
            {
                uint uiKey = uint.MaxValue;
                byte btType = byte.MaxValue;
                os.popdatatype(ref uiKey, ref btType);
                // The switch looks at btType alone; uiKey is read only so that the header is
                // consumed.
                switch (btType)
                {
                    case 0:
                        os.pop_data(1);
                        break;
                    case 1:
                        os.pop_data(2);
                        break;
                    case 2:
                        os.pop_data(4);
                        break;
                    case 3:
                        os.pop_data(8);
                        break;
                    case 4:
                        os.uncompact_sint32();
                        break;
                    case 5:
                        os.uncompact_uint32();
                        break;
                    case 6:
                        os.uncompact_sint64();
                        break;
                    // Any type code above 6 is read as a ushort length followed by that many
                    // bytes.
                    default:
                        {
                            ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);
                        }
                        break;
                }
            }

            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }
    public class PtcC2GReq_ReconnectGuildBoss : Protocol
    {
        /// <summary>
        /// Both flags start as true, so a received message lacking key 1 or 2 leaves that flag
        /// true, and clone also yields true for both.
        /// </summary>
        public bool m_bisAlive = true;
        public bool m_bHasBoss = true;

        public override void Proccess()
        {
        }


        public PtcC2GReq_ReconnectGuildBoss() : base(90093)
        {
        }
        public override Protocol clone()
        {
            return new PtcC2GReq_ReconnectGuildBoss();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Each bool is written under its own key with type code 0, one byte; unmarshal accepts
            // them in whatever order the keys arrive.
            os.pushdatatype(1, 0);
            os.marshal(m_bisAlive);
            os.pushdatatype(2, 0);
            os.marshal(m_bHasBoss);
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
                switch (uiKey)
                {
                    case 1:// bisAlive;

                        m_bisAlive = os.unmarshal_bool();
                        break;
                    case 2:// bHasBoss;

                        m_bHasBoss = os.unmarshal_bool();
                        break;

                    // An unknown key is skipped by its type code; the inner continue and the inner
                    // break both lead back to the while loop.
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

            // Throws when the last entry overruns uSize, as when the bool's header ends exactly at
            // the boundary and its one byte pushes the position one past it.
            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }
}
