/*
 * Carries the state of an ectype to the client: player and monster snapshot lists,
 * finished/destroyed/success flags, IDs, position, random seed, HP, server time, a same-guild flag
 * and a kill count. marshal writes seventeen tagged entries with indices 1 to 17. unmarshal
 * assigns whichever indices arrive, skips unknown ones by wire type, and requires exactly uSize
 * bytes. Proccess passes the message to Game.Logic.Reconnect.Instance.OnMsgServerResEctypeState.
 */
using System;
using System.Collections.Generic;
namespace client.protocol
{
    public class PtcG2CRes_EctypeState : Protocol
    {
        /// <summary>
        /// Both lists are created here so unmarshal has objects to read into. The results of those
        /// calls are not assigned back.
        /// </summary>
        public List<SnapShotPlayerData> m_oVecPlayerInfo = new List<SnapShotPlayerData>();
        public List<SnapShotMonsterData> m_oVecMonsterInfo = new List<SnapShotMonsterData>();
        /// <summary>
        /// These two flags start as true, unlike every other bool here. If entries 3 or 4 are
        /// absent from the payload, the handler sees true for them.
        /// </summary>
        public bool m_bIsFinished = true;
        public bool m_bIsDestroyed = true;
        /// <summary>
        /// Unassigned flags and numbers default to false or 0 when their entries are missing.
        /// </summary>
        public bool m_bIsSuccess;
        public ushort m_wEctypeID;
        public ushort m_wTemplateID;
        public uint m_dwID;
        public float m_fPosX;
        public float m_fPosY;
        public uint m_dwRandomSeed;
        public ushort m_wMagicValue;
        public bool m_bIsDevil;
        public uint m_dwHP;
        /// <summary>
        /// Index numbers differ from PtcG2CNtf_RoomReconnectInfo even where field names match. For
        /// example, the server time is 15 here and 18 there, so the numbering cannot be copied
        /// between the two classes.
        /// </summary>
        public ulong m_qwServerTime64;
        public bool m_bIsSameGuild;
        /// <summary>
        /// A byte, so the kill count sent is limited to 0 to 255.
        /// </summary>
        public byte m_btKillMonsterNum;
        /// <summary>
        /// The handler receives this instance after decoding has finished.
        /// </summary>
        public override void Proccess()
        {
            Game.Logic.Reconnect.Instance.OnMsgServerResEctypeState(this);
        }
        /// <summary>
        /// 90241 goes to the base constructor. clone yields a fresh instance with the two true
        /// defaults reapplied, not a copy of the current values.
        /// </summary>
        public PtcG2CRes_EctypeState() : base(90241) { }
        public override Protocol clone() { return new PtcG2CRes_EctypeState(); }
        public override OctetsStream marshal(OctetsStream os)
        {
            // The lists come first as COMPACT_BIN entries 1 and 2, followed by scalars 3 to 17. A
            // new field would take 18.
            os.pushdatatype(1, (byte)(CompactDateType.COMPACT_BIN));
            os.marshal<SnapShotPlayerData>(m_oVecPlayerInfo);
            os.pushdatatype(2, (byte)(CompactDateType.COMPACT_BIN));
            os.marshal<SnapShotMonsterData>(m_oVecMonsterInfo);
            os.pushdatatype(3, (byte)(CompactDateType.CDT_UINT8));
            os.marshal(m_bIsFinished);
            os.pushdatatype(4, (byte)(CompactDateType.CDT_UINT8));
            os.marshal(m_bIsDestroyed);
            os.pushdatatype(5, (byte)(CompactDateType.CDT_UINT8));
            os.marshal(m_bIsSuccess);
            os.pushdatatype(6, (byte)(CompactDateType.CDT_UINT16));
            os.marshal(m_wEctypeID);
            os.pushdatatype(7, (byte)(CompactDateType.CDT_UINT16));
            os.marshal(m_wTemplateID);
            os.pushdatatype(8, (byte)(CompactDateType.CDT_UINT32));
            os.marshal(m_dwID);
            // The float positions carry a CDT_UINT32 tag here and are read with unmarshal_float in
            // cases 9 and 10.
            os.pushdatatype(9, (byte)(CompactDateType.CDT_UINT32));
            os.marshal(m_fPosX);
            os.pushdatatype(10, (byte)(CompactDateType.CDT_UINT32));
            os.marshal(m_fPosY);
            os.pushdatatype(11, (byte)(CompactDateType.CDT_UINT32));
            os.marshal(m_dwRandomSeed);
            os.pushdatatype(12, (byte)(CompactDateType.CDT_UINT16));
            os.marshal(m_wMagicValue);
            os.pushdatatype(13, (byte)(CompactDateType.CDT_UINT8));
            os.marshal(m_bIsDevil);
            os.pushdatatype(14, (byte)(CompactDateType.CDT_UINT32));
            os.marshal(m_dwHP);
            os.pushdatatype(15, (byte)(CompactDateType.CDT_UINT64));
            os.marshal(m_qwServerTime64);
            // The bool m_bIsSameGuild is written under a CDT_UINT8 tag and read with
            // unmarshal_bool.
            os.pushdatatype(16, (byte)(CompactDateType.CDT_UINT8));
            os.marshal(m_bIsSameGuild);
            os.pushdatatype(17, (byte)(CompactDateType.CDT_UINT8));
            os.marshal(m_btKillMonsterNum);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
            // Reading continues while fewer than uSize bytes have been consumed since
            // start_position.
            int start_position = os.position();
            while(os.position() - start_position < uSize)
            {
                uint datatypeIndex = uint.MaxValue;
                byte datatype = (byte)(CompactDateType.CDT_END);
                os.popdatatype(ref datatypeIndex, ref datatype);


                // Each case must read the same type its marshal line writes. A mismatch shifts
                // every entry after it.
                switch (datatypeIndex)
                {
                    case 1:
                        {
                            os.unmarshal<SnapShotPlayerData>(m_oVecPlayerInfo);
                        }
                        break;
                    case 2:
                        {
                            os.unmarshal<SnapShotMonsterData>(m_oVecMonsterInfo);
                        }
                        break;
                    case 3:
                        {
                            // A repeated scalar index overwrites the earlier value. Reading false
                            // here replaces the true default.
                            m_bIsFinished = os.unmarshal_bool();
                        }
                        break;
                    case 4:
                        {
                            m_bIsDestroyed = os.unmarshal_bool();
                        }
                        break;
                    case 5:
                        {
                            m_bIsSuccess = os.unmarshal_bool();
                        }
                        break;
                    case 6:
                        {
                            m_wEctypeID = os.unmarshal_ushort();
                        }
                        break;
                    case 7:
                        {
                            m_wTemplateID = os.unmarshal_ushort();
                        }
                        break;
                    case 8:
                        {
                            m_dwID = os.unmarshal_uint();
                        }
                        break;
                    case 9:
                        {
                            m_fPosX = os.unmarshal_float();
                        }
                        break;
                    case 10:
                        {
                            m_fPosY = os.unmarshal_float();
                        }
                        break;
                    case 11:
                        {
                            m_dwRandomSeed = os.unmarshal_uint();
                        }
                        break;
                    case 12:
                        {
                            m_wMagicValue = os.unmarshal_ushort();
                        }
                        break;
                    case 13:
                        {
                            m_bIsDevil = os.unmarshal_bool();
                        }
                        break;
                    case 14:
                        {
                            m_dwHP = os.unmarshal_uint();
                        }
                        break;
                    case 15:
                        {
                            m_qwServerTime64 = os.unmarshal_ulong();
                        }
                        break;
                    case 16:
                        {
                            m_bIsSameGuild = os.unmarshal_bool();
                        }
                        break;
                    case 17:
                        {
                            m_btKillMonsterNum = os.unmarshal_byte();
                        }
                        break;
                    default:
                        {
                            // Entries with unknown indices are skipped by type: fixed tags by 1,
                            // 2, 4 or 8 bytes, compact tags by decoding, and anything else by a
                            // ushort length prefix.
                            switch (datatype)
                            {
                                case (byte)CompactDateType.CDT_INT8:
                                    os.pop_data(1);
                                    break;
                                case (byte)CompactDateType.CDT_INT16:
                                    os.pop_data(2);
                                    break;
                                case (byte)CompactDateType.CDT_INT32:
                                    os.pop_data(4);
                                    break;
                                case (byte)CompactDateType.CDT_INT64:
                                    os.pop_data(8);
                                    break;
                                case (byte)CompactDateType.COMPACT_INT32:
                                    os.uncompact_sint32();
                                    break;
                                case (byte)CompactDateType.COMPACT_UINT32:
                                    os.uncompact_uint32();
                                    break;
                                case (byte)CompactDateType.COMPACT_INT64:
                                    os.uncompact_sint64();
                                    break;
                                default:
                                    {
                                        ushort len = os.unmarshal_ushort();
                                        os.pop_data(len);
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }


            // Any difference between the consumed bytes and uSize throws, so Proccess never runs
            // on a misaligned payload.
            if(os.position() - start_position != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
