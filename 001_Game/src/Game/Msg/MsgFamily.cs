using System.Collections.Generic;

// Family (guild) messages: Type = SubType * 256 + BaseType 19; Serialize and Deserialize list the fields in one order.
namespace Game.Msg
{
    public class MsgFamily : MsgBase
    {
        protected const byte BaseType = 19;
        public const ushort Type = BaseType;

        public MsgFamily() { }
    }

    public class MsgServerReqJoinFamily : MsgFamily
    {
        protected const byte SubType = 1;
        public new const ushort Type = SubType * 256 + BaseType;
        public FamilyMemberData m_stData = new FamilyMemberData();

        public MsgServerReqJoinFamily()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stData);
        }
    }

    public class MsgServerPostFamilyList : MsgFamily
    {
        protected const byte SubType = 2;
        public new const ushort Type = SubType * 256 + BaseType;
        public List<PostFamilyData> m_oVecData = new List<PostFamilyData>();

        public MsgServerPostFamilyList()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_oVecData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_oVecData);
        }
    }

    public class MsgServerFamilyUpdateBase : MsgFamily
    {
        protected const byte SubType = 3;
        public new const ushort Type = SubType * 256 + BaseType;
        public FamilyData m_stData = new FamilyData();

        public MsgServerFamilyUpdateBase()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stData);
        }
    }

    public class MsgServerFamilyTellInfo : MsgFamily
    {
        protected const byte SubType = 4;
        public new const ushort Type = SubType * 256 + BaseType;
        public FamilyData m_stData = new FamilyData();

        public MsgServerFamilyTellInfo()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stData);
        }
    }

    public class MsgServerFamilyRetMyExpandData : MsgFamily
    {
        protected const byte SubType = 5;
        public new const ushort Type = SubType * 256 + BaseType;
        public ushort[] m_ausBout;
        public byte m_btAnger;
        public byte m_btGain;

        public MsgServerFamilyRetMyExpandData()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(new List<ushort>(m_ausBout ?? new ushort[0]));
            packet.Write(m_btAnger);
            packet.Write(m_btGain);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            List<ushort> m_ausBout_list;
            packet.Read(out m_ausBout_list);
            m_ausBout = m_ausBout_list.ToArray();
            packet.Read(out m_btAnger);
            packet.Read(out m_btGain);
        }
    }

    public class MsgServerFamilyMemberUpdate : MsgFamily
    {
        protected const byte SubType = 6;
        public new const ushort Type = SubType * 256 + BaseType;
        public FamilyMemberData m_stData = new FamilyMemberData();

        public MsgServerFamilyMemberUpdate()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stData);
        }
    }

    public class MsgServerFamilyMemberRemove : MsgFamily
    {
        protected const byte SubType = 7;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiMemberID;

        public MsgServerFamilyMemberRemove()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiMemberID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiMemberID);
        }
    }

    public class MsgServerFamilyMemberOnline : MsgFamily
    {
        protected const byte SubType = 8;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiMemberID;
        public bool m_bOnline;
        public bool m_bShow;

        public MsgServerFamilyMemberOnline()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiMemberID);
            packet.Write(m_bOnline);
            packet.Write(m_bShow);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiMemberID);
            packet.Read(out m_bOnline);
            packet.Read(out m_bShow);
        }
    }

    public class MsgServerFamilyMemberAdd : MsgFamily
    {
        protected const byte SubType = 9;
        public new const ushort Type = SubType * 256 + BaseType;
        public FamilyMemberData m_stData = new FamilyMemberData();

        public MsgServerFamilyMemberAdd()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stData);
        }
    }

    public class MsgServerFamilyInvite : MsgFamily
    {
        protected const byte SubType = 10;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiFamilyID;
        public byte[] m_abtPlayerName;
        public byte[] m_abtFamilyName;

        public MsgServerFamilyInvite()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiFamilyID);
            packet.Write(new List<byte>(m_abtPlayerName ?? new byte[0]));
            packet.Write(new List<byte>(m_abtFamilyName ?? new byte[0]));
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiFamilyID);
            List<byte> m_abtPlayerName_list;
            packet.Read(out m_abtPlayerName_list);
            m_abtPlayerName = m_abtPlayerName_list.ToArray();
            List<byte> m_abtFamilyName_list;
            packet.Read(out m_abtFamilyName_list);
            m_abtFamilyName = m_abtFamilyName_list.ToArray();
        }
    }

    public class MsgServerFamilyDelJoin : MsgFamily
    {
        protected const byte SubType = 11;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiMemberID;

        public MsgServerFamilyDelJoin()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiMemberID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiMemberID);
        }
    }

    public class MsgServerFamilyChangeLeader : MsgFamily
    {
        protected const byte SubType = 12;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiNewLeader;

        public MsgServerFamilyChangeLeader()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiNewLeader);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiNewLeader);
        }
    }

    public class MsgServerFamilyAskUpgradeResult : MsgFamily
    {
        protected const byte SubType = 13;
        public new const ushort Type = SubType * 256 + BaseType;
        public ushort m_usResult;

        public MsgServerFamilyAskUpgradeResult()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usResult);
        }
    }

    public class MsgServerFamilyAskUpgradeElderResult : MsgFamily
    {
        protected const byte SubType = 14;
        public new const ushort Type = SubType * 256 + BaseType;
        public ushort m_usResult;

        public MsgServerFamilyAskUpgradeElderResult()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usResult);
        }
    }

    public class MsgServerFamilyAskDonateResult : MsgFamily
    {
        protected const byte SubType = 15;
        public new const ushort Type = SubType * 256 + BaseType;
        public ushort m_usResult;

        public MsgServerFamilyAskDonateResult()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usResult);
        }
    }

    public class MsgServerFamilyAskCliffordResult : MsgFamily
    {
        protected const byte SubType = 16;
        public new const ushort Type = SubType * 256 + BaseType;
        public ushort m_usResult;
        public bool m_bCrit;
        public byte m_btType;
        public int m_btDrop;

        public MsgServerFamilyAskCliffordResult()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usResult);
            packet.Write(m_bCrit);
            packet.Write(m_btType);
            packet.Write(m_btDrop);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usResult);
            packet.Read(out m_bCrit);
            packet.Read(out m_btType);
            packet.Read(out m_btDrop);
        }
    }

    public class MsgServerFamilyAskChallengeBossResult : MsgFamily
    {
        protected const byte SubType = 17;
        public new const ushort Type = SubType * 256 + BaseType;
        public ushort m_usResult;

        public MsgServerFamilyAskChallengeBossResult()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usResult);
        }
    }

    public class MsgServerFamilyAckTerritoryData : MsgFamily
    {
        protected const byte SubType = 18;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte m_ebtFamilyCamp;
        public List<TerritoryData> m_oVecTerritoryList = new List<TerritoryData>();
        public int m_btCommonLeftTimes;
        public int m_btCenterLeftTimes;
        public string m_strCenterOccupiedFamilyName;
        public int m_btCenterRank;
        public uint m_uiCenterScore;

        public MsgServerFamilyAckTerritoryData()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtFamilyCamp);
            packet.Write(m_oVecTerritoryList);
            packet.Write(m_btCommonLeftTimes);
            packet.Write(m_btCenterLeftTimes);
            packet.Write(m_strCenterOccupiedFamilyName);
            packet.Write(m_btCenterRank);
            packet.Write(m_uiCenterScore);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtFamilyCamp);
            packet.Read(out m_oVecTerritoryList);
            packet.Read(out m_btCommonLeftTimes);
            packet.Read(out m_btCenterLeftTimes);
            packet.Read(out m_strCenterOccupiedFamilyName);
            packet.Read(out m_btCenterRank);
            packet.Read(out m_uiCenterScore);
        }
    }

    public class MsgServerFamilyAckJoinCamp : MsgFamily
    {
        protected const byte SubType = 19;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte m_ebtResult;
        public byte m_ebtFamilyCamp;

        public MsgServerFamilyAckJoinCamp()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_ebtFamilyCamp);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ebtFamilyCamp);
        }
    }

    public class MsgServerFamilyAckExploreTerritory : MsgFamily
    {
        protected const byte SubType = 20;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte m_ebtResult;

        public MsgServerFamilyAckExploreTerritory()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
        }
    }

    public class MsgServerFamilyAckChangeCamp : MsgFamily
    {
        protected const byte SubType = 21;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte m_ebtResult;

        public MsgServerFamilyAckChangeCamp()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
        }
    }

    public class MsgServerFamilyAckBattleScoreList : MsgFamily
    {
        protected const byte SubType = 22;
        public new const ushort Type = SubType * 256 + BaseType;
        public List<Game.UI.PveResultInfo> m_oVecScoreList = new List<Game.UI.PveResultInfo>();

        public MsgServerFamilyAckBattleScoreList()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_oVecScoreList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_oVecScoreList);
        }
    }

    public class MsgServerDisbandFamily : MsgFamily
    {
        protected const byte SubType = 23;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiID;

        public MsgServerDisbandFamily()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
        }
    }

    public class MsgServerCreateFamilyResult : MsgFamily
    {
        protected const byte SubType = 24;
        public new const ushort Type = SubType * 256 + BaseType;
        public ushort m_usResult;

        public MsgServerCreateFamilyResult()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_usResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_usResult);
        }
    }

    public class MsgServerAckFamilyList : MsgFamily
    {
        protected const byte SubType = 25;
        public new const ushort Type = SubType * 256 + BaseType;
        public List<FamilySimpleData> m_oVecData = new List<FamilySimpleData>();
        public uint m_uiAllPage;
        public uint m_uiPage;

        public MsgServerAckFamilyList()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_oVecData);
            packet.Write(m_uiAllPage);
            packet.Write(m_uiPage);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_oVecData);
            packet.Read(out m_uiAllPage);
            packet.Read(out m_uiPage);
        }
    }

    public class MsgClientReqJoinFamily : MsgFamily
    {
        protected const byte SubType = 26;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiFamilyID;

        public MsgClientReqJoinFamily()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiFamilyID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiFamilyID);
        }
    }

    public class MsgClientReqFamilyList : MsgFamily
    {
        protected const byte SubType = 27;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiPage;

        public MsgClientReqFamilyList()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiPage);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiPage);
        }
    }

    public class MsgClientFamilyReqTerritoryData : MsgFamily
    {
        protected const byte SubType = 28;
        public new const ushort Type = SubType * 256 + BaseType;

        public MsgClientFamilyReqTerritoryData()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientFamilyReqLeave : MsgFamily
    {
        protected const byte SubType = 29;
        public new const ushort Type = SubType * 256 + BaseType;

        public MsgClientFamilyReqLeave()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientFamilyReqJoinCamp : MsgFamily
    {
        protected const byte SubType = 30;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte m_ebtFamilyCamp;

        public MsgClientFamilyReqJoinCamp()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtFamilyCamp);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtFamilyCamp);
        }
    }

    public class MsgClientFamilyReqInfo : MsgFamily
    {
        protected const byte SubType = 31;
        public new const ushort Type = SubType * 256 + BaseType;

        public MsgClientFamilyReqInfo()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientFamilyReqExploreTerritory : MsgFamily
    {
        protected const byte SubType = 32;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte m_btTerritoryID;

        public MsgClientFamilyReqExploreTerritory()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btTerritoryID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btTerritoryID);
        }
    }

    public class MsgClientFamilyReqChangeCamp : MsgFamily
    {
        protected const byte SubType = 33;
        public new const ushort Type = SubType * 256 + BaseType;

        public MsgClientFamilyReqChangeCamp()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientFamilyReqBattleScoreList : MsgFamily
    {
        protected const byte SubType = 34;
        public new const ushort Type = SubType * 256 + BaseType;

        public MsgClientFamilyReqBattleScoreList()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientFamilyQueryMyExpandData : MsgFamily
    {
        protected const byte SubType = 35;
        public new const ushort Type = SubType * 256 + BaseType;

        public MsgClientFamilyQueryMyExpandData()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientFamilyKick : MsgFamily
    {
        protected const byte SubType = 36;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiMemberID;

        public MsgClientFamilyKick()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiMemberID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiMemberID);
        }
    }

    public class MsgClientFamilyInvite : MsgFamily
    {
        protected const byte SubType = 37;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte[] m_abtPlayerName;

        public MsgClientFamilyInvite()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(new List<byte>(m_abtPlayerName ?? new byte[0]));
        }

        public override void Deserialize(DynamicPacket packet)
        {
            List<byte> m_abtPlayerName_list;
            packet.Read(out m_abtPlayerName_list);
            m_abtPlayerName = m_abtPlayerName_list.ToArray();
        }
    }

    public class MsgClientFamilyChangeRank : MsgFamily
    {
        protected const byte SubType = 38;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiMemberID;
        public byte m_btRank;

        public MsgClientFamilyChangeRank()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiMemberID);
            packet.Write(m_btRank);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiMemberID);
            packet.Read(out m_btRank);
        }
    }

    public class MsgClientFamilyChangeNotice : MsgFamily
    {
        protected const byte SubType = 39;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte[] m_abtNotice;

        public MsgClientFamilyChangeNotice()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(new List<byte>(m_abtNotice ?? new byte[0]));
        }

        public override void Deserialize(DynamicPacket packet)
        {
            List<byte> m_abtNotice_list;
            packet.Read(out m_abtNotice_list);
            m_abtNotice = m_abtNotice_list.ToArray();
        }
    }

    public class MsgClientFamilyChangeLeader : MsgFamily
    {
        protected const byte SubType = 40;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiMemberID;

        public MsgClientFamilyChangeLeader()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiMemberID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiMemberID);
        }
    }

    public class MsgClientFamilyChangeHireNewerNotice : MsgFamily
    {
        protected const byte SubType = 41;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte[] m_abtNotice;

        public MsgClientFamilyChangeHireNewerNotice()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(new List<byte>(m_abtNotice ?? new byte[0]));
        }

        public override void Deserialize(DynamicPacket packet)
        {
            List<byte> m_abtNotice_list;
            packet.Read(out m_abtNotice_list);
            m_abtNotice = m_abtNotice_list.ToArray();
        }
    }

    public class MsgClientFamilyAskUpgradeElder : MsgFamily
    {
        protected const byte SubType = 42;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte m_btnElder;

        public MsgClientFamilyAskUpgradeElder()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btnElder);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btnElder);
        }
    }

    public class MsgClientFamilyAskUpgrade : MsgFamily
    {
        protected const byte SubType = 43;
        public new const ushort Type = SubType * 256 + BaseType;

        public MsgClientFamilyAskUpgrade()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientFamilyAskDonate : MsgFamily
    {
        protected const byte SubType = 44;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiMoney;

        public MsgClientFamilyAskDonate()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiMoney);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiMoney);
        }
    }

    public class MsgClientFamilyAskClifford : MsgFamily
    {
        protected const byte SubType = 45;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte m_btType;

        public MsgClientFamilyAskClifford()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btType);
        }
    }

    public class MsgClientFamilyAskChallengeBoss : MsgFamily
    {
        protected const byte SubType = 46;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte m_btBoss;

        public MsgClientFamilyAskChallengeBoss()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_btBoss);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btBoss);
        }
    }

    public class MsgClientFamilyAskCaneclJoin : MsgFamily
    {
        protected const byte SubType = 47;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiFamilyID;

        public MsgClientFamilyAskCaneclJoin()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiFamilyID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiFamilyID);
        }
    }

    public class MsgClientFamilyAckInvite : MsgFamily
    {
        protected const byte SubType = 48;
        public new const ushort Type = SubType * 256 + BaseType;
        public bool m_bResult;
        public uint m_uiFamilyID;

        public MsgClientFamilyAckInvite()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_bResult);
            packet.Write(m_uiFamilyID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bResult);
            packet.Read(out m_uiFamilyID);
        }
    }

    public class MsgClientDisbandFamily : MsgFamily
    {
        protected const byte SubType = 49;
        public new const ushort Type = SubType * 256 + BaseType;

        public MsgClientDisbandFamily()
        {
            SetMsgType(Type);
        }
    }

    public class MsgClientCreateFamily : MsgFamily
    {
        protected const byte SubType = 50;
        public new const ushort Type = SubType * 256 + BaseType;
        public byte[] m_abtFamilyName;

        public MsgClientCreateFamily()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(new List<byte>(m_abtFamilyName ?? new byte[0]));
        }

        public override void Deserialize(DynamicPacket packet)
        {
            List<byte> m_abtFamilyName_list;
            packet.Read(out m_abtFamilyName_list);
            m_abtFamilyName = m_abtFamilyName_list.ToArray();
        }
    }

    public class MsgClientAckJoinFamily : MsgFamily
    {
        protected const byte SubType = 51;
        public new const ushort Type = SubType * 256 + BaseType;
        public uint m_uiMemberID;
        public bool m_bResult;

        public MsgClientAckJoinFamily()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiMemberID);
            packet.Write(m_bResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiMemberID);
            packet.Read(out m_bResult);
        }
    }
}
