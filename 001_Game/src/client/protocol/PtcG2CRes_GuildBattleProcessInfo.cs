/*
 * Defines server messages and client requests, each tied to a fixed protocol number that its
 * constructor passes to the Protocol base. marshal writes tagged fields with pushdatatype and
 * unmarshal reads them back until the declared size is used up. Unmarshal skips unknown tags by
 * type code and throws if the final position is not exactly at the end. After decoding, Proccess
 * hands the message to a singleton in the game logic. The request classes have empty Proccess
 * bodies and only supply fields for marshal.
 */
using System;
using client;
using client.protocol;
using Game.Logic;
namespace client.protocol
{
    /// <summary>
    /// Carries a result code, a group, a battle stage, a list of teams and two uint times. Once
    /// decoded, it is handed whole to GuildBattleManager.
    /// </summary>
    public class PtcG2CRes_GuildBattleProcessInfo : Protocol
    {    
      /// <summary>
      /// Registers the fixed protocol number 90207 with the Protocol base.
      /// </summary>
      public PtcG2CRes_GuildBattleProcessInfo()
      :base(90207)
      {
      }
      /// <summary>
      /// An enum sent as a compact signed integer under tag 1.
      /// </summary>
      public EMsgResult m_nResult;

      public EGuildBattleGroup m_nGroup;

      public EGuildBattleProcess m_nBattleProcess;

      /// <summary>
      /// Created non-null so that unmarshal can fill it in place under tag 4.
      /// </summary>
      public System.Collections.Generic.List<GuildBattleTeam> m_oVecBattleTeamInfo = new System.Collections.Generic.List<GuildBattleTeam>();

      public uint m_dwBattleStartTime;

      public uint m_dwBattleEndTime;

        

        #region PtcG2CRes_GuildBattleProcessInfo
        /// <summary>
        /// Produces a new instance with default fields and copies none of this object's values.
        /// </summary>
        public override Protocol clone(){
            return new PtcG2CRes_GuildBattleProcessInfo();
        }

                /// <summary>
                /// Writes six fields in tag order. The three enums use type code 4, the team list
                /// uses 7 and the two times use 2.
                /// </summary>
                public override OctetsStream marshal(OctetsStream os)
                {
                {
                    // Each enum is cast to int and compact-encoded, so its wire size depends on
                    // its value rather than being fixed.
                    os.pushdatatype(1,4);
                    int i = (int)m_nResult;
                    os.compact_sint32(i);
                }
                {
                    os.pushdatatype(2,4);
                    int i = (int)m_nGroup;
                    os.compact_sint32(i);
                }
                {
                    os.pushdatatype(3,4);
                    int i = (int)m_nBattleProcess;
                    os.compact_sint32(i);
                }
                {
                    os.pushdatatype(4,7);
                    // Type code 7 lets a reader that does not know tag 4 skip the whole team list
                    // through its length prefix.
                    os.marshal<GuildBattleTeam>(m_oVecBattleTeamInfo);
                }
                {
                    os.pushdatatype(5,2);
                    os.marshal(m_dwBattleStartTime);
                }
                {
                    os.pushdatatype(6,2);
                    os.marshal(m_dwBattleEndTime);
                }
                    return os;
                }
        /// <summary>
        /// Reads fields until position reaches start plus uSize. Known tags 1 to 6 are assigned,
        /// and anything else is skipped by its type code.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
                // For example, a start of 40 with uSize 30 sets the end at 70, and both the loop
                // and the final check use it.
                int posEnd = os.position()+(int)uSize;
                while (os.position()<posEnd)
                {
                uint dataTag = 0xffffffff;byte dataType = 0xff;
                os.popdatatype(ref dataTag,ref dataType);

                switch (dataTag)
                {
                case 1:
                {
                    // Any decoded integer is cast to EMsgResult; the same pattern is used for tags
                    // 2 and 3.
                    int i = os.uncompact_sint32();
                    m_nResult = (EMsgResult)i;

                    break;
                }
                case 2:
                {
                    int i = os.uncompact_sint32();
                    m_nGroup = (EGuildBattleGroup)i;

                    break;
                }
                case 3:
                {
                    int i = os.uncompact_sint32();
                    m_nBattleProcess = (EGuildBattleProcess)i;

                    break;
                }
                case 4:
                {
                    // Fills the existing list rather than replacing it.
                    os.unmarshal<GuildBattleTeam>(m_oVecBattleTeamInfo);

                    break;
                }
                case 5:
                {
                    m_dwBattleStartTime = os.unmarshal_uint();

                    break;
                }
                case 6:
                {
                    m_dwBattleEndTime = os.unmarshal_uint();

                    break;
                }
                default:
                    // Fixed codes 0 to 3 skip 1, 2, 4 or 8 bytes, codes 4 to 6 discard a compact
                    // integer, and any other code reads a ushort length and skips that many bytes.
                    switch (dataType)
                    {
                    case 0:os.pop_data(1);break;
                    case 1:os.pop_data(2);break;
                    case 2:os.pop_data(4);break;
                    case 3:os.pop_data(8);break;
                    case 4:os.uncompact_sint32();break;
                    case 5:os.uncompact_uint32();break;
                    case 6:os.uncompact_sint64();break;
                    default:
                        {    ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);break;
                        }
                    }
                    break;
                }
                }

