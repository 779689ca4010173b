/*
 * Groups arena and lottery messages that share one labelled wire format. Received messages are
 * decoded and handed to a singleton: the position and HP sync goes to the online arena, the award
 * state to the offline arena and the lottery info to the role lottery. The reward notice carries
 * no fields and only shows a localized system text. The NPC-fight class has an empty Proccess, so
 * receiving it does nothing. Each unmarshal reads label and type pairs until the declared size is
 * used up, skips unknown labels by type tag, and throws if it ends past that size.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
    /// <summary>
    /// Snapshot for an online arena fight: the target's x and y position as floats, own HP, target
    /// HP and time left, all as 4-byte fields under labels 1 to 5.
    /// </summary>
    public class PtcXG2CNtf_SyncPosHP : Protocol
    {
        /// <summary>
        /// Floats are sent under OS_OCT32, so a reader that does not know their label advances 4
        /// bytes, the same as for the uint fields.
        /// </summary>
        public float m_fTargetPosX;
        public float m_fTargetPosY;
        public uint m_dwHP;
        public uint m_dwTargetHP;
        public uint m_dwLeftTime;

        public override void Proccess()
        {
            // Passes the decoded snapshot on unchanged; any interpolation or display is up to the
            // handler.
            Game.Logic.OnlineArena.Instance.OnMsgServerOnlineArenaSync(this);
        }

        public PtcXG2CNtf_SyncPosHP()
            : base(90057u)
        {
        }

        override public Protocol clone()
        {
            return new PtcXG2CNtf_SyncPosHP();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, OctetsStream.OS_OCT32);
            os.marshal(m_fTargetPosX);
            os.pushdatatype(2, OctetsStream.OS_OCT32);
            os.marshal(m_fTargetPosY);
            os.pushdatatype(3, OctetsStream.OS_OCT32);
            os.marshal(m_dwHP);
            os.pushdatatype(4, OctetsStream.OS_OCT32);
            os.marshal(m_dwTargetHP);
            os.pushdatatype(5, OctetsStream.OS_OCT32);
            os.marshal(m_dwLeftTime);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            // With uSize 0 nothing is read and every HP, position and time field stays 0.
            int iEnd = os.position() + (int) uSize;
            while (os.position() < iEnd)
            {
                uint uLable = uint.MaxValue;
                byte btType = 0xff;
                os.popdatatype(ref uLable, ref btType);
                switch (uLable)
                {
                    case 1:
                        // The type tag is not checked for known labels: label 1 is always read as
                        // a float, so the sender must write one there.
                        m_fTargetPosX = os.unmarshal_float();
                        break;
                    case 2:
                        m_fTargetPosY = os.unmarshal_float();
                        break;
                    case 3:
                        m_dwHP = os.unmarshal_uint();
                        break;
                    case 4:
                        m_dwTargetHP = os.unmarshal_uint();
                        break;
                    case 5:
                        m_dwLeftTime = os.unmarshal_uint();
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
    /// Reports the outcome of an arena fight against an NPC: a win flag (1 byte, label 1) and a
    /// timestamp (4 bytes, label 2).
    /// </summary>
    public class PtcC2GReq_OnlineArenaNPC : Protocol
    {
        public bool m_bIsWin;
        public uint m_dwTimeStamp;

        /// <summary>
        /// Empty: decoding this message starts no handler.
        /// </summary>
        public override void Proccess()
        {
        }

        public PtcC2GReq_OnlineArenaNPC()
            : base(90068u)
        {
        }

        override public Protocol clone()
        {
            // Fresh instance with m_bIsWin false and m_dwTimeStamp 0.
            return new PtcC2GReq_OnlineArenaNPC();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, OctetsStream.OS_OCT8);
            os.marshal(m_bIsWin);
            os.pushdatatype(2, OctetsStream.OS_OCT32);
            os.marshal(m_dwTimeStamp);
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
                        // A repeated label simply overwrites the field with the later value.
                        m_bIsWin = os.unmarshal_bool();
                        break;
                    case 2:
                        m_dwTimeStamp = os.unmarshal_uint();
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
    /// Notice with no payload; its arrival alone produces the reward text.
    /// </summary>
    public class PtcG2CNtf_OnlineArenaReward : Protocol
    {
        public override void Proccess()
        {
            // Looks up the text by key and adds it as system info on the flying-text dialog
            // singleton; nothing from the message body is used.
            Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Game.LocalString.Instance.Get("OnlineArena_Result_GetReward"));
        }

        public PtcG2CNtf_OnlineArenaReward()
            : base(90069u)
        {
        }

        override public Protocol clone()
        {
            return new PtcG2CNtf_OnlineArenaReward();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            // There are no fields, so nothing is written to the stream.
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
                // With no known labels, the label is ignored and every field is skipped by its
                // type tag alone, using the same cases as the default branch in the other
                // messages.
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

                // Types other than the fixed and compact ones are dropped as a 16-bit length plus
                // that many bytes.
                ushort size = os.unmarshal_ushort();
                os.pop_data(size);
            }
            // An empty body (uSize 0) reads nothing and passes this check.
            if (os.position() - iEnd != 0 )
                throw new Exception("Error Data OR Protocol!");
            return os;
        }
    }

    /// <summary>
    /// Offline arena award states, sent as a single OS_OCTL list under label 1.
    /// </summary>
    public class PtcG2CRes_ArenaAwardState : Protocol
    {
        public List<ArenaAwardState> m_oVecArenaAwardState = new List<ArenaAwardState>();

        public override void Proccess()
        {
            // Routes to the offline arena singleton, unlike the online arena sync above.
            Game.Logic.OfflineArena.Instance.OnMsgServerResArenaAwardState(this);
        }

        public PtcG2CRes_ArenaAwardState()
            : base(9026u)
        {
        }

        override public Protocol clone()
        {
            return new PtcG2CRes_ArenaAwardState();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, OctetsStream.OS_OCTL);
            os.marshal(m_oVecArenaAwardState);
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
                        // Fills the existing list; if label 1 is absent, it stays empty for the
                        // handler.
                        os.unmarshal(m_oVecArenaAwardState);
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
    /// Lottery counters and cooldowns: three one-byte counts (labels 1 to 3), then two 4-byte
    /// cooldown values (labels 4 and 5).
    /// </summary>
    public class PtcG2CRes_LotteryInfo : Protocol
    {
        /// <summary>
        /// Byte fields cap each count at 255.
        /// </summary>
        public byte m_btFreeCountLeft;
        public byte m_btPayCountLeft;
        public byte m_btSinglePayCount;
        public uint m_dwFreeCD;
        public uint m_dwPayFreeCD;

        public override void Proccess()
        {
            // Hands the message to the role lottery handler, which reads all five fields from it.
            Game.Logic.RoleLottery.Instance.OnMsgServerForLotteryInfo(this);
        }
        
        public PtcG2CRes_LotteryInfo()
            : base(90044u)
        {
        }

        override public Protocol clone()
        {
            return new PtcG2CRes_LotteryInfo();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            // Each count goes out as OS_OCT8, so a reader that does not know the label skips
            // exactly 1 byte.
            os.pushdatatype(1, OctetsStream.OS_OCT8);
            os.marshal(m_btFreeCountLeft);
            os.pushdatatype(2, OctetsStream.OS_OCT8);
            os.marshal(m_btPayCountLeft);
            os.pushdatatype(3, OctetsStream.OS_OCT8);
            os.marshal(m_btSinglePayCount);
            os.pushdatatype(4, OctetsStream.OS_OCT32);
            os.marshal(m_dwFreeCD);
            os.pushdatatype(5, OctetsStream.OS_OCT32);
            os.marshal(m_dwPayFreeCD);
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
                        // Each byte label is read with unmarshal_byte, whatever type tag arrived
                        // with it.
                        m_btFreeCountLeft = os.unmarshal_byte();
                        break;
                    case 2:
                        m_btPayCountLeft = os.unmarshal_byte();
                        break;
                    case 3:
                        m_btSinglePayCount = os.unmarshal_byte();
                        break;
                    case 4:
                        // Cooldowns are read as 4-byte unsigned values; the unit is set by
                        // whatever produced them.
                        m_dwFreeCD = os.unmarshal_uint();
                        break;
                    case 5:
                        m_dwPayFreeCD = os.unmarshal_uint();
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
            // If a value was read with more bytes than the sender wrote, position ends past iEnd
            // and this throws.
            if (os.position() - iEnd != 0 )
                throw new Exception("Error Data OR Protocol!");
            return os;
        }
    }    
}
