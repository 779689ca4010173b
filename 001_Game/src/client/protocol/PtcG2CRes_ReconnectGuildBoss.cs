/*
 * Server reply carrying a 4-byte role HP (code 1, type 2) and an end flag (code 2, type 0, one
 * byte). unmarshal reads either code in any order within uSize bytes and skips other codes by
 * type. Proccess forwards the message to
 * GuildBossManager.Instance.OnMsgServerResReconnectGuildBoss.
 */
namespace client.protocol
{
    using log4net;
    using System;

    public class PtcG2CRes_ReconnectGuildBoss : Protocol
    {
        /// <summary>
        /// Starts as true, so a reply without field 2 leaves it true, unlike the other fields,
        /// which default to 0. For example, a payload carrying only code 1 gives m_bIsEnd = true.
        /// </summary>
        public bool m_bIsEnd = true;
        /// <summary>
        /// Stays 0 when field 1 is missing.
        /// </summary>
        public uint m_dwRoleHP;

        public PtcG2CRes_ReconnectGuildBoss() : base(0x15fee)
        {
        }

        /// <summary>
        /// Creates a new instance, so m_bIsEnd starts as true again rather than copying the current
        /// value.
        /// </summary>
        public override Protocol clone() =>
            new PtcG2CRes_ReconnectGuildBoss();

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(this.m_dwRoleHP);
            os.pushdatatype(2, 0);
            // A bool travels as one byte, hence type 0.
            os.marshal(this.m_bIsEnd);
            return os;
        }

        public override void Proccess()
        {
            // The handler receives this message and reads both fields from it.
            Game.Logic.GuildBossManager.Instance.OnMsgServerResReconnectGuildBoss(this);
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                byte type = 0xff;
                uint code = uint.MaxValue;
                os.popdatatype(ref code, ref type);
                switch (code)
                {
                    case 1:
                        this.m_dwRoleHP = os.unmarshal_uint();
                        break;

                    case 2:
                        // Replaces the true default only when code 2 is present.
                        this.m_bIsEnd = os.unmarshal_bool();
                        break;

                    default:
                        // Any other code is skipped by its type: fixed widths for 0-3, one compact
                        // integer for 4-6, and a ushort-length block otherwise.
                        switch (type)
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

                            default:
                            {
                                ushort num4 = os.unmarshal_ushort();
                                os.pop_data(num4);
                                break;
                            }
                        }
                        break;
                }
            }
            // Consuming more than uSize bytes throws.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