                // Throws when the last field overshot the declared size, which also rejects a
                // length prefix that pointed past the payload.
                if (os.position()!=posEnd)
                    throw new System.Exception("Error Data OR Protocol!");
            return os;
            }
        /// <summary>
        /// Passes the whole decoded message, not individual fields, to the battle manager.
        /// </summary>
        public override void Proccess()
        {
            GuildBattleManager.Instance.OnMsgServerForBattleProcessInfo(this);
        }
        #endregion
    }
    /// <summary>
    /// Carries a ushort result and a uint next-room identifier; only the identifier is used by
    /// Proccess.
    /// </summary>
    public class PtcG2CRes_SingleNextRoom : Protocol
    {    
      /// <summary>
      /// Registers protocol number 1207 with the base.
      /// </summary>
      public PtcG2CRes_SingleNextRoom()
      :base(1207)
      {
      }
      /// <summary>
      /// Starts at 1, so a payload without tag 1 leaves m_wResult at 1.
      /// </summary>
      public ushort m_wResult =  1;
        

        public uint m_dwNextID;

        

        #region PtcG2CRes_SingleNextRoom
        public override Protocol clone(){
            return new PtcG2CRes_SingleNextRoom();
        }

                public override OctetsStream marshal(OctetsStream os)
                {
                {
                    // Type code 1 marks a two-byte value, matching the ushort field.
                    os.pushdatatype(1,1);
                    os.marshal(m_wResult);
                }
                {
                    os.pushdatatype(2,2);
                    os.marshal(m_dwNextID);
                }
                    return os;
                }
        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
                int posEnd = os.position()+(int)uSize;
                while (os.position()<posEnd)
                {
                uint dataTag = 0xffffffff;byte dataType = 0xff;
                os.popdatatype(ref dataTag,ref dataType);

                switch (dataTag)
                {
                case 1:
                {
                    m_wResult = os.unmarshal_ushort();

                    break;
                }
                case 2:
                {
                    m_dwNextID = os.unmarshal_uint();

                    break;
                }
                default:
                    switch (dataType)
                    {
                    case 0:os.pop_data(1);break;
                    case 1:os.pop_data(2);break;
                    case 2:os.pop_data(4);break;
                    case 3:os.pop_data(8);break;
                    case 4:os.uncompact_sint32();break;
                    case 5:os.uncompact_uint32();break;
                    case 6:os.uncompact_sint64();break;
                    default:
                        {    ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);break;
                        }
                    }
                    break;
                }
                }

                if (os.position()!=posEnd)
                    throw new System.Exception("Error Data OR Protocol!");
            return os;
            }
        public override void Proccess()
        {
            // Forwards only m_dwNextID; m_wResult is decoded but not passed on here.
            SingleEctype.Instance.OnEctypeNextRoomAfterChangeMap(m_dwNextID);
        }
        #endregion
    }
    /// <summary>
    /// An activity type byte, a list of ServerActivityNode entries and two uint times.
    /// </summary>
    public class PtcG2CRes_ServerAchieveList : Protocol
    {    
      public PtcG2CRes_ServerAchieveList()
      :base(6771)
      {
      }
      public byte m_btActivityType;

      public System.Collections.Generic.List<ServerActivityNode> m_oVecRList = new System.Collections.Generic.List<ServerActivityNode>();

      public uint m_dwStartServerTime;

      public uint m_dwServerCurTime;

        

        #region PtcG2CRes_ServerAchieveList
        public override Protocol clone(){
            return new PtcG2CRes_ServerAchieveList();
        }

                public override OctetsStream marshal(OctetsStream os)
                {
                {
                    os.pushdatatype(1,0);
                    os.marshal(m_btActivityType);
                }
                {
                    os.pushdatatype(2,7);
                    // Written as a length-prefixed list (type 7), so it can be skipped as a block.
                    os.marshal<ServerActivityNode>(m_oVecRList);
                }
                {
                    os.pushdatatype(3,2);
                    os.marshal(m_dwStartServerTime);
                }
                {
                    os.pushdatatype(4,2);
                    os.marshal(m_dwServerCurTime);
                }
                    return os;
                }
        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
                int posEnd = os.position()+(int)uSize;
                while (os.position()<posEnd)
                {
                uint dataTag = 0xffffffff;byte dataType = 0xff;
                os.popdatatype(ref dataTag,ref dataType);

                switch (dataTag)
                {
                case 1:
                {
                    m_btActivityType = os.unmarshal_byte();

                    break;
                }
                case 2:
                {
                    os.unmarshal<ServerActivityNode>(m_oVecRList);

                    break;
                }
                case 3:
                {
                    m_dwStartServerTime = os.unmarshal_uint();

                    break;
                }
                case 4:
                {
                    m_dwServerCurTime = os.unmarshal_uint();

                    break;
                }
                default:
                    switch (dataType)
                    {
                    case 0:os.pop_data(1);break;
                    case 1:os.pop_data(2);break;
                    case 2:os.pop_data(4);break;
                    case 3:os.pop_data(8);break;
                    case 4:os.uncompact_sint32();break;
                    case 5:os.uncompact_uint32();break;
                    case 6:os.uncompact_sint64();break;
                    default:
                        {    ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);break;
                        }
                    }
                    break;
                }
                }

                if (os.position()!=posEnd)
                    throw new System.Exception("Error Data OR Protocol!");
            return os;
            }
        public override void Proccess()
        {
            // Hands the whole message to the award singleton once decoding has finished.
            Game.Logic.Award.Instance.OnMsgServerResAwardList(this);
        }
        #endregion
    }
    /// <summary>
    /// Three bools (type 0) and two uints (type 2) under tags 1 to 5.
    /// </summary>
    public class PtcG2CRes_EchoChromeInfo : Protocol
    {    
      public PtcG2CRes_EchoChromeInfo()
      :base(90171)
      {
      }
      public uint m_dwCurEchoChromeID;

      public bool m_bRewardAccept;

      public bool m_bIsMonster;

      public uint m_dwLeftCount;

      public bool m_bIsTransfer;

        

        #region PtcG2CRes_EchoChromeInfo
        public override Protocol clone(){
            return new PtcG2CRes_EchoChromeInfo();
        }

                public override OctetsStream marshal(OctetsStream os)
                {
                {
                    os.pushdatatype(1,2);
                    os.marshal(m_dwCurEchoChromeID);
                }
                {
                    os.pushdatatype(2,0);
                    os.marshal(m_bRewardAccept);
                }
                {
                    os.pushdatatype(3,0);
                    os.marshal(m_bIsMonster);
                }
                {
                    os.pushdatatype(4,2);
                    os.marshal(m_dwLeftCount);
                }
                {
                    os.pushdatatype(5,0);
                    os.marshal(m_bIsTransfer);
                }
                    return os;
                }
        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
                int posEnd = os.position()+(int)uSize;
                while (os.position()<posEnd)
                {
                uint dataTag = 0xffffffff;byte dataType = 0xff;
                os.popdatatype(ref dataTag,ref dataType);

                switch (dataTag)
                {
                case 1:
                {
                    m_dwCurEchoChromeID = os.unmarshal_uint();

                    break;
                }
                case 2:
                {
                    m_bRewardAccept = os.unmarshal_bool();

                    break;
                }
                case 3:
                {
                    m_bIsMonster = os.unmarshal_bool();

                    break;
                }
                case 4:
                {
                    m_dwLeftCount = os.unmarshal_uint();

                    break;
                }
                case 5:
                {
                    m_bIsTransfer = os.unmarshal_bool();

                    break;
                }
                default:
                    switch (dataType)
                    {
                    case 0:os.pop_data(1);break;
                    case 1:os.pop_data(2);break;
                    case 2:os.pop_data(4);break;
                    case 3:os.pop_data(8);break;
                    case 4:os.uncompact_sint32();break;
                    case 5:os.uncompact_uint32();break;
                    case 6:os.uncompact_sint64();break;
                    default:
                        {    ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);break;
                        }
                    }
                    break;
                }
                }

                if (os.position()!=posEnd)
                    throw new System.Exception("Error Data OR Protocol!");
            return os;
            }
        public override void Proccess()
        {
            // Passes the entire decoded message to the Echochrome singleton.
            Game.Logic.Echochrome.Instance.OnMsgServerResEchochromeInfo(this);
        }
        #endregion
    }
    /// <summary>
    /// Its only field is a one-byte building identifier under tag 1 with type code 0.
    /// </summary>
    public class PtcC2GReq_GuildBuildLevelUp : Protocol
    {    
      public PtcC2GReq_GuildBuildLevelUp()
      :base(3195)
      {
      }
      public byte m_btBuildID;
        

        #region PtcC2GReq_GuildBuildLevelUp
        public override Protocol clone(){
            return new PtcC2GReq_GuildBuildLevelUp();
        }

                public override OctetsStream marshal(OctetsStream os)
                {
                {
                    os.pushdatatype(1,0);
                    os.marshal(m_btBuildID);
                }
                    return os;
                }
        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
                int posEnd = os.position()+(int)uSize;
                while (os.position()<posEnd)
                {
                uint dataTag = 0xffffffff;byte dataType = 0xff;
                os.popdatatype(ref dataTag,ref dataType);

                switch (dataTag)
                {
                case 1:
                {
                    m_btBuildID = os.unmarshal_byte();

                    break;
                }
                default:
                    switch (dataType)
                    {
                    case 0:os.pop_data(1);break;
                    case 1:os.pop_data(2);break;
                    case 2:os.pop_data(4);break;
                    case 3:os.pop_data(8);break;
                    case 4:os.uncompact_sint32();break;
                    case 5:os.uncompact_uint32();break;
                    case 6:os.uncompact_sint64();break;
                    default:
                        {    ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);break;
                        }
                    }
                    break;
                }
                }

                if (os.position()!=posEnd)
                    throw new System.Exception("Error Data OR Protocol!");
            return os;
            }
        /// <summary>
        /// Does nothing when this message is processed; the class's work is done by marshal.
        /// </summary>
        public override void Proccess()
        {
        }
        #endregion
    }
    /// <summary>
    /// Has no fields. marshal writes nothing, and unmarshal skips every field it meets by type
    /// code.
    /// </summary>
    public class PtcC2GReq_PrayGoldInfo : Protocol
    {
        #region PtcC2GReq_PrayGoldInfo
        public override void Proccess()
		   {
			}
        public PtcC2GReq_PrayGoldInfo()
        :base(1292)
        {
        }
        public override Protocol clone(){
            return new PtcC2GReq_PrayGoldInfo();
        }

                /// <summary>
                /// Writes no fields, so the payload body is empty.
                /// </summary>
                public override OctetsStream marshal(OctetsStream os)
                {
                    return os;
                }
        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
                int posEnd = os.position()+(int)uSize;
                while (os.position()<posEnd)
                {
                uint dataTag = 0xffffffff;byte dataType = 0xff;
                os.popdatatype(ref dataTag,ref dataType);
                // With no known tags, every header goes straight to the skip table, whatever its
                // tag.
                switch (dataType)
                {
                case 0:os.pop_data(1);break;
                case 1:os.pop_data(2);break;
                case 2:os.pop_data(4);break;
                case 3:os.pop_data(8);break;
                case 4:os.uncompact_sint32();break;
                case 5:os.uncompact_uint32();break;
                case 6:os.uncompact_sint64();break;
                default:
                    {
                        ushort usSize = os.unmarshal_ushort();
                        os.pop_data(usSize);
                        break;
                    }
                }
                }

                if (os.position()!=posEnd)
                    throw new System.Exception("Error Data OR Protocol!");
            return os;
            }
        #endregion
    }
    /// <summary>
    /// Sends a single ushort task identifier under tag 1.
    /// </summary>
    public class PtcC2GReq_Accept : Protocol
    {    
      public PtcC2GReq_Accept()
      :base(6004)
      {
      }
      public ushort m_wTaskID;
        

        #region PtcC2GReq_Accept
        public override Protocol clone(){
            return new PtcC2GReq_Accept();
        }

                public override OctetsStream marshal(OctetsStream os)
                {
                {
                    // Type code 1 declares two bytes, which matches the ushort m_wTaskID.
                    os.pushdatatype(1,1);
                    os.marshal(m_wTaskID);
                }
                    return os;
                }
        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
                int posEnd = os.position()+(int)uSize;
                while (os.position()<posEnd)
                {
                uint dataTag = 0xffffffff;byte dataType = 0xff;
                os.popdatatype(ref dataTag,ref dataType);

                switch (dataTag)
                {
                case 1:
                {
                    m_wTaskID = os.unmarshal_ushort();

                    break;
                }
                default:
                    switch (dataType)
                    {
                    case 0:os.pop_data(1);break;
                    case 1:os.pop_data(2);break;
                    case 2:os.pop_data(4);break;
                    case 3:os.pop_data(8);break;
                    case 4:os.uncompact_sint32();break;
                    case 5:os.uncompact_uint32();break;
                    case 6:os.uncompact_sint64();break;
                    default:
                        {    ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);break;
                        }
                    }
                    break;
                }
                }

                if (os.position()!=posEnd)
                    throw new System.Exception("Error Data OR Protocol!");
            return os;
            }
        /// <summary>
        /// Has an empty body, so receiving this message triggers nothing.
        /// </summary>
        public override void Proccess()
        {
        }
        #endregion
    }
}
