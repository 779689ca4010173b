/*
 * Defines network message classes that all use one tagged wire format on top of OctetsStream. Each
 * class passes its own fixed number to the Protocol base constructor. clone builds a fresh
 * instance with default fields instead of copying the current one. marshal writes each field as a
 * header from pushdatatype followed by the value. unmarshal reads headers until exactly uSize
 * bytes past its start are consumed, storing tags it knows and skipping the rest by their compact
 * type. Once a message is decoded, Proccess either forwards the instance to a Game.Logic singleton
 * or, where its body is empty, does nothing.
 */
using System.Collections.Generic;

namespace client.protocol {
    /// <summary>
    /// Message with a single list field under tag 1; after decoding, Proccess hands the whole
    /// instance to the OfflineArena singleton.
    /// </summary>
    public class PtcG2CRes_ArenaMatch : Protocol {
        /// <summary>
        /// Created with the instance, so unmarshal at tag 1 and marshal always find a list to work
        /// on, never null; an instance from clone starts with this empty list.
        /// </summary>
        public List<ClientMatchInfo> m_oVecClientMatchInfo = new List<ClientMatchInfo>();
        /// <summary>
        /// 9018u is the fixed number this class gives the Protocol base; every class in this file
        /// passes a different one.
        /// </summary>
        public PtcG2CRes_ArenaMatch():base(9018u){
        }
        /// <summary>
        /// Returns a new, empty message and copies nothing from this one; decoded data goes into
        /// the new instance only after unmarshal runs on it.
        /// </summary>
        public override Protocol clone() {
            return new PtcG2CRes_ArenaMatch();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Header for tag 1 with code 7, the same code this file uses for every list or
            // nested-object field (JoinPlunder and MyGrowPlanInfo follow the same pattern).
            os.pushdatatype(1u,7);
            os.marshal<ClientMatchInfo>(m_oVecClientMatchInfo);
            return os;
        }
        /// <summary>
        /// Fields are matched by tag number, not by position, so the reader accepts them in any
        /// order. Unknown tags are consumed and dropped, so a sender may add fields without
        /// breaking decoding. A field whose tag never appears keeps its current value, which on a
        /// cloned instance is the default.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            // Start position of the body; position minus originpos is the number of bytes consumed
            // so far and is compared against uSize both in the loop and after it.
            int originpos = os.position();
            // Stops as soon as the consumed count reaches or passes uSize. With uSize 0 the loop
            // never runs and the message keeps all its defaults.
            while(os.position() - originpos<uSize){
                // Initial values only; popdatatype fills both through its ref parameters before
                // the switches read them.
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    // Tag 1 is decoded as the list whatever compact type its header carries; the
                    // reader trusts the tag number alone.
                    os.unmarshal<ClientMatchInfo>(m_oVecClientMatchInfo);
                    break;
                // For any other tag, only the compact type decides how many bytes to drop.
                // Fixed-width kinds skip a set count, compact integers are decoded and discarded,
                // and everything else is length-prefixed.
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            // ct_none drops exactly one byte after the header, ct_16 two, ct_32
                            // four and ct_64 eight.
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            // Compact integers have variable width, so the only way to step past
                            // one is to decode it and ignore the result.
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            // Any compact type not listed above is treated as a ushort length
                            // followed by that many bytes. For a length of 3, the prefix is read
                            // and then 3 more bytes are dropped; a length of 0 skips just the
                            // prefix.
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            // The loop can overshoot when the last field crosses the boundary, so an exact
            // comparison follows. With uSize 6 and a final field ending at 8 bytes consumed, 8 !=
            // 6 and the exception is thrown. Fields assigned before the throw keep their new
            // values.
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        /// <summary>
        /// Runs after decoding and gives the handler this instance, so the handler sees the list
        /// exactly as unmarshal filled it.
        /// </summary>
        public override void Proccess() {
            Game.Logic.OfflineArena.Instance.OnMsgServerResArenaMatch(this);
        }
    }
    /// <summary>
    /// Carries one uint under tag 1. Its Proccess is empty, so decoding one here changes no game
    /// state.
    /// </summary>
    public class PtcC2GReq_UseInviteCard : Protocol {
        public uint m_dwInviteCard;
        public PtcC2GReq_UseInviteCard():base(90255u){
        }
        public override Protocol clone() {
            return new PtcC2GReq_UseInviteCard();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Code 2 marks a uint field; every uint in this file (here, TowerInfo, NewPetFight) is
            // written with it.
            os.pushdatatype(1u,2);
            os.marshal(m_dwInviteCard);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    // Read as a plain uint whatever compact type the header names, matching what
                    // marshal wrote for tag 1.
                    m_dwInviteCard = os.unmarshal_uint();
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        /// <summary>
        /// Empty body: the class is only built, filled and marshalled; receiving one triggers
        /// nothing.
        /// </summary>
        public override void Proccess() {
        }
    }
    /// <summary>
    /// Result enum under tag 1 and a byte under tag 2. The enum travels as a compact signed 32-bit
    /// integer, not as a fixed-width value.
    /// </summary>
    public class PtcG2CRes_GetGuildWelfare : Protocol {
        public EMsgResult m_nResult;
        public byte m_btLastWeekLevel;
        public PtcG2CRes_GetGuildWelfare():base(6382u){
        }
        public override Protocol clone() {
            return new PtcG2CRes_GetGuildWelfare();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Code 4 marks a compact signed 32-bit field; every enum field in this file is written
            // this way after a cast to int.
            os.pushdatatype(1u,4);
            // compact_sint32 takes an int, so the enum is cast first. For an enum value whose
            // underlying number is -1, the stream receives -1 in compact form.
            int rpd_var_sint32836 = (int)m_nResult;
            os.compact_sint32(rpd_var_sint32836);
            // Code 0 marks a single-byte field; byte fields and the bool in EchoChromeFightResult
            // all use it.
            os.pushdatatype(2u,0);
            os.marshal(m_btLastWeekLevel);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    int rpd_var_sint32836 = os.uncompact_sint32();
                    // The cast back performs no range check. Any int read here becomes an
                    // EMsgResult, including numbers that match no named member, so handlers see
                    // the raw value.
                    m_nResult = (EMsgResult)rpd_var_sint32836;
                    break;
                case 2u:
                    m_btLastWeekLevel = os.unmarshal_byte();
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess() {
            // Gives the decoded result and m_btLastWeekLevel to the RoleGuild singleton.
            Game.Logic.RoleGuild.Instance.OnMsgForGetWerlfare( this );
        }
    }
    /// <summary>
    /// Message with no fields: marshal writes nothing, and unmarshal treats every field it meets as
    /// unknown.
    /// </summary>
    public class PtcC2GReq_GuildWelfareInfo : Protocol {
        public PtcC2GReq_GuildWelfareInfo():base(6379u){
        }
        public override Protocol clone() {
            return new PtcC2GReq_GuildWelfareInfo();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Returns the stream untouched, so the body of this message is zero bytes long.
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                // With no known tags there is no datatype switch; each header goes straight to the
                // skip-by-compact-type logic, and only the size check can reject the body.
                switch(compacttype){
                case (byte)compacttype_enum.ct_none:
                    os.pop_data(0x01);
                    break;
                case (byte)compacttype_enum.ct_16:
                    os.pop_data(0x02);
                    break;
                case (byte)compacttype_enum.ct_32:
                    os.pop_data(0x04);
                    break;
                case (byte)compacttype_enum.ct_64:
                    os.pop_data(0x08);
                    break;
                case (byte)compacttype_enum.ct_csint32:
                    os.uncompact_sint32();
                    break;
                case (byte)compacttype_enum.ct_cuint32:
                    os.uncompact_uint32();
                    break;
                case (byte)compacttype_enum.ct_csint64:
                    os.uncompact_sint64();
                    break;
                default:
                    ushort len=os.unmarshal_ushort();
                    os.pop_data(len);
                    break;
                }
            }
            // A body of any length decodes without error as long as the skipped fields end exactly
            // at uSize.
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess() {
        }
    }
    /// <summary>
    /// Carries one EGuildBattleGroup value under tag 1, sent as a compact signed integer. Proccess
    /// is empty.
    /// </summary>
    public class PtcC2GReq_GuildBattleProcessInfo : Protocol {
        public EGuildBattleGroup m_nGroup;
        public PtcC2GReq_GuildBattleProcessInfo():base(90206u){
        }
        public override Protocol clone() {
            return new PtcC2GReq_GuildBattleProcessInfo();
        }
        public override OctetsStream marshal(OctetsStream os) {
            os.pushdatatype(1u,4);
            // Same int cast as the result enums; the group's underlying number is what goes on the
            // wire.
            int rpd_var_sint32213 = (int)m_nGroup;
            os.compact_sint32(rpd_var_sint32213);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    int rpd_var_sint32213 = os.uncompact_sint32();
                    // Like the result fields, this cast accepts any int, so an unnamed group
                    // number passes through unchanged.
                    m_nGroup = (EGuildBattleGroup)rpd_var_sint32213;
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess() {
        }
    }
    /// <summary>
    /// Fourteen uint fields under tags 1 to 14, all written with code 2. After decoding, Proccess
    /// forwards the instance to the EndlessTower singleton.
    /// </summary>
    public class PtcG2CRes_TowerInfo : Protocol {
        public uint m_dwDayTowerTimes;
        public uint m_dwDayMaxTower;
        public uint m_dwWeekMaxTower;
        public uint m_dwDayMaxTowerPoint;
        public uint m_dwWeekMaxTowerPoint;
        public uint m_dwCurrentTower;
        public uint m_dwCurrentMaxTower;
        public uint m_dwDayBuyCount;
        public uint m_dwHistoryBuyCount;
        public uint m_dwTowerLevelScore;
        public uint m_dwTowerTimeScore;
        public uint m_dwTowerVIPScore;
        public uint m_dwTowerComboScore;
        public uint m_dwTowerNoHurtScore;
        public PtcG2CRes_TowerInfo():base(1175u){
        }
        public override Protocol clone() {
            return new PtcG2CRes_TowerInfo();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Tags go out in ascending order, 1 through 14. The reader does not depend on this
            // order, but each tag must stay paired with the same field on both sides.
            os.pushdatatype(1u,2);
            os.marshal(m_dwDayTowerTimes);
            os.pushdatatype(2u,2);
            os.marshal(m_dwDayMaxTower);
            os.pushdatatype(3u,2);
            os.marshal(m_dwWeekMaxTower);
            os.pushdatatype(4u,2);
            os.marshal(m_dwDayMaxTowerPoint);
            os.pushdatatype(5u,2);
            os.marshal(m_dwWeekMaxTowerPoint);
            os.pushdatatype(6u,2);
            os.marshal(m_dwCurrentTower);
            os.pushdatatype(7u,2);
            os.marshal(m_dwCurrentMaxTower);
            os.pushdatatype(8u,2);
            os.marshal(m_dwDayBuyCount);
            os.pushdatatype(9u,2);
            os.marshal(m_dwHistoryBuyCount);
            os.pushdatatype(10u,2);
            os.marshal(m_dwTowerLevelScore);
            os.pushdatatype(11u,2);
            os.marshal(m_dwTowerTimeScore);
            os.pushdatatype(12u,2);
            os.marshal(m_dwTowerVIPScore);
            os.pushdatatype(13u,2);
            os.marshal(m_dwTowerComboScore);
            os.pushdatatype(14u,2);
            os.marshal(m_dwTowerNoHurtScore);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                // Each tag maps to exactly one field. If a tag arrives twice, the later value
                // overwrites the earlier one. A tag that is absent leaves its field at the value
                // from before the call, so a sparse body still yields a full object.
                switch(datatype){
                case 1u:
                    m_dwDayTowerTimes = os.unmarshal_uint();
                    break;
                case 2u:
                    m_dwDayMaxTower = os.unmarshal_uint();
                    break;
                case 3u:
                    m_dwWeekMaxTower = os.unmarshal_uint();
                    break;
                case 4u:
                    m_dwDayMaxTowerPoint = os.unmarshal_uint();
                    break;
                case 5u:
                    m_dwWeekMaxTowerPoint = os.unmarshal_uint();
                    break;
                case 6u:
                    m_dwCurrentTower = os.unmarshal_uint();
                    break;
                case 7u:
                    m_dwCurrentMaxTower = os.unmarshal_uint();
                    break;
                case 8u:
                    m_dwDayBuyCount = os.unmarshal_uint();
                    break;
                case 9u:
                    m_dwHistoryBuyCount = os.unmarshal_uint();
                    break;
                case 10u:
                    m_dwTowerLevelScore = os.unmarshal_uint();
                    break;
                case 11u:
                    m_dwTowerTimeScore = os.unmarshal_uint();
                    break;
                case 12u:
                    m_dwTowerVIPScore = os.unmarshal_uint();
                    break;
                case 13u:
                    m_dwTowerComboScore = os.unmarshal_uint();
                    break;
                case 14u:
                    m_dwTowerNoHurtScore = os.unmarshal_uint();
                    break;
                // A tag of 15 or higher lands here. A reader built against this class silently
                // drops any field added beyond tag 14.
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            // Same exact-length rule. If the body claims 10 bytes but the headers and values
            // actually read end at 12, the exception fires even though all 14 fields may already
            // be set.
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess() {
            // Hands the instance, with all fourteen counters and scores, to the EndlessTower
            // singleton.
            Game.Logic.EndlessTower.Instance.OnMsgServerResForTowerInfo( this );
        }
    }
    /// <summary>
    /// Two byte fields, tags 1 and 2, both written with code 0; Proccess is empty.
    /// </summary>
    public class PtcC2GReq_UseImp : Protocol {
        public byte m_btID;
        public byte m_btTeag;
        public PtcC2GReq_UseImp():base(2089u){
        }
        public override Protocol clone() {
            return new PtcC2GReq_UseImp();
        }
        public override OctetsStream marshal(OctetsStream os) {
            os.pushdatatype(1u,0);
            // Written first so m_btID sits under tag 1; the reader below matches it by tag, not by
            // position.
            os.marshal(m_btID);
            os.pushdatatype(2u,0);
            os.marshal(m_btTeag);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    m_btID = os.unmarshal_byte();
                    break;
                case 2u:
                    // Read back by tag number alone; swapping tags 1 and 2 on one side would swap
                    // the two values with no error.
                    m_btTeag = os.unmarshal_byte();
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess() {
        }
    }
    /// <summary>
    /// Three fields of three widths: a ushort under tag 1, a result enum under tag 2 and a byte
    /// under tag 3.
    /// </summary>
    public class PtcG2CRes_DailyTaskGetItem : Protocol {
        public ushort m_wID;
        public EMsgResult m_nResult;
        public byte m_btIsGetPointItem;
        public PtcG2CRes_DailyTaskGetItem():base(6034u){
        }
        public override Protocol clone() {
            return new PtcG2CRes_DailyTaskGetItem();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Code 1 marks a ushort field; the same code is used for m_wResult in JoinPlunder.
            os.pushdatatype(1u,1);
            os.marshal(m_wID);
            os.pushdatatype(2u,4);
            // The result goes through the same int cast and compact signed encoding as the other
            // EMsgResult fields.
            int rpd_var_sint32961 = (int)m_nResult;
            os.compact_sint32(rpd_var_sint32961);
            os.pushdatatype(3u,0);
            os.marshal(m_btIsGetPointItem);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    m_wID = os.unmarshal_ushort();
                    break;
                case 2u:
                    int rpd_var_sint32961 = os.uncompact_sint32();
                    // No range check on the cast, so m_nResult may hold any int the stream
                    // carried.
                    m_nResult = (EMsgResult)rpd_var_sint32961;
                    break;
                case 3u:
                    m_btIsGetPointItem = os.unmarshal_byte();
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess() {
            // Gives the item id, result and byte flag to the RoleTask singleton.
            Game.Logic.RoleTask.Instance.OnMsgServerResForGetItem( this );
        }
    }
    /// <summary>
    /// Single byte field under tag 1; Proccess is empty, so decoding it has no effect here.
    /// </summary>
    public class PtcC2GReq_Charge : Protocol {
        public byte m_btIndex;
        public PtcC2GReq_Charge():base(1187u){
        }
        public override Protocol clone() {
            return new PtcC2GReq_Charge();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // A byte under code 0, so m_btIndex can carry only values 0 to 255.
            os.pushdatatype(1u,0);
            os.marshal(m_btIndex);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    // Stored as read; any byte value is accepted without checks.
                    m_btIndex = os.unmarshal_byte();
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess() {
        }
    }
    /// <summary>
    /// Nested object under tag 1 and a ushort under tag 2. Proccess is declared before the
    /// constructor here, but order of members has no effect in C#.
    /// </summary>
    public class PtcG2CRes_JoinPlunder : Protocol {
        /// <summary>
        /// Built up front so unmarshal at tag 1 can decode into an existing object instead of
        /// creating one; it is never null.
        /// </summary>
        public ClientDefendPlunderData m_oDefendPlunderData = new ClientDefendPlunderData();
        /// <summary>
        /// A plain ushort rather than EMsgResult, so it is written under code 1 and stored without
        /// any enum cast.
        /// </summary>
        public ushort m_wResult;
        public override void Proccess() {
            // Forwards the decoded plunder data and m_wResult to the Plunder singleton.
            Game.Logic.Plunder.Instance.OnMsgServerResJoinPlunder(this);
        }
        public PtcG2CRes_JoinPlunder():base(1242u){
        }
        public override Protocol clone() {
            return new PtcG2CRes_JoinPlunder();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Code 7 again marks a composite field, here a single object rather than a list.
            os.pushdatatype(1u,7);
            os.marshal(m_oDefendPlunderData);
            os.pushdatatype(2u,1);
            os.marshal(m_wResult);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    // Fills m_oDefendPlunderData in place; how it decodes its own body is left to
                    // OctetsStream.
                    os.unmarshal(m_oDefendPlunderData);
                    break;
                case 2u:
                    m_wResult = os.unmarshal_ushort();
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
    /// <summary>
    /// Result enum under tag 1 and a bool under tag 2; Proccess forwards the instance to the
    /// Echochrome singleton.
    /// </summary>
    public class PtcG2CRes_EchoChromeFightResult : Protocol {
        public EMsgResult m_nResult;
        public bool m_bIsMonster;
        public override void Proccess() {
            Game.Logic.Echochrome.Instance.OnMsgServerResEchochromeFightResult(this);
        }
        public PtcG2CRes_EchoChromeFightResult():base(90175u){
        }
        public override Protocol clone() {
            return new PtcG2CRes_EchoChromeFightResult();
        }
        public override OctetsStream marshal(OctetsStream os) {
            os.pushdatatype(1u,4);
            int rpd_var_sint32899 = (int)m_nResult;
            os.compact_sint32(rpd_var_sint32899);
            // The bool uses code 0 like the byte fields and is written through marshal's bool
            // overload.
            os.pushdatatype(2u,0);
            os.marshal(m_bIsMonster);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    int rpd_var_sint32899 = os.uncompact_sint32();
                    m_nResult = (EMsgResult)rpd_var_sint32899;
                    break;
                case 2u:
                    // Read with unmarshal_bool, the counterpart of the bool overload used in
                    // marshal.
                    m_bIsMonster = os.unmarshal_bool();
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
    /// <summary>
    /// A uint pet id under tag 1 and a byte position under tag 2. Proccess is empty, so receiving
    /// one does nothing here.
    /// </summary>
    public class PtcC2GReq_NewPetFight : Protocol {
        public uint m_dwPetID;
        public byte m_btPetPos;
        public override void Proccess() {
        }
        public PtcC2GReq_NewPetFight():base(90111u){
        }
        public override Protocol clone() {
            return new PtcC2GReq_NewPetFight();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Code 2 for the uint id and code 0 for the byte position, matching the width each
            // reader below expects.
            os.pushdatatype(1u,2);
            os.marshal(m_dwPetID);
            os.pushdatatype(2u,0);
            os.marshal(m_btPetPos);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    m_dwPetID = os.unmarshal_uint();
                    break;
                case 2u:
                    // m_btPetPos is a byte, so the position sent must fit in 0 to 255.
                    m_btPetPos = os.unmarshal_byte();
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
    /// <summary>
    /// Another field-less message: zero-byte body on write, skip-only parsing on read, and an empty
    /// Proccess.
    /// </summary>
    public class PtcC2GReq_EnterGuildBoss : Protocol {
        public override void Proccess() {
        }
        public PtcC2GReq_EnterGuildBoss():base(90082u){
        }
        public override Protocol clone() {
            return new PtcC2GReq_EnterGuildBoss();
        }
        public override OctetsStream marshal(OctetsStream os) {
            // Nothing is written, so the header for this message alone carries all it has to say.
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(compacttype){
                case (byte)compacttype_enum.ct_none:
                    os.pop_data(0x01);
                    break;
                case (byte)compacttype_enum.ct_16:
                    os.pop_data(0x02);
                    break;
                case (byte)compacttype_enum.ct_32:
                    os.pop_data(0x04);
                    break;
                case (byte)compacttype_enum.ct_64:
                    os.pop_data(0x08);
                    break;
                case (byte)compacttype_enum.ct_csint32:
                    os.uncompact_sint32();
                    break;
                case (byte)compacttype_enum.ct_cuint32:
                    os.uncompact_uint32();
                    break;
                case (byte)compacttype_enum.ct_csint64:
                    os.uncompact_sint64();
                    break;
                default:
                    ushort len=os.unmarshal_ushort();
                    os.pop_data(len);
                    break;
                }
            }
            // Even with no fields, a body that carries data must be skipped to exactly uSize, or
            // this throws.
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
    /// <summary>
    /// Field-less message with the same layout as EnterGuildBoss: an empty body and an empty
    /// Proccess.
    /// </summary>
    public class PtcC2GReq_ActivityRewardList : Protocol {
        public override void Proccess() {
        }
        public PtcC2GReq_ActivityRewardList():base(6343u){
        }
        public override Protocol clone() {
            return new PtcC2GReq_ActivityRewardList();
        }
        public override OctetsStream marshal(OctetsStream os) {
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                // Every field in the body goes straight to the compact-type skip; nothing is
                // stored.
                switch(compacttype){
                case (byte)compacttype_enum.ct_none:
                    os.pop_data(0x01);
                    break;
                case (byte)compacttype_enum.ct_16:
                    os.pop_data(0x02);
                    break;
                case (byte)compacttype_enum.ct_32:
                    os.pop_data(0x04);
                    break;
                case (byte)compacttype_enum.ct_64:
                    os.pop_data(0x08);
                    break;
                case (byte)compacttype_enum.ct_csint32:
                    os.uncompact_sint32();
                    break;
                case (byte)compacttype_enum.ct_cuint32:
                    os.uncompact_uint32();
                    break;
                case (byte)compacttype_enum.ct_csint64:
                    os.uncompact_sint64();
                    break;
                default:
                    ushort len=os.unmarshal_ushort();
                    os.pop_data(len);
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
    /// <summary>
    /// A byte flag under tag 1 and a list of bytes under tag 2; Proccess forwards both to the Award
    /// singleton.
    /// </summary>
    public class PtcG2CRes_MyGrowPlanInfo : Protocol {
        public byte m_btIsBuyGrowPlan;
        /// <summary>
        /// Created with the instance so tag 2 always has a list to fill; it starts empty.
        /// </summary>
        public List<byte> m_oVecGetAwardTeag = new List<byte>();
        public PtcG2CRes_MyGrowPlanInfo():base(6781u){
        }
        public override Protocol clone() {
            return new PtcG2CRes_MyGrowPlanInfo();
        }
        public override OctetsStream marshal(OctetsStream os) {
            os.pushdatatype(1u,0);
            os.marshal(m_btIsBuyGrowPlan);
            // The list goes under code 7 like the arena match list, even though its elements are
            // single bytes.
            os.pushdatatype(2u,7);
            os.marshal(m_oVecGetAwardTeag);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    m_btIsBuyGrowPlan = os.unmarshal_byte();
                    break;
                case 2u:
                    // Decodes into the existing list object, so the handler receives the same List
                    // instance the class created.
                    os.unmarshal(m_oVecGetAwardTeag);
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess() {
            // Hands the flag and the byte list to the Award singleton.
            Game.Logic.Award.Instance.OnMsgServerResGrowPlanInfo(this);
        }
    }
    /// <summary>
    /// A byte id under tag 1 and a result enum under tag 2; Proccess forwards the instance to the
    /// Award singleton.
    /// </summary>
    public class PtcG2CRes_GetActivityReward : Protocol {
        public byte m_btID;
        public EMsgResult m_nResult;
        public PtcG2CRes_GetActivityReward():base(6346u){
        }
        public override Protocol clone() {
            return new PtcG2CRes_GetActivityReward();
        }
        public override OctetsStream marshal(OctetsStream os) {
            os.pushdatatype(1u,0);
            os.marshal(m_btID);
            os.pushdatatype(2u,4);
            // The result is cast to int and written compactly under code 4, the same as every
            // other EMsgResult here.
            int rpd_var_sint32953 = (int)m_nResult;
            os.compact_sint32(rpd_var_sint32953);
            return os;
        }
        public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
            int originpos = os.position();
            while(os.position() - originpos<uSize){
                uint datatype=0xffffffff;
                byte compacttype=0xff;
                os.popdatatype(ref datatype,ref compacttype);
                switch(datatype){
                case 1u:
                    m_btID = os.unmarshal_byte();
                    break;
                case 2u:
                    int rpd_var_sint32953 = os.uncompact_sint32();
                    // Any int from the stream becomes the enum value, named or not.
                    m_nResult = (EMsgResult)rpd_var_sint32953;
                    break;
                default:switch(compacttype){
                        case (byte)compacttype_enum.ct_none:
                            os.pop_data(0x01);
                            break;
                        case (byte)compacttype_enum.ct_16:
                            os.pop_data(0x02);
                            break;
                        case (byte)compacttype_enum.ct_32:
                            os.pop_data(0x04);
                            break;
                        case (byte)compacttype_enum.ct_64:
                            os.pop_data(0x08);
                            break;
                        case (byte)compacttype_enum.ct_csint32:
                            os.uncompact_sint32();
                            break;
                        case (byte)compacttype_enum.ct_cuint32:
                            os.uncompact_uint32();
                            break;
                        case (byte)compacttype_enum.ct_csint64:
                            os.uncompact_sint64();
                            break;
                        default:
                            ushort len=os.unmarshal_ushort();
                            os.pop_data(len);
                            break;
                    }
                    break;
                }
            }
            if(os.position() - originpos != uSize){
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
        public override void Proccess() {
            // Passes m_btID and m_nResult on to Award, the same singleton MyGrowPlanInfo uses.
            Game.Logic.Award.Instance.OnMsgServerResGetActivityReward(this);
        }
    }
}
