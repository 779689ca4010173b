/*
 * Defines three server-to-client guild battle messages, each decoded from a labelled body and
 * handed to a singleton from Proccess. The battle state and the fight info go to the guild battle
 * manager, and the match reply with its fighter list goes to the guild battle arena. Every value
 * is preceded by a label and a type tag. unmarshal dispatches on the label, skips unknown labels
 * by type, and throws when reading ends past the declared size. Lists and name strings are created
 * with each instance, so decoding fills existing objects.
 */
using System;
using System.Collections.Generic;
using Module.Log;
using UnityEngine;

namespace client.protocol
{
    /// <summary>
    /// Guild battle state summary: three enum values as compact signed integers under labels 1 to
    /// 3, the season number as 4 bytes (label 4) and the season-end flag as 1 byte (label 5).
    /// </summary>
    public class PtcG2CRes_GuildBattleInfo : Protocol
    {
        public EGuildBattleState m_nState;
        public EGuildBattleProcess m_nProcess;
        public EGuildBattleGroup m_nPlayerGuildGroup;
        public uint m_dwServerSeason;
        public bool m_bIsSeasonEnd;
        
        public override void Proccess()
        {
            // Hands the whole decoded message to the manager; this message does no processing of
            // its own.
            Game.Logic.GuildBattleManager.Instance.OnMsgServerGuildBattleInfo(this);
        }
        
        public PtcG2CRes_GuildBattleInfo()
            : base(90201u)
        {
        }

