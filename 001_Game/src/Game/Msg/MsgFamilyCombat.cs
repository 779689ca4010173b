/*
 * Defines the guild battle messages that travel between client and server. There are client
 * requests that carry no fields, the server replies that answer them, and server notices for
 * scores, the knockout bracket, sign-ups, final rankings, team status and spectating. Every class
 * derives from MsgFamily, and its constructor passes the class's own Type to SetMsgType, so a new
 * instance only needs its fields filled before it is sent. Classes with fields override Serialize
 * and Deserialize to write and read those fields on a DynamicPacket in one fixed order. Each
 * request is followed by its reply on the next subtype, for example 58 and 59.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Game;

namespace Game.Msg
{
    ///////////////////////////////////////////////////////////////
    // 公会战客户端消息
    // 客 -> 服
    ///////////////////////////////////////////////////////////////

    // 公会战排行榜玩家战绩
    public class MsgServerFamilyNotifyBattleScore : MsgFamily
    {
        /// <summary>
        /// Type is written as a literal and is not computed from SubType. It still follows the rule
        /// SubType * 256 + 19, for example 56 * 256 + 19 = 14355. This is the same high-byte and
        /// low-byte layout that the MsgAward messages compute with a shift. Changing SubType alone
        /// leaves the wire type as it was, so both values must be edited together.
        /// </summary>
        protected const byte SubType = 56;
        public new const ushort Type = 14355;
        /// <summary>
        /// 自己本次战绩
        /// </summary>
        public uint m_uiSelfScore;
        /// <summary>
        /// 自己历史最高战绩
        /// </summary>
        public uint m_uiHighestScore;
        public MsgServerFamilyNotifyBattleScore():base()
        {
            // Records 14355 as this message's type on the base. Every class in this group makes
            // the same call in its constructor with its own Type.
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The current score is written first and the highest score second. Deserialize reads
            // the two uint values back in that order. Swapping either pair of lines would exchange
            // the two scores on the receiving side, because the packet does not name its fields.
            packet.Write(m_uiSelfScore);
            packet.Write(m_uiHighestScore);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiSelfScore);
            packet.Read(out m_uiHighestScore);
        }
    }

    /// <summary>
    /// 公会战界面显示战绩的图标
    /// </summary>
    /// 
    public class MsgServerFamilyNotifyShowBattleIcon : MsgFamily
    {
        /// <summary>
        /// 57 * 256 + 19 = 14611, which matches the layout used by the other literals here.
        /// </summary>
        protected const byte SubType = 57;
        public new const ushort Type = 14611;
        /// <summary>
        /// 是否显示
        /// </summary>
        public bool m_bShow;
        public MsgServerFamilyNotifyShowBattleIcon()
            : base()
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            // The whole payload is this single bool.
            packet.Write(m_bShow);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bShow);
        }
    }

    ///////////////////////////////////////////////////////////////
    #region 8进4消息
    ////////////////////////////////////////////////////////////////////
    //获取公会战8进4详情
    public class MsgClientFamilyReqBattleDetail : MsgFamily
    {
        protected const byte SubType = 58;
        public new const ushort Type = 14867;
        /// <summary>
        /// Declares no fields and overrides neither Serialize nor Deserialize, so this request adds
        /// nothing to what MsgFamily provides. Its reply class, MsgServerFamilyAckBattleDetail,
        /// uses the next subtype, 59.
        /// </summary>
        public MsgClientFamilyReqBattleDetail() : base() { SetMsgType(Type); }
    }

    public class MsgServerFamilyAckBattleDetail : MsgFamily
    {
        protected const byte SubType = 59;
        public new const ushort Type = 15123;
        /// <summary>
        /// m_ebtResult, m_ebtStatus and m_bbHaveSigned are each one value and lead the payload,
        /// ahead of the three bracket lists.
        /// </summary>
        public byte m_ebtResult;
        public byte m_ebtStatus;
        public bool m_bbHaveSigned;
        /// <summary>
        /// Each round list starts empty, so a reply built without filling a round still has a list
        /// to write. Deserialize assigns each field through its out parameter instead of adding to
        /// the existing list.
        /// </summary>
        public List<BattleTwoSidesData> m_oVecQuarterfinalList = new List<BattleTwoSidesData>();
        public List<BattleTwoSidesData> m_oVecSemifinalList = new List<BattleTwoSidesData>();
        public List<BattleTwoSidesData> m_oVecFinalsList = new List<BattleTwoSidesData>();
        public MsgServerFamilyAckBattleDetail() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            // Wire order: result byte, status byte, signed flag, then the quarterfinal, semifinal
            // and final lists. Deserialize must read the same six items in the same order.
            packet.Write(m_ebtResult);
            packet.Write(m_ebtStatus);
            packet.Write(m_bbHaveSigned);
            packet.Write<BattleTwoSidesData>(m_oVecQuarterfinalList);
            packet.Write<BattleTwoSidesData>(m_oVecSemifinalList);
            packet.Write<BattleTwoSidesData>(m_oVecFinalsList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_ebtStatus);
            packet.Read(out m_bbHaveSigned);
            // These out reads overwrite the fields. Code holding a reference to an earlier list
            // keeps the old contents and does not see the new data.
            packet.Read<BattleTwoSidesData>(out m_oVecQuarterfinalList);
            packet.Read<BattleTwoSidesData>(out m_oVecSemifinalList);
            packet.Read<BattleTwoSidesData>(out m_oVecFinalsList);
        }
    }

    #endregion
    /// <summary>
    /// 签名
    /// </summary>
    /// 
    public class MsgClientFamilyReqSign : MsgFamily
    {
        protected const byte SubType = 60;
        public new const ushort Type = 15379;
        /// <summary>
        /// Like the other requests in this group, it has no fields and no overrides. The reply uses
        /// subtype 61.
        /// </summary>
        public MsgClientFamilyReqSign() : base() { SetMsgType(Type); }
    }

    public class MsgServerFamilyAckSign : MsgFamily
    {
        protected const byte SubType = 61;
        public new const ushort Type = 15635;
        public byte m_ebtResult;  
        public MsgServerFamilyAckSign() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            // The reply's only payload is the result byte.
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
        }
    }


    public class MsgClientFamilyReqCancelSign : MsgFamily
    {
        protected const byte SubType = 62;
        public new const ushort Type = 15891;
        /// <summary>
        /// Has no payload fields. It pairs with MsgServerFamilyAckCancelSign on subtype 63.
        /// </summary>
        public MsgClientFamilyReqCancelSign() : base() { SetMsgType(Type); }
    }

    public class MsgServerFamilyAckCancelSign : MsgFamily
    {
        protected const byte SubType = 63;
        public new const ushort Type = 16147;
        public byte m_ebtResult; 
        public MsgServerFamilyAckCancelSign() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
        }
    }

    public class MsgClientFamilyReqSignList : MsgFamily
    {
        protected const byte SubType = 64;
        public new const ushort Type = 16403;
        /// <summary>
        /// Has no fields. The sign-up list arrives in MsgServerFamilyAckSignList on subtype 65.
        /// </summary>
        public MsgClientFamilyReqSignList() : base() { SetMsgType(Type); }
    }

    public class MsgServerFamilyAckSignList : MsgFamily
    {
        protected const byte SubType = 65;
        public new const ushort Type = 16659;
        public byte m_ebtStatus;
        /// <summary>
        /// Elements are App.Tiles.WarEnrollGuildInfo values. The list is written after the status
        /// byte and replaced as a whole by the out read in Deserialize.
        /// </summary>
        public List<App.Tiles.WarEnrollGuildInfo> m_oVecSignList = new List<App.Tiles.WarEnrollGuildInfo>();
        public MsgServerFamilyAckSignList() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtStatus);
            packet.Write<App.Tiles.WarEnrollGuildInfo>(m_oVecSignList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtStatus);
            packet.Read<App.Tiles.WarEnrollGuildInfo>(out m_oVecSignList);
        }
    }

    /// <summary>
    /// 获取最终排名（排名通知和排名信息请求）
    /// </summary>
    /// 
    public class MsgClientFamilyReqFinalResult : MsgFamily
    {
        protected const byte SubType = 66;
        public new const ushort Type = 16915;
        /// <summary>
        /// Has no fields. The ranking strings come back in MsgServerFamilyAckFinalResult, subtype
        /// 67.
        /// </summary>
        public MsgClientFamilyReqFinalResult() : base() { SetMsgType(Type); }
    }

    public class MsgServerFamilyAckFinalResult : MsgFamily
    {
        protected const byte SubType = 67;
        public new const ushort Type = 17171;
        public byte m_ebtResult;
        /// <summary>
        /// The final ranking travels as a plain list of strings after the result byte, and it
        /// starts empty for the same reason as the bracket lists.
        /// </summary>
        public List<string> m_oVecResultList = new List<string>();
        public MsgServerFamilyAckFinalResult() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
            packet.Write(m_oVecResultList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
            packet.Read(out m_oVecResultList);
        }
    }

    public class MsgServerFamilyNotifyCombatResult : MsgFamily
    {
        protected const byte SubType = 68;
        public new const ushort Type = 17427;
        public byte m_ebtResult;
        public MsgServerFamilyNotifyCombatResult() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            // Pushed without a matching request. Its one byte is the result.
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
        }
    }

    ///////////////////////////////////////////////////////////////
    #region 围观(Watching)消息
    ////////////////////////////////////////////////////////////////////
    //客户发起围观
    public class MsgClientFamilyReqWatching : MsgFamily
    {
        protected const byte SubType = 69;
        public new const ushort Type = 17683;
        /// <summary>
        /// Has no fields. The reply uses subtype 70.
        /// </summary>
        public MsgClientFamilyReqWatching() : base() { SetMsgType(Type); }
    }

    public class MsgServerFamilyAckWatching : MsgFamily
    {
        protected const byte SubType = 70;
        public new const ushort Type = 17939;
        public byte m_ebtResult;
        public MsgServerFamilyAckWatching() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
        }
    }

    //客户端取消围观
    public class MsgClientFamilyReqCancelWatching : MsgFamily
    {
        protected const byte SubType = 71;
        public new const ushort Type = 18195;
        /// <summary>
        /// Has no fields. The reply uses subtype 72.
        /// </summary>
        public MsgClientFamilyReqCancelWatching() : base() { SetMsgType(Type); }
    }

    public class MsgServerFamilyAckCancelWatching : MsgFamily
    {
        protected const byte SubType = 72;
        public new const ushort Type = 18451;
        public byte m_ebtResult;
        public MsgServerFamilyAckCancelWatching() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_ebtResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_ebtResult);
        }
    }

    //客户端请求战队信息
    public class MsgClientFamilyReqCombatTeamInfo : MsgFamily
    {
        protected const byte SubType = 73;
        /// <summary>
        /// Has no fields. Team details return in MsgServerFamilyAckCombatTeamInfo, subtype 74.
        /// </summary>
        public new const ushort Type = 18707;
        public MsgClientFamilyReqCombatTeamInfo() : base() { SetMsgType(Type); }
    }

    public class MsgServerFamilyAckCombatTeamInfo : MsgFamily
    {
        protected const byte SubType = 74;
        public new const ushort Type = 18963;
        public bool m_bInFighting;
        /// <summary>
        /// Each left-count is a byte, so it can report at most 255.
        /// </summary>
        public byte m_btSelfTeamLeftNum;
        public byte m_btOppositeTeamLeftNum;
        public byte m_btTeamIndex;                        //自己的战队排名
        public List<B.GuildBattleMemberInfo> m_oVecTeamInfoList = new List<B.GuildBattleMemberInfo>();
        public MsgServerFamilyAckCombatTeamInfo() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            // Wire order: fighting flag, own team's left count, opposing team's left count, team
            // index, then the member list. The four scalar values come before the list.
            packet.Write(m_bInFighting);
            packet.Write(m_btSelfTeamLeftNum);
            packet.Write(m_btOppositeTeamLeftNum);
            packet.Write(m_btTeamIndex);
            packet.Write<B.GuildBattleMemberInfo>(m_oVecTeamInfoList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bInFighting);
            packet.Read(out m_btSelfTeamLeftNum);
            packet.Read(out m_btOppositeTeamLeftNum);
            packet.Read(out m_btTeamIndex);
            packet.Read<B.GuildBattleMemberInfo>(out m_oVecTeamInfoList);
        }
    }

    public class MsgServerFamilyNotifyCombatBeginLeftTime : MsgFamily
    {
        protected const byte SubType = 75;
        public new const ushort Type = 19219;
        /// <summary>
        /// Uses a uint, so the countdown can range from 0 to 4294967295 in whatever unit the sender
        /// uses.
        /// </summary>
        public uint m_uiLeftTime;
        public MsgServerFamilyNotifyCombatBeginLeftTime() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiLeftTime);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiLeftTime);
        }
    }
    /// <summary>
    /// Reports both sides of a watched fight. Each family has an id, a name, a remaining count and
    /// a member list, labelled A and B.
    /// </summary>
    public class MsgServerFamilyNotifyWatchingTeamInfo : MsgFamily
    {
        protected const byte SubType = 76;
        public new const ushort Type = 19475;
        public byte m_btFamilyATeamLeftNum;
        public byte m_btFamilyBTeamLeftNum;
        public uint m_uiFamilyAID;
        public uint m_uiFamilyBID;
        /// <summary>
        /// Both names start as empty strings, so a message built without names still writes
        /// strings.
        /// </summary>
        public string m_strFamilyAName = string.Empty;
        public string m_strFamilyBName = string.Empty;
        /// <summary>
        ///   AID - BID
        /// </summary>
        public List<B.BattleTeamMember> m_oVecTeamListA = new List<B.BattleTeamMember>();
        /// <summary>
        /// This list holds B's members and mirrors m_oVecTeamListA.
        /// </summary>
        public List<B.BattleTeamMember> m_oVecTeamListB = new List<B.BattleTeamMember>();
        public MsgServerFamilyNotifyWatchingTeamInfo() : base() { SetMsgType(Type); }

        public override void Serialize(DynamicPacket packet)
        {
            // The wire order does not follow the declaration order. Both left counts come first,
            // then A's id and name, then B's id and name, then list A and list B. Deserialize
            // repeats exactly this interleaving, so reordering the fields' declarations changes
            // nothing, but reordering these calls does.
            packet.Write(m_btFamilyATeamLeftNum);
            packet.Write(m_btFamilyBTeamLeftNum);
            packet.Write(m_uiFamilyAID);
            packet.Write(m_strFamilyAName);
            packet.Write(m_uiFamilyBID);
            packet.Write(m_strFamilyBName);
            packet.Write<B.BattleTeamMember>(m_oVecTeamListA);
            packet.Write<B.BattleTeamMember>(m_oVecTeamListB);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_btFamilyATeamLeftNum);
            packet.Read(out m_btFamilyBTeamLeftNum);
            packet.Read(out m_uiFamilyAID);
            packet.Read(out m_strFamilyAName);
            packet.Read(out m_uiFamilyBID);
            packet.Read(out m_strFamilyBName);
            packet.Read<B.BattleTeamMember>(out m_oVecTeamListA);
            packet.Read<B.BattleTeamMember>(out m_oVecTeamListB);
        }
    }
    ////通知客户端自己有人来围观
    public class MsgServerFamilyNotifyWatching : MsgFamily
    {
        protected const byte SubType = 77;
        public new const ushort Type = 19731;
        /// <summary>
        /// Has no fields and no overrides, so only its type, 77 * 256 + 19 = 19731, tells the
        /// receiver what happened.
        /// </summary>
        public MsgServerFamilyNotifyWatching() : base() { SetMsgType(Type); }
    }
    #endregion
}
