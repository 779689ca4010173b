/*
 * Routes game messages in both directions and reports server result codes. Incoming messages reach
 * Dispatch, which looks up a handler by message type in a table filled by Register. It loads the
 * message into the shared RecvMsgPacket and then calls the handler, so Register must run for a
 * type before messages of that type arrive. Outgoing protocol messages given to
 * ProcessClientSkillDamageMsgBuffer are sent unchanged, rewritten into a different message type,
 * or dropped, depending on play-mode flags read from several singletons. ProcessErrorMsg only
 * turns an EMsgResult value into a debug log line.
 */
using System;
using Game.Actor;
using Game.Common;
using Game.Logic;
using client.protocol;
using Client = Game.Client;

namespace Game
{
    /// <summary>
    /// Holds the one handler table for the whole client. The class is sealed and its only
    /// constructor is private, so MsgManager.Instance is the only way any caller reaches it.
    /// </summary>
    internal sealed class MsgManager
    {
        /// <summary>
        /// Used only by Dispatch, at debug level, to report message types with no handler.
        /// ProcessErrorMsg writes through MyDebuger.Log instead, so the two kinds of report end up
        /// in different sinks.
        /// </summary>
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(MsgManager));
        /// <summary>
        /// Built once by the static field initializer when the class is first used. Nothing
        /// reassigns it, so every Register and Dispatch call works on the same handler table.
        /// </summary>
        private static readonly MsgManager m_Instance = new MsgManager();
        public static MsgManager Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Maps a message type to exactly one handler. It starts empty, so every message passed to
        /// Dispatch is logged and discarded until a handler is registered for its type. No method
        /// here removes an entry, so a handler stays in place for the life of the instance unless
        /// Register replaces it.
        /// </summary>
        System.Collections.Generic.Dictionary<ushort, Action<Msg.RecvMsgPacket>> m_MsgHandlers = new System.Collections.Generic.Dictionary<ushort, Action<Msg.RecvMsgPacket>>();

        /// <summary>
        /// Empty because the handler table is already built by its field initializer. Being
        /// private, it stops other code from creating a second manager with its own separate table.
        /// </summary>
        MsgManager()
        {

        }

        public void Register(ushort id, Action<Msg.RecvMsgPacket> handler)
        {
            // Assigning through the indexer instead of calling Add means that registering the same
            // id twice replaces the earlier handler rather than throwing ArgumentException.
            // Nothing rejects a null handler; it is stored as given, and invoking it in Dispatch
            // would throw NullReferenceException.
            m_MsgHandlers[id] = handler;
        }

        // A received Game.Msg message: its registered handler reads it through RecvMsgPacket.
        public void Dispatch(Msg.MsgDynamic msg)
        {
            // Filled by TryGetValue below. TryGetValue is used because it does not throw
            // KeyNotFoundException for a type that was never registered.
            Action<Msg.RecvMsgPacket> handler;
            // An unregistered type returns early after a debug log line. No handler runs and the
            // caller gets no error, so a missing Register call shows up only in the log.
            if (!m_MsgHandlers.TryGetValue(msg.GetMsgType(), out handler))
            {
                m_Log.DebugFormat("No handler for Game.Msg {0}", msg.GetMsgType());
                return;
            }
            // Handlers receive the single static RecvMsgPacket.Instance, not a per-message object.
            // Init must therefore run with this message before the handler reads anything. Each
            // Dispatch re-initializes that same object for the next message.
            Msg.RecvMsgPacket.Instance.Init(msg);
            // The handler runs synchronously inside Dispatch. Nothing here catches exceptions, so
            // an exception thrown by a handler reaches Dispatch's caller.
            handler(Msg.RecvMsgPacket.Instance);
        }