        override public Protocol clone()
        {
            return new PtcG2CRes_GuildBattleInfo();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, OctetsStream.OS_INT);
            int nState = (int) m_nState;
            os.compact_sint32(nState);
            os.pushdatatype(2, OctetsStream.OS_INT);
            int nProcess = (int) m_nProcess;
            os.compact_sint32(nProcess);
            os.pushdatatype(3, OctetsStream.OS_INT);
            // The local is named nPlayerState but holds m_nPlayerGuildGroup; label 3 carries the
            // group, and unmarshal mirrors it.
            int nPlayerState = (int) m_nPlayerGuildGroup;
            os.compact_sint32(nPlayerState);
            os.pushdatatype(4, OctetsStream.OS_OCT32);
            os.marshal(m_dwServerSeason);
            // The bool is sent as a one-byte field, so a reader that does not know label 5 skips
            // exactly 1 byte for it.
            os.pushdatatype(5, OctetsStream.OS_OCT8);
            os.marshal(m_bIsSeasonEnd);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            // With uSize 0 the loop never runs and all five fields keep their defaults; for
            // example, m_bIsSeasonEnd stays false.
            int iEnd = os.position() + (int) uSize;
            while (os.position() < iEnd)
            {
                uint uLable = uint.MaxValue;
                byte btType = 0xff;
                os.popdatatype(ref uLable, ref btType);
                switch (uLable)
                {
                    case 1:
                    {
                        int nState = os.uncompact_sint32();
                        // Enum numbers are stored as sent and are not checked against the enum's
                        // defined members.
                        m_nState = (EGuildBattleState) nState;
                    }
                        break;
                    case 2:
                    {
                        int nProcess = os.uncompact_sint32();
                        m_nProcess = (EGuildBattleProcess) nProcess;
                    }
                        break;
                    case 3:
                    {
                        int nPlayerState = os.uncompact_sint32();
                        m_nPlayerGuildGroup = (EGuildBattleGroup) nPlayerState;
                    }
                        break;
                    case 4:
                        m_dwServerSeason = os.unmarshal_uint();
                        break;
                    case 5:
                        m_bIsSeasonEnd = os.unmarshal_bool();
                        break;
                    default:
                    {
                        // This skip rule is shared by every message here: fixed types advance 1,
                        // 2, 4 or 8 bytes, compact integers are decoded and discarded, and
                        // continue goes straight to the next loop pass.
                        switch (btType)
                        {
                            case OctetsStream.OS_OCT8:
                                os.pop_data(1);
                                continue;
                            case OctetsStream.OS_OCT16:
                                os.pop_data(2);
                                continue;
                            case OctetsStream.OS_OCT32:
                                os.pop_data(4);
                                continue;
                            case OctetsStream.OS_OCT64:
                                os.pop_data(8);
                                continue;
                            case OctetsStream.OS_INT:
                                os.uncompact_sint32();
                                continue;
                            case OctetsStream.OS_UINT:
                                os.uncompact_uint32();
                                continue;
                            case OctetsStream.OS_INT64:
                                os.uncompact_sint64();
                                continue;
                        }

                        // Any type not matched above, OS_OCTL included, is skipped by reading a
                        // 16-bit length and dropping that many bytes.
                        ushort size = os.unmarshal_ushort();
                        os.pop_data(size);
                    }
                        break;
                }
            }
            // If the last field read went beyond iEnd, position - iEnd is positive and decoding
            // fails with an exception instead of returning.
            if (os.position() - iEnd != 0 )
                throw new Exception("Error Data OR Protocol!");
            return os;
        }
    }
    
    /// <summary>
    /// Result of a guild battle fight query: a result code, the personal record list, both guild
    /// names, both guild scores, the player's own score, the fights left, and the start and end
    /// values. marshal writes them under labels 1 to 10 in that order.
    /// </summary>
    public class PtcG2CRes_GuildBattleFightInfo : Protocol
    {
        public EMsgResult m_nResult;
        /// <summary>
        /// Created up front so label 2 has a list to decode into; if the label is absent, the
        /// handler sees the list empty.
        /// </summary>
        public List<GuildBattlePersonalRecord> m_oVecPersonalRecords = new List<GuildBattlePersonalRecord>();
        /// <summary>
        /// Both names are kept as raw Octets and are pre-created like the record list, so unmarshal
        /// reads into them instead of assigning.
        /// </summary>
        public Octets m_strMyGuildName = new Octets();
        public Octets m_strEnermyGuildName = new Octets();
        public uint m_dwMyGuildScore;
        public uint m_dwEnermyGuildScore;
        public uint m_dwMyScore;
        public uint m_dwFightChanceLeft;
        public uint m_dwBattleStartTime;
        public uint m_dwBattleEndTime;
        
        public override void Proccess()
        {
            // Goes to the same manager singleton as the battle-state message, through a different
            // handler method.
            Game.Logic.GuildBattleManager.Instance.OnMsgServerFoMyGuildBattleFightInfo(this);
        }
        
        public PtcG2CRes_GuildBattleFightInfo()
            : base(90209u)
        {
        }

        override public Protocol clone()
        {
            // The new instance has an empty record list, freshly constructed names and all numeric
            // fields at 0.
            return new PtcG2CRes_GuildBattleFightInfo();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, OctetsStream.OS_INT);
            int nResult = (int) m_nResult;
            os.compact_sint32(nResult);
            // Labels 2 to 4 use OS_OCTL, which a reader that does not know them skips through the
            // 16-bit length path.
            os.pushdatatype(2, OctetsStream.OS_OCTL);
            os.marshal(m_oVecPersonalRecords);
            os.pushdatatype(3, OctetsStream.OS_OCTL);
            os.marshal(m_strMyGuildName);
            os.pushdatatype(4, OctetsStream.OS_OCTL);
            os.marshal(m_strEnermyGuildName);
            os.pushdatatype(5, OctetsStream.OS_OCT32);
            os.marshal(m_dwMyGuildScore);
            os.pushdatatype(6, OctetsStream.OS_OCT32);
            os.marshal(m_dwEnermyGuildScore);
            os.pushdatatype(7, OctetsStream.OS_OCT32);
            os.marshal(m_dwMyScore);
            os.pushdatatype(8, OctetsStream.OS_OCT32);
            os.marshal(m_dwFightChanceLeft);
            os.pushdatatype(9, OctetsStream.OS_OCT32);
            os.marshal(m_dwBattleStartTime);
            os.pushdatatype(10, OctetsStream.OS_OCT32);
            os.marshal(m_dwBattleEndTime);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int iEnd = os.position() + (int) uSize;
            while (os.position() < iEnd)
            {
                uint uLable = uint.MaxValue;
                byte btType = 0xff;
                os.popdatatype(ref uLable, ref btType);
                switch (uLable)
                {
                    case 1:
                    {
                        int nResult = os.uncompact_sint32();
                        m_nResult = (EMsgResult) nResult;
                    }
                        break;
                    case 2:
                        // Reads into the existing list rather than replacing it, so this step
                        // never sets the field to null.
                        os.unmarshal(m_oVecPersonalRecords);
                        break;
                    case 3:
                        os.unmarshal(m_strMyGuildName);
                        break;
                    case 4:
                        os.unmarshal(m_strEnermyGuildName);
                        break;
                    case 5:
                        // Numeric labels 5 to 10 are each read as 4 bytes, whatever type tag came
                        // with them.
                        m_dwMyGuildScore = os.unmarshal_uint();
                        break;
                    case 6:
                        m_dwEnermyGuildScore = os.unmarshal_uint();
                        break;
                    case 7:
                        m_dwMyScore = os.unmarshal_uint();
                        break;
                    case 8:
                        m_dwFightChanceLeft = os.unmarshal_uint();
                        break;
                    case 9:
                        m_dwBattleStartTime = os.unmarshal_uint();
                        break;
                    case 10:
                        m_dwBattleEndTime = os.unmarshal_uint();
                        break;
                    default:
                    {
                        switch (btType)
                        {
                            case OctetsStream.OS_OCT8:
                                os.pop_data(1);
                                continue;
                            case OctetsStream.OS_OCT16:
                                os.pop_data(2);
                                continue;
                            case OctetsStream.OS_OCT32:
                                os.pop_data(4);
                                continue;
                            case OctetsStream.OS_OCT64:
                                os.pop_data(8);
                                continue;
                            case OctetsStream.OS_INT:
                                os.uncompact_sint32();
                                continue;
                            case OctetsStream.OS_UINT:
                                os.uncompact_uint32();
                                continue;
                            case OctetsStream.OS_INT64:
                                os.uncompact_sint64();
                                continue;
                        }

                        ushort size = os.unmarshal_ushort();
                        os.pop_data(size);
                    }
                        break;
                }
            }
            if (os.position() - iEnd != 0 )
                throw new Exception("Error Data OR Protocol!");
            return os;
        }
    }
    
    /// <summary>
    /// Guild battle match reply: a result code and the fighters to face, routed to the guild battle
    /// arena rather than to the manager.
    /// </summary>
    public class PtcG2CRes_GuildBattleMatch : Protocol
    {
        public EMsgResult m_nResult;
        /// <summary>
        /// Opponents use the OnlineArenaFighter type and are sent under OS_OCTL as label 2.
        /// </summary>
        public List<OnlineArenaFighter> m_oVecFighter = new List<OnlineArenaFighter>();
        
        public override void Proccess()
        {
            Game.Logic.GuildBattleArena.Instance.OnMsgServerResEnterGuildBattleArena(this);
        }
        
        public PtcG2CRes_GuildBattleMatch()
            : base(90220u)
        {
        }

        override public Protocol clone()
        {
            return new PtcG2CRes_GuildBattleMatch();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, OctetsStream.OS_INT);
            int nResult = (int) m_nResult;
            os.compact_sint32(nResult);
            os.pushdatatype(2, OctetsStream.OS_OCTL);
            // Written after the result code, but the decoder does not depend on this order.
            os.marshal(m_oVecFighter);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int iEnd = os.position() + (int) uSize;
            while (os.position() < iEnd)
            {
                uint uLable = uint.MaxValue;
                byte btType = 0xff;
                os.popdatatype(ref uLable, ref btType);
                switch (uLable)
                {
                    case 1:
                    {
                        int nResult = os.uncompact_sint32();
                        m_nResult = (EMsgResult) nResult;
                    }
                        break;
                    case 2:
                        // Fills the pre-created list; if label 2 is absent, the handler gets it
                        // empty whatever m_nResult says.
                        os.unmarshal(m_oVecFighter);
                        break;
                    default:
                    {
                        switch (btType)
                        {
                            case OctetsStream.OS_OCT8:
                                os.pop_data(1);
                                continue;
                            case OctetsStream.OS_OCT16:
                                os.pop_data(2);
                                continue;
                            case OctetsStream.OS_OCT32:
                                os.pop_data(4);
                                continue;
                            case OctetsStream.OS_OCT64:
                                os.pop_data(8);
                                continue;
                            case OctetsStream.OS_INT:
                                os.uncompact_sint32();
                                continue;
                            case OctetsStream.OS_UINT:
                                os.uncompact_uint32();
                                continue;
                            case OctetsStream.OS_INT64:
                                os.uncompact_sint64();
                                continue;
                        }

                        ushort size = os.unmarshal_ushort();
                        os.pop_data(size);
                    }
                        break;
                }
            }
            // An overrun past iEnd from a bad list length shows up here as an exception.
            if (os.position() - iEnd != 0 )
                throw new Exception("Error Data OR Protocol!");
            return os;
        }
    }
}    
