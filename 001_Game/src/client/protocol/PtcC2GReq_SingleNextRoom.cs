/*
 * Carries a uint list and three uints from client to server, and Proccess is empty. marshal writes
 * four tagged fields with keys 1 to 4, the list first under type 7 and the uints under type 2.
 * unmarshal accepts them in any order because it dispatches by key and skips keys it does not
 * know. It throws unless exactly uSize bytes were consumed.
 */
using System;
using System.Collections.Generic;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcC2GReq_SingleNextRoom : Protocol
    {
        public uint m_dwNextID;
        /// <summary>
        /// Starts as an empty list so marshal always has something to write and unmarshal can fill
        /// it in place; clone builds a new instance, so each message gets its own list.
        /// </summary>
        public List<uint> m_oVecRestPets = new List<uint>();
        public uint m_dwDeadCount;
        public uint m_dwEctypeTime;

        public override void Proccess()
        {
        }


        public PtcC2GReq_SingleNextRoom() : base(1206)
        {
        }
        public override Protocol clone()
        {
            return new PtcC2GReq_SingleNextRoom();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // The wire order is list, then next id, dead count and time; keys, not positions, tie
            // bytes to fields.
            os.pushdatatype(1, 7);
            os.marshal(m_oVecRestPets);
            os.pushdatatype(2, 2);
            os.marshal(m_dwNextID);
            os.pushdatatype(3, 2);
            os.marshal(m_dwDeadCount);
            os.pushdatatype(4, 2);
            os.marshal(m_dwEctypeTime);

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
                    case 1:// oVecRestPets;

                        // Filled through the existing list object rather than assigned.
                        os.unmarshal(m_oVecRestPets);
                        break;
                    case 2:// dwNextID;

                        m_dwNextID = os.unmarshal_uint();
                        break;
                    case 3:// dwDeadCount;

                        m_dwDeadCount = os.unmarshal_uint();
                        break;
                    case 4:// dwEctypeTime;

                        m_dwEctypeTime = os.unmarshal_uint();
                        break;

                    default:
                        // An unknown key tagged 7 falls to the default branch and is skipped as a
                        // ushort length plus that many bytes.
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

            // The loop only stops at or past uSize, so this equality check fires only on an
            // overshoot.
            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }

}
