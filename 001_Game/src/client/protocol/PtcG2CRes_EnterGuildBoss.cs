/*
 * Defines a protocol message carrying a ushort result and three uints, an ectype ID, a start time
 * and a remaining invincible time, under keys 1 to 4. marshal writes them in key order. unmarshal
 * fills each known key, skips others by type code, and throws if the bytes used differ from uSize.
 * Proccess passes the message object to GuildBossManager.
 */
using System;
using Engine.Utility;
using Engine;
using Engine.Helper;
namespace client.protocol
{
    public class PtcG2CRes_EnterGuildBoss : Protocol
    {
        /// <summary>
        /// Key 1, written as two bytes with type code 1.
        /// </summary>
        public ushort m_wResult;
        public uint m_dwEctypeID;
        /// <summary>
        /// Key 3, a uint written as four bytes with type code 2. The code does not show what unit
        /// it holds.
        /// </summary>
        public uint m_dwStartTime;
        public uint m_dwLeftInvincibleTime;

        public PtcG2CRes_EnterGuildBoss()
            :
            base(90083)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_EnterGuildBoss();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Only the first field uses code 1. The three uints use code 2, matching the four-byte
            // skip size.
            os.pushdatatype(1, 1);
            os.marshal(m_wResult);
            os.pushdatatype(2, 2);
            os.marshal(m_dwEctypeID);
            os.pushdatatype(3, 2);
            os.marshal(m_dwStartTime);
            os.pushdatatype(4, 2);
            os.marshal(m_dwLeftInvincibleTime);

            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {

            int iReadStart = os.position();

            while (os.position() - iReadStart < uSize)
            {
                uint uKey = uint.MaxValue;
                byte btState = byte.MaxValue;

                os.popdatatype(ref uKey, ref btState);

                // Each key is read by its field's declared type. A ushort is read for key 1 and
                // uints for keys 2 to 4.
                switch (uKey)
                {
                    case 1:
                        m_wResult = os.unmarshal_ushort();
                        break;
                    case 2:
                        m_dwEctypeID = os.unmarshal_uint();
                        break;
                    case 3:
                        m_dwStartTime = os.unmarshal_uint();
                        break;
                    case 4:
                        m_dwLeftInvincibleTime = os.unmarshal_uint();
                        break;
                    // Any key outside 1 to 4 is dropped by its type code without touching the four
                    // fields.
                    default:
                        switch (btState)
                        {
                            case 0: // STATE_NOT
                                os.pop_data(1);
                                break;
                            case 1: // STATE_2
                                os.pop_data(2);
                                break;
                            case 2: // STATE_4
                                os.pop_data(4);
                                break;
                            case 3: // STATE_8
                                os.pop_data(8);
                                break;
                            case 4: // STATE_INT
                                os.uncompact_sint32();
                                break;
                            case 5: // STATE_UINT
                                os.uncompact_uint32();
                                break;
                            case 6: // STATE_VEC
                                os.uncompact_sint64();
                                break;
                            default: // STATE_OCTETS and others
                                {
                                    ushort wSize = os.unmarshal_ushort();
                                    os.pop_data((uint)wSize);

                                    break;
                                }
                        }

                        break;
                }
            }

            // Throws if the fields ran past uSize.
            if (os.position() - iReadStart != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }

            return os;
        }

        public override void Proccess()
        {
            // Passes this instance itself to GuildBossManager.Instance, so the handler reads the
            // m_ fields directly from this object.
            Game.Logic.GuildBossManager.Instance.OnMsgServerResEnterGuildBoss(this);
        }

    }

}
