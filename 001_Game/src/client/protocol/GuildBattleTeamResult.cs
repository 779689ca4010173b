/*
 * Holds a guild battle team result, sent as tagged fields: two guild scores, the winning guild,
 * the group and a nested team record. decode walks tag/type pairs until it has read exactly uSize
 * bytes. It fills the field each known tag names and skips unknown tags by their type code, so
 * input with extra tags still decodes. Fields absent from the input keep their current values.
 */
using System;
using System.Runtime.InteropServices;

namespace client.protocol
{
    public class GuildBattleTeamResult : Marshal
    {
        public override Marshal clone()
        {
            return new GuildBattleTeamResult();
        }

        public override OctetsStream encode(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(this.m_dwGuildScore1);
            os.pushdatatype(2, 2);
            os.marshal(this.m_dwGuildScore2);
            os.pushdatatype(3, 2);
            os.marshal(this.m_dwWinGuild);
            // The enum is sent as a compact signed 32-bit integer under type code 4, which the
            // decoder's skip table also reads as a compact sint32.
            os.pushdatatype(4, 4);
            int num = (int) this.m_nGroup;
            os.compact_sint32(num);
            os.pushdatatype(5, 7);
            os.marshal(this.m_oGuildBattleTeam);
            return os;
        }

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int num4 = os.position();
            while ((os.position() - num4) < uSize)
            {
                uint num = uint.MaxValue;
                byte num2 = 0xff;
                os.popdatatype(ref num, ref num2);
                switch (num)
                {
                    case 1:
                        this.m_dwGuildScore1 = os.unmarshal_uint();
                        break;

                    case 2:
                        this.m_dwGuildScore2 = os.unmarshal_uint();
                        break;

                    case 3:
                        this.m_dwWinGuild = os.unmarshal_uint();
                        break;

                    case 4:
                    {
                        int num3 = os.uncompact_sint32();
                        // The cast keeps any integer, including values not named in
                        // EGuildBattleGroup, since C# does not range-check enum conversions.
                        this.m_nGroup = (EGuildBattleGroup) num3;
                        break;
                    }
                    case 5:
                        os.unmarshal(this.m_oGuildBattleTeam);
                        break;

                    default:
                        // Example: an unknown tag 9 with type code 3 skips 8 bytes; with type code
                        // 7 it reads a ushort length, say 5, and skips 5 more bytes.
                        switch (num2)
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
                                UInt16 len = os.unmarshal_ushort();
                                os.pop_data(len);
                                break;
                            }
                        }
                        break;
                }
            }
            // Throws when the last field ended past uSize, since the loop stops as soon as the
            // position passes the boundary.
            if ((os.position() - num4) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public uint m_dwGuildScore1;
        public uint m_dwGuildScore2;
        public uint m_dwWinGuild;
        public EGuildBattleGroup m_nGroup;
        public GuildBattleTeam m_oGuildBattleTeam = new GuildBattleTeam();
    }
}