        /// <summary>
        /// Takes an outgoing protocol message and decides from the current play mode whether it
        /// reaches the network. The message may be dropped, sent as a rewritten use-skill message,
        /// or sent unchanged.
        /// </summary>
        public void ProcessClientSkillDamageMsgBuffer(Protocol msg)
        {
            // These three flags are tested before the online-arena flag, so they win. If any one
            // of them is set, the message is dropped even when m_bInOnlineArena is also true.
            if (OfflineArena.Instance.m_bInOfflineArena 
                || Echochrome.Instance.m_bInEchochrome
                || Plunder.Instance.m_bInPlunder)
            {
                // Nothing is sent and nothing is logged for a dropped message. The caller has no
                // way to tell from this method that the message went nowhere.
                return;
            }
            //在线竞技场战斗，与服务器打交道（服务器仿制战斗）
            if (OnlineArena.Instance.m_bInOnlineArena)
            {
                //非第一场战斗也不打交道(客户端仿制)
                if (OnlineArena.Instance.GetNPCPlayer() != null)
                {
                    // When GetNPCPlayer returns an object, every message type is dropped here,
                    // use-skill requests included.
                    return;
                }
                else
                {
                    // In an online arena with no NPC player, only messages whose GetMsgType
                    // returns 2054 go any further. Any other type is dropped without a log. For
                    // example, a message of type 2055 in this state is never sent.
                    if (msg.GetMsgType() == 2054u)
                    {
                        // The as-cast yields null when a type-2054 message is not a
                        // PtcC2GReq_UseSkill object. In that case the null check below skips the
                        // send and nothing goes out.
                        PtcC2GReq_UseSkill newMsg = msg as PtcC2GReq_UseSkill;
                        if (newMsg != null)
                        {
                            // A new message object is built on every call. The original msg itself
                            // is never sent while in an online arena.
                            PtcC2XGReq_UseSkill useSkillMsg = new PtcC2XGReq_UseSkill();
                            // Only three fields are copied: skill ID, use time and skill
                            // direction. For example, a request with m_wskillID 12, m_dwuseTime
                            // 3000 and m_btskillIDir 2 becomes a PtcC2XGReq_UseSkill with those
                            // same three values. Any other data in the original message is not
                            // carried over.
                            useSkillMsg.m_wSkillID = newMsg.m_wskillID;
                            useSkillMsg.m_dwUseTime = newMsg.m_dwuseTime;
                            useSkillMsg.m_btSkillIDir = newMsg.m_btskillIDir;

                            // Sent through the same Client.Instance.Network used for the
                            // pass-through case below, only with a different message type.
                            Client.Instance.Network.Send(useSkillMsg);
                        }
                    }
                }
            }
            else
            {
                // When no special mode flag is set, the message goes to the network exactly as
                // received, whatever its type.
                Client.Instance.Network.Send(msg);
            }
        }

        /// <summary>
        /// Reports a server result code as a single debug line and has no other effect. It returns
        /// nothing, changes no state, and shows nothing to the player. Each log string is a literal
        /// copy of the enum member's name, so renaming a member does not change the text logged for
        /// it.
        /// </summary>
        public void ProcessErrorMsg(EMsgResult error)
        {
            // Every case ends in break and none falls through, so at most one line is logged per
            // call.
            switch (error)
            {
                // The WM_MSG_RESULT_* codes come first. Each is logged with the shared "Message
                // Result error" prefix followed by its own name.
                case EMsgResult.WM_MSG_RESULT_FAIL:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_FAIL");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_ITEM:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_ITEM");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_ENOUGH_MONEY");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_ENOUGH_GOLD");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_PKVALUE:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_ENOUGH_PKVALUE");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_RP:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_ENOUGH_RP");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_ENOUGH_LEVEL");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_BAG_IS_FULL:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_BAG_IS_FULL");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_NEED_PROFESSION:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_NEED_PROFESSION");
                    break;
                }
                // The boost, star-up and gem codes are logged the same way as the other
                // WM_MSG_RESULT_* failures. Their success counterparts are handled further down
                // without logging.
                case EMsgResult.WM_MSG_RESULT_BOOST_MAX:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_BOOST_MAX");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_BOOST_NO_ENOUGH_CRYSTAL:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_BOOST_NO_ENOUGH_CRYSTAL");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_CANT_STARUP:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_CANT_STARUP");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_STARUP_MAX:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_STARUP_MAX");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_STARUP_NO_ENOUGH_STAR:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_STARUP_NO_ENOUGH_STAR");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GEM_HOLE:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_ENOUGH_GEM_HOLE");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_GEM_MAX:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_GEM_MAX");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GEM:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_ENOUGH_GEM");
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_NO_GEM:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_NO_GEM");
                    break;
                }
                // WM_MSG_RESULT_ITEM_IN_COLDDOWN is the last WM_MSG_RESULT_* failure in the list.
                // From here the cases move to other prefixes.
                case EMsgResult.WM_MSG_RESULT_ITEM_IN_COLDDOWN:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_RESULT_ITEM_IN_COLDDOWN");
                    break;
                }
                // Account, registration and role-creation codes are next. They are handled exactly
                // like item results, with only a log line.
                case EMsgResult.WM_GET_ACCOUNT_FAILED:
                {
                    MyDebuger.Log("Message Result error : WM_GET_ACCOUNT_FAILED");
                    break;
                }
                case EMsgResult.WM_REGISTER_NAME_DULPLICATE:
                {
                    MyDebuger.Log("Message Result error : WM_REGISTER_NAME_DULPLICATE");
                    break;
                }
                case EMsgResult.WM_REGISTER_NAME_INVALID:
                {
                    MyDebuger.Log("Message Result error : WM_REGISTER_NAME_INVALID");
                    break;
                }
                case EMsgResult.WM_REGISTER_NAME_UNKNOWN:
                {
                    MyDebuger.Log("Message Result error : WM_REGISTER_NAME_UNKNOWN");
                    break;
                }
                case EMsgResult.WM_CREATEROLE_FAILED:
                {
                    MyDebuger.Log("Message Result error : WM_CREATEROLE_FAILED");
                    break;
                }
                // The WM_LOGIN_* group is logged only. This method does not disconnect, retry or
                // notify anyone for any of them.
                case EMsgResult.WM_LOGIN_FAILED:
                {
                    MyDebuger.Log("Message Result error : WM_LOGIN_FAILED");
                    break;
                }
                case EMsgResult.WM_LOGIN_PLAT_FAILED:
                {
                    MyDebuger.Log("Message Result error : WM_LOGIN_PLAT_FAILED");
                    break;
                }
                case EMsgResult.WM_LOGIN_ALREADYONLINE:
                {
                    MyDebuger.Log("Message Result error : WM_LOGIN_ALREADYONLINE");
                    break;
                }
                case EMsgResult.WM_LOGIN_FORBID:
                {
                    MyDebuger.Log("Message Result error : WM_LOGIN_FORBID");
                    break;
                }
                case EMsgResult.WM_LOGIN_NOUSER:
                {
                    MyDebuger.Log("Message Result error : WM_LOGIN_NOUSER");
                    break;
                }
                case EMsgResult.WM_LOGIN_TIMEOUT:
                {
                    MyDebuger.Log("Message Result error : WM_LOGIN_TIMEOUT");
                    break;
                }
                case EMsgResult.WM_LOGIN_ONLINE_MAX:
                {
                    MyDebuger.Log("Message Result error : WM_LOGIN_ONLINE_MAX");
                    break;
                }
                // The WM_DB_* codes are logged the same way as all other failures.
                case EMsgResult.WM_DB_FAILED:
                {
                    MyDebuger.Log("Message Result error : WM_DB_FAILED");
                    break;
                }
                case EMsgResult.WM_DB_TOO_MANY_ROLE:
                {
                    MyDebuger.Log("Message Result error : WM_DB_TOO_MANY_ROLE");
                    break;
                }
                case EMsgResult.WM_DB_DUL_ID:
                {
                    MyDebuger.Log("Message Result error : WM_DB_DUL_ID");
                    break;
                }
                // WM_MSG_ONE_GEM_INSERT_MAX and WM_MSG_ITEM_CANT_SELL lack the RESULT part of the
                // other WM_MSG_ names. Each still has its own case and log string.
                case EMsgResult.WM_MSG_ONE_GEM_INSERT_MAX:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_ONE_GEM_INSERT_MAX");
                    break;
                }
                case EMsgResult.WM_MSG_ITEM_CANT_SELL:
                {
                    MyDebuger.Log("Message Result error : WM_MSG_ITEM_CANT_SELL");
                    break;
                }
                // The first run of WM_ECTYPE_* codes. More WM_ECTYPE_* cases appear further down;
                // the order of cases has no effect on which one matches.
                case EMsgResult.WM_ECTYPE_TIMEOUT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_TIMEOUT");
                    break;
                }
                case EMsgResult.WM_ECTYPE_DIE_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_DIE_LIMIT");
                    break;
                }
                case EMsgResult.WM_ECTYPE_NO_AWARD:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_NO_AWARD");
                    break;
                }
                case EMsgResult.WM_ECTYPE_CARD_USED:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_CARD_USED");
                    break;
                }
                case EMsgResult.WM_ECTYPE_CARD_INVALID:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_CARD_INVALID");
                    break;
                }
                case EMsgResult.WM_ECTYPE_LOCK:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_LOCK");
                    break;
                }
                case EMsgResult.WM_ECTYPE_LEVEL_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_LEVEL_LIMIT");
                    break;
                }
                case EMsgResult.WM_ECTYPE_TEAM_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_TEAM_LIMIT");
                    break;
                }
                case EMsgResult.WM_ECTYPE_POWER_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_POWER_LIMIT");
                    break;
                }
                case EMsgResult.WM_ECTYPE_VIPLEVEL_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_VIPLEVEL_LIMIT");
                    break;
                }
                case EMsgResult.WM_ECTYPE_DAYTIMES_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_DAYTIMES_LIMIT");
                    break;
                }
                // The equipment-inherit codes. Each log string repeats its enum member name
                // exactly as spelled.
                case EMsgResult.WM_EQUIP_INHERITH_LEVEL_INVALID:
                {
                    MyDebuger.Log("Message Result error : WM_EQUIP_INHERITH_LEVEL_INVALID");
                    break;
                }
                case EMsgResult.WM_EQUIP_INHERIT_QUALITY_INVALID:
                {
                    MyDebuger.Log("Message Result error : WM_EQUIP_INHERIT_QUALITY_INVALID");
                    break;
                }
                // The chapter-award codes are logged like every other failure.
                case EMsgResult.WM_CHAPTER_AWARD_GOT:
                {
                    MyDebuger.Log("Message Result error : WM_CHAPTER_AWARD_GOT");
                    break;
                }
                case EMsgResult.WM_CHAPTER_AWARD_NOSTAR:
                {
                    MyDebuger.Log("Message Result error : WM_CHAPTER_AWARD_NOSTAR");
                    break;
                }
                // The WM_PET_* codes, including WM_PET_SHIFT_QUALITY, all produce an error line.
                case EMsgResult.WM_PET_NO_ENOUGH_MATERIAL:
                {
                    MyDebuger.Log("Message Result error : WM_PET_NO_ENOUGH_MATERIAL");
                    break;
                }
                case EMsgResult.WM_PET_STARUP_REACH_MAXLEVEL:
                {
                    MyDebuger.Log("Message Result error : WM_PET_STARUP_REACH_MAXLEVEL");
                    break;
                }
                case EMsgResult.WM_PET_LEVELUP_REACH_MAXLEVEL:
                {
                    MyDebuger.Log("Message Result error : WM_PET_LEVELUP_REACH_MAXLEVEL");
                    break;
                }
                case EMsgResult.WM_PET_SHIFT_QUALITY:
                {
                    MyDebuger.Log("Message Result error : WM_PET_SHIFT_QUALITY");
                    break;
                }
                // The two WM_DEVIL_* codes are logged only.
                case EMsgResult.WM_DEVIL_NO_ENOUGH_ITEM:
                {
                    MyDebuger.Log("Message Result error : WM_DEVIL_NO_ENOUGH_ITEM");
                    break;
                }
                case EMsgResult.WM_DEVIL_NO_ENOUGH_MAGIC_VALUE:
                {
                    MyDebuger.Log("Message Result error : WM_DEVIL_NO_ENOUGH_MAGIC_VALUE");
                    break;
                }
                // WM_TEAM_NO_LEADER is the only WM_TEAM_* code handled here.
                case EMsgResult.WM_TEAM_NO_LEADER:
                {
                    MyDebuger.Log("Message Result error : WM_TEAM_NO_LEADER");
                    break;
                }
                // The second run of WM_ECTYPE_* codes. These are still logged individually, not
                // folded into the default case.
                case EMsgResult.WM_ECTYPE_MONEY_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_MONEY_LIMIT");
                    break;
                }
                case EMsgResult.WM_ECTYPE_GOLD_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_GOLD_LIMIT");
                    break;
                }
                case EMsgResult.WM_ECTYPE_ITEM_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_ITEM_LIMIT");
                    break;
                }
                case EMsgResult.WM_ECTYPE_DRAWCARD_LACKMONEY:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_DRAWCARD_LACKMONEY");
                    break;
                }
                case EMsgResult.WM_ECTYPE_DRAWCARD_LACKGOLD:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_DRAWCARD_LACKGOLD");
                    break;
                }
                case EMsgResult.WM_ECTYPE_FAILED_DEADLIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_FAILED_DEADLIMIT");
                    break;
                }
                // The WM_MAIL_* group runs through WM_MAIL_CONTENT_TOO_LONG. Each code gets its
                // own log line.
                case EMsgResult.WM_MAIL_MYSELF:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_MYSELF");
                    break;
                }
                case EMsgResult.WM_MAIL_BLACK:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_BLACK");
                    break;
                }
                case EMsgResult.WM_MAIL_NO_MONEY:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_NO_MONEY");
                    break;
                }
                case EMsgResult.WM_MAIL_NO_PLAYER:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_NO_PLAYER");
                    break;
                }
                case EMsgResult.WM_MAIL_ITEM_LOCK:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_ITEM_LOCK");
                    break;
                }
                case EMsgResult.WM_MAIL_NO_ITEM:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_NO_ITEM");
                    break;
                }
                case EMsgResult.WM_MAIL_INVALID_ITEM:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_INVALID_ITEM");
                    break;
                }
                case EMsgResult.WM_MAIL_DEL_ACCESSORY:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_DEL_ACCESSORY");
                    break;
                }
                case EMsgResult.WM_MAIL_GET_ACCESSORY_FAIL:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_GET_ACCESSORY_FAIL");
                    break;
                }
                case EMsgResult.WM_MAIL_TITLE_TOO_LONG:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_TITLE_TOO_LONG");
                    break;
                }
                case EMsgResult.WM_MAIL_CONTENT_TOO_LONG:
                {
                    MyDebuger.Log("Message Result error : WM_MAIL_CONTENT_TOO_LONG");
                    break;
                }
                // The WM_SHOP_* codes are logged only.
                case EMsgResult.WM_SHOP_NO_GOLD:
                {
                    MyDebuger.Log("Message Result error : WM_SHOP_NO_GOLD");
                    break;
                }
                case EMsgResult.WM_SHOP_NO_GOODS:
                {
                    MyDebuger.Log("Message Result error : WM_SHOP_NO_GOODS");
                    break;
                }
                case EMsgResult.WM_SHOP_DAY_BUY_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_SHOP_DAY_BUY_LIMIT");
                    break;
                }
                case EMsgResult.WM_SHOP_WEEK_BUY_LIMIT:
                {
                    MyDebuger.Log("Message Result error : WM_SHOP_WEEK_BUY_LIMIT");
                    break;
                }
                case EMsgResult.WM_SHOP_WRONG_NUM:
                {
                    MyDebuger.Log("Message Result error : WM_SHOP_WRONG_NUM");
                    break;
                }
                // The roulette code is logged the same way as the shop codes.
                case EMsgResult.WM_ROULETTE_NO_ENOUGH_FREE_NUM:
                {
                    MyDebuger.Log("Message Result error : WM_ROULETTE_NO_ENOUGH_FREE_NUM");
                    break;
                }
                // Every WM_GUILD_* code is logged with the "Message Result error" prefix. This
                // includes names such as WM_GUILD_YOU_LEAVE_OK, WM_GUILD_APPLY_GUILD_AGREE and
                // WM_GUILD_JOIN_OK, because only the three success codes below skip logging.
                case EMsgResult.WM_GUILD_GUILD_IS_FULL:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_GUILD_IS_FULL");
                    break;
                }
                case EMsgResult.WM_GUILD_YOU_IN_GUILD:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_YOU_IN_GUILD");
                    break;
                }
                case EMsgResult.WM_GUILD_YOU_NO_RIGHT:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_YOU_NO_RIGHT");
                    break;
                }
                case EMsgResult.WM_GUILD_PLAYER_IN_GUILD:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_PLAYER_IN_GUILD");
                    break;
                }
                case EMsgResult.WM_GUILD_PLAYER_NO_ONLINE:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_PLAYER_NO_ONLINE");
                    break;
                }
                case EMsgResult.WM_GUILD_YOU_NO_GUILD:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_YOU_NO_GUILD");
                    break;
                }
                case EMsgResult.WM_GUILD_YOU_APPLY_GUILD_ALREADY:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_YOU_APPLY_GUILD_ALREADY");
                    break;
                }
                case EMsgResult.WM_GUILD_YOU_APPLY_IS_FULL:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_YOU_APPLY_IS_FULL");
                    break;
                }
                case EMsgResult.WM_GUILD_APPLY_GUILD_AGREE:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_APPLY_GUILD_AGREE");
                    break;
                }
                case EMsgResult.WM_GUILD_APPLY_GUILD_REFUSE:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_APPLY_GUILD_REFUSE");
                    break;
                }
                case EMsgResult.WM_GUILD_CHAIRMAN_NO_LEAVE:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_CHAIRMAN_NO_LEAVE");
                    break;
                }
                case EMsgResult.WM_GUILD_POST_IS_FULL:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_POST_IS_FULL");
                    break;
                }
                case EMsgResult.WM_GUILD_FUND_NO_ENOUGH:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_FUND_NO_ENOUGH");
                    break;
                }
                case EMsgResult.WM_GUILD_LEVEL_IS_MAX:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_LEVEL_IS_MAX");
                    break;
                }
                case EMsgResult.WM_GUILD_NO_ENOUGH_LEVEL:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_NO_ENOUGH_LEVEL");
                    break;
                }
                case EMsgResult.WM_GUILD_NO_ENOUGH_BUILD_LEVEL:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_NO_ENOUGH_BUILD_LEVEL");
                    break;
                }
                case EMsgResult.WM_GUILD_NO_ENOUGH_MEDAL:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_NO_ENOUGH_MEDAL");
                    break;
                }
                // The WM_GUILD_* codes from here to WM_GUILD_JOIN_OK are handled the same way as
                // the earlier guild codes.
                case EMsgResult.WM_GUILD_YOU_LEAVE_OK:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_YOU_LEAVE_OK");
                    break;
                }
                case EMsgResult.WM_GUILD_BE_CHANGE_CHAIRMAN:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_BE_CHANGE_CHAIRMAN");
                    break;
                }
                case EMsgResult.WM_GUILD_AUTO_CHANGE_CHAIRMAN:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_AUTO_CHANGE_CHAIRMAN");
                    break;
                }
                case EMsgResult.WM_GUILD_BE_KICK:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_BE_KICK");
                    break;
                }
                case EMsgResult.WM_GUILD_APPOINT:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_APPOINT");
                    break;
                }
                case EMsgResult.WM_GUILD_NO_APPOINT:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_NO_APPOINT");
                    break;
                }
                case EMsgResult.WM_GUILD_BE_APPOINT:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_BE_APPOINT");
                    break;
                }
                case EMsgResult.WM_GUILD_BE_NO_APPOINT:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_BE_NO_APPOINT");
                    break;
                }
                case EMsgResult.WM_GUILD_JOIN_OK:
                {
                    MyDebuger.Log("Message Result error : WM_GUILD_JOIN_OK");
                    break;
                }
                // The last group of WM_ECTYPE_* codes, ending with WM_ECTYPE_NOT_FINISH.
                case EMsgResult.WM_ECTYPE_RAID_NO_TICKET:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_RAID_NO_TICKET");
                    break;
                }
                case EMsgResult.WM_ECTYPE_NO_AP:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_NO_AP");
                    break;
                }
                case EMsgResult.WM_ECTYPE_RAID_NO_STAR:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_RAID_NO_STAR");
                    break;
                }
                case EMsgResult.WM_ECTYPE_RAID_BAG_NOT_ENOUGH:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_RAID_BAG_NOT_ENOUGH");
                    break;
                }
                case EMsgResult.WM_ECTYPE_NOT_FINISH:
                {
                    MyDebuger.Log("Message Result error : WM_ECTYPE_NOT_FINISH");
                    break;
                }
                // WM_MSG_RESULT_SUCCESS, WM_MSG_RESULT_BOOST_SUCCESS and
                // WM_MSG_RESULT_STARUP_SUCCESS are the only codes that produce no output. Listing
                // them keeps them out of the default branch.
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                {
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_BOOST_SUCCESS:
                {
                    break;
                }
                case EMsgResult.WM_MSG_RESULT_STARUP_SUCCESS:
                {
                    break;
                }
                // Any value not listed above, including any enum member not given a case here,
                // gets one generic line. That line does not include the numeric value, so the log
                // cannot show which code arrived.
                default:
                {
                    MyDebuger.Log("Message Result error : Unknown message error!!");
                    break;
                }
            }
        }
    }
}
