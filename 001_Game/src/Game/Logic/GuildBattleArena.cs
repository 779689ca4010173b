/*
 * Runs the client side of a one-on-one guild battle: it answers the server's entry, match, sync,
 * result, reconnect and end messages, and drives a per-frame stage machine while the fight lasts.
 * A successful match stores the local role's fight stats and the opponent's stats; a plain failure
 * switches to a local NPC opponent whose outcome the client reports itself.
 * ClientEnterGuildBattleArena then loads the arena map, spawns the opponent and sets InitStage,
 * after which Update walks through PrepareStage, ActionStage, ShowResultStage and LeaveStage using
 * one shared countdown. The role's fight power and max HP are backed up on entry and written back
 * when the server confirms the end.
 */
#region

using System;
using System.Text;
using client.protocol;
using Game.Common;
using Game.Data;
using Game.UI;
using UnityEngine;

#endregion

namespace Game.Logic
{
    /// <summary>
    /// Held as one eagerly built instance reached through Instance; all state lives in instance
    /// fields, so Reset is what separates one fight from the next.
    /// </summary>
    internal sealed class GuildBattleArena
    {
        /// <summary>
        /// Used only for debug dumps of the stats received with a successful match.
        /// </summary>
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(GuildBattleArena));

        /// <summary>
        /// Gate for Update, SetUIState and the sync handler; set true by Init and cleared by Reset
        /// and ClearAllUI.
        /// </summary>
        public bool m_bInGuildBattleArena;

        private static readonly GuildBattleArena m_Instance = new GuildBattleArena();

        /// <summary>
        /// Current stage, dispatched on by Update each frame; None has no case in that switch and
        /// LeaveStage's handler is empty.
        /// </summary>
        private GuildBattleArenaMode m_CurrArenaMode;

        /// <summary>
        /// True when the opponent is a local NPC rather than another player; it picks the spawn
        /// branch in ClientEnterGuildBattleArena, the end-of-fight logic in UpdateActionMode, the
        /// base score shown with the result and what GetAttackTarget returns.
        /// </summary>
        private bool m_GuildBattleArenaNPCMode;

        /// <summary>
        /// Slot the server gives the local role in m_btPlayerNum. Value 1 puts the role at Pos_1p
        /// facing Pos_2p and fills the panels one way; any other value swaps positions, facing and
        /// panels. Reset puts it back to 1, which the NPC path keeps.
        /// </summary>
        private byte m_PlayerRolePos = 1;

        /// <summary>
        /// Server ID of the local role, turned into the server name shown above the role and above
        /// an NPC opponent. Reset does not clear it, so the value from the last match or reconnect
        /// message stays.
        /// </summary>
        public uint m_PlayerRoleServerID;

        /// <summary>
        /// Fight power and max HP read from attribute slots 8 and 0 before arena values overwrite
        /// them; OnMsgServerGuildBattleArenaEndAfterChangeMap writes them back and must do so
        /// before Reset zeroes them.
        /// </summary>
        private uint m_BackUpFightPower;

        private uint m_BackUpMaxHP;

        /// <summary>
        /// HP values from a reconnect message, applied by UpdateJumpIntoStage on the next frame
        /// rather than in the handler.
        /// </summary>
        private uint m_JumpSelfHp;

        private uint m_JumpOtherHp;

        /// <summary>
        /// Opponent character spawned from the m_PKPlayer* fields below; stays null in NPC mode.
        /// </summary>
        private Player m_PKPlayer;

        /// <summary>
        /// Opponent stats and identity copied from the non-local fighter entry;
        /// ClientEnterGuildBattleArena reads them to build the snapshot and the opponent's hurt
        /// values.
        /// </summary>
        private uint m_PKPlayerFightPower;

        private uint m_PKPlayerMaxHP;

        private uint m_PKPlayerAttack;

        private uint m_PKPlayerDefense;

        private uint m_PKPlayerBreak;

        private uint m_PKPlayerHitOdds;

        private uint m_PKPlayerDodge;

        private uint m_PKPlayerCrit;

        private uint m_PKPlayerCritSub;

        private string m_PKPlayerName = string.Empty;

        private byte m_PKPlayerProfession;

        private byte m_PKPlayerLevel;

        private uint m_PKPlayerID;

        private uint m_PKPlayerVIPLevel;

        private uint m_PKPlayerServerID;

        private ushort m_PKPlayerDressID;

        private byte m_PKPlayerTitle;

        private byte m_PKPlayerImpID;

        private byte m_PKPlayerImpLevel;

        /// <summary>
        /// Local NPC opponent, created only in NPC mode.
        /// </summary>
        private NpcPlayer m_PKNpc;

        /// <summary>
        /// Scene object found by name in Update and then deactivated; Reset and Init set this back
        /// to null so the search runs again on a new map.
        /// </summary>
        private GameObject m_ExitObject;

        /// <summary>
        /// Time.time of the last heartbeat; Reset leaves it alone, so the first frame in a new
        /// arena sends a heartbeat at once if more than 3 seconds have passed since the previous
        /// one.
        /// </summary>
        private float m_ArenaHeartBeatTime;

        /// <summary>
        /// One countdown reused by every stage: 2 seconds for prepare and for show result,
        /// BattleTime for the fight, 15 for leave. Update lowers it by deltaTime each frame and
        /// clamps it at exactly 0, which lets handlers compare it with == 0f. Sync messages
        /// overwrite it during ActionStage.
        /// </summary>
        private float m_ArenaLeftTime;

        /// <summary>
        /// Real time of the last sync message received, or in NPC mode of the last end request
        /// sent; 0 means nothing yet, which turns off the 2-second timeout checks in
        /// UpdateActionMode.
        /// </summary>
        private float m_lastRecvMsgTime;

        /// <summary>
        /// Real time of the last position sent; paces sends to one per 0.5 seconds.
        /// </summary>
        private float m_lastSendMsgTime;

        /// <summary>
        /// Set once the first NPC-mode end request has gone out so it is not sent again every
        /// frame; only Reset clears it.
        /// </summary>
        private bool m_HaveSendMsg;

        private uint m_MatchStartTime;

        /// <summary>
        /// Cached first row of the battle config table; filled lazily by GuildBattleArenaConfig and
        /// cleared by Release.
        /// </summary>
        private DataBattleconfig m_GuildBattleArenaConfig;

        /// <summary>
        /// Private, so Instance is the only way to reach the class.
        /// </summary>
        private GuildBattleArena()
        {
        }

        public static GuildBattleArena Instance
        {
            get { return m_Instance; }
            
        }

        /// <summary>
        /// Returns the first config row and caches it; with an empty table it returns null and
        /// tries again on the next access. Code in this class dereferences the result without
        /// checking, so at least one row must be loaded before a fight.
        /// </summary>
        public DataBattleconfig GuildBattleArenaConfig
        {
            get
            {
                if (m_GuildBattleArenaConfig == null)
                {
                    // Count is checked first so an empty table gives null rather than an index
                    // error.
                    m_GuildBattleArenaConfig = DataBattleconfigManager.Instance.DataList.Count > 0
                        ? DataBattleconfigManager.Instance.DataList[0]
                        : null;
                }

                return m_GuildBattleArenaConfig;
            }
        }

        /// <summary>
        /// Spawned opponent player, or null in NPC mode and before spawning.
        /// </summary>
        public Player GetPKPlayer()
        {
            return m_PKPlayer;
        }

        /// <summary>
        /// Spawned NPC opponent, or null outside NPC mode, before spawning or when creation failed.
        /// </summary>
        public NpcPlayer GetNPCPlayer()
        {
            return m_PKNpc;
        }

        /// <summary>
        /// Seconds left in the current stage's countdown, kept at 0 or above by Update's clamp.
        /// </summary>
        public float GetGuildBattleArenaLeftTime()
        {
            return m_ArenaLeftTime;
        }

        /// <summary>
        /// True only during the 2-second wait that UpdateInitStage starts.
        /// </summary>
        public bool InPrepareStage()
        {
            return m_CurrArenaMode == GuildBattleArenaMode.PrepareStage;
        }

        /// <summary>
        /// True while fighting; the sync handler takes the server's time left only in this stage.
        /// </summary>
        public bool InActionStage()
        {
            return m_CurrArenaMode == GuildBattleArenaMode.ActionStage;
        }

        /// <summary>
        /// Stages of a fight. The normal path is InitStage, PrepareStage, ActionStage,
        /// ShowResultStage, LeaveStage; a reconnect enters through JumpIntoStage, which goes
        /// straight to ActionStage.
        /// </summary>
        private enum GuildBattleArenaMode
        {
            None,
            JumpIntoStage,
            InitStage,
            PrepareStage,
            ActionStage,
            ShowResultStage,
            LeaveStage
        }
        /// <summary>
        /// Drops the cached config row so the next read of GuildBattleArenaConfig loads it from the
        /// manager again.
        /// </summary>
        public void Release()
        {
            m_GuildBattleArenaConfig = null;
        }

        /// <summary>
        /// Returns fight state to defaults before each match setup, NPC setup, reconnect and after
        /// the end. It leaves m_ArenaHeartBeatTime, m_PlayerRoleServerID and the cached config
        /// untouched, and it only drops the references to the opponent characters without acting on
        /// them.
        /// </summary>
        public void Reset()
        {
            this.m_ExitObject = null;
            this.m_bInGuildBattleArena = false;
            this.m_CurrArenaMode = GuildBattleArenaMode.None;
            this.m_ArenaLeftTime = 0f;
            this.m_lastRecvMsgTime = 0f;
            this.m_lastSendMsgTime = 0f;
            this.m_HaveSendMsg = false;
            this.m_PlayerRolePos = 1;
            this.m_BackUpFightPower = 0u;
            this.m_BackUpMaxHP = 0u;
            this.m_JumpSelfHp = 0u;
            this.m_JumpOtherHp = 0u;
            this.m_PKPlayer = null;
            this.m_PKPlayerFightPower = 0u;
            this.m_PKPlayerMaxHP = 0u;
            this.m_PKPlayerAttack = 0u;
            this.m_PKPlayerDefense = 0u;
            this.m_PKPlayerBreak = 0u;
            this.m_PKPlayerHitOdds = 0u;
            this.m_PKPlayerDodge = 0u;
            this.m_PKPlayerCrit = 0u;
            this.m_PKPlayerCritSub = 0u;
            this.m_PKPlayerName = string.Empty;
            this.m_PKPlayerProfession = 0;
            this.m_PKPlayerLevel = 0;
            this.m_PKPlayerID = 0u;
            this.m_PKPlayerVIPLevel = 0u;
            this.m_PKPlayerServerID = 0u;
            this.m_PKPlayerDressID = 0;
            this.m_PKPlayerTitle = 0;
            this.m_PKPlayerImpID = 0;
            this.m_PKPlayerImpLevel = 0;
            this.m_PKNpc = null;
            this.m_GuildBattleArenaNPCMode = false;
            this.m_MatchStartTime = 0u;
        }

        /// <summary>
        /// Marks the client as inside the arena so Update and SetUIState start running;
        /// ClientEnterGuildBattleArena calls it before SetUIState for that reason.
        /// </summary>
        public void Init()
        {
            Ectype.Instance.m_bSingleEctype = false;
            this.m_bInGuildBattleArena = true;
            this.m_ExitObject = null;
        }

        /// <summary>
        /// First step of entry, reached when the can-enter check succeeds. A role in a team gets a
        /// message and no request; otherwise the player-info request goes out and its reply lands
        /// in OnMsgServerResGuildBattleArenaInfo.
        /// </summary>
        public void OpenGuildBattleArena()
        {
            if (Team.Instnace.InTeam)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattleArena_Error_Team"));
                return;
            }
            PtcC2GReq_GuildBattlePlayerInfo ptcC2GReq_GuildBattlePlayerInfo = new PtcC2GReq_GuildBattlePlayerInfo();
            Client.Instance.Network.Send(ptcC2GReq_GuildBattlePlayerInfo);
        }

        /// <summary>
        /// Second step: with zero fights left the player is told so; otherwise the match request is
        /// sent and the matching dialog opens, to be hidden again by an error reply or by
        /// ClientEnterGuildBattleArena.
        /// </summary>
        public void OnMsgServerResGuildBattleArenaInfo(PtcG2CRes_GuildBattlePlayerInfo msg)
        {
            if (msg == null)
            {
                return;
            }
            // Zero fights left stops the flow here with a message; nothing is sent.
            if (msg.m_dwCountLeft == 0u)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattleArena_Error_Count"));
                return;
            }
            PtcC2GReq_GuildBattleMatch ptcC2GReq_GuildBattleMatch = new PtcC2GReq_GuildBattleMatch();
            Client.Instance.Network.Send(ptcC2GReq_GuildBattleMatch);
            DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(true);
        }

        /// <summary>
        /// Maps the can-enter result to an action: success starts OpenGuildBattleArena, a plain
        /// failure does nothing, each known error code shows its own localized text and any other
        /// code shows the generic unknown-error text. Fight count max uses the same text as zero
        /// fights left in OnMsgServerResGuildBattleArenaInfo.
        /// </summary>
        public void OnMsgServerResGuildBattleArenaCanEnter(PtcG2CRes_CanEnterGuildBattle msg)
        {
            if (msg.m_nResult == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                this.OpenGuildBattleArena();
            }
            else
            {
                if (msg.m_nResult == EMsgResult.WM_MSG_RESULT_FAIL)
                {
                    return;
                }
                if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_NO_ENOUGH_TIME)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        LocalString.Instance.Get("GuildBattleArena_Error_NotEnoughTime"));
                }
                else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_STILL_IN_BATTLE)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        LocalString.Instance.Get("GuildBattleArena_Error_CanNotEnter"));
                }
                else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_END)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattleArena_Error_End"));
                }
                else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_NOT_START)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        LocalString.Instance.Get("GuildBattleArena_Error_NotStart"));
                }
                else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_GUILD_NOT_IN_FIGHT)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        LocalString.Instance.Get("GuildBattleArena_Error_NotInFight"));
                }
                else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_GUILD_FIGHT_END)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        LocalString.Instance.Get("GuildBattleArena_Error_FightEnd"));
                }
                else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_FIGHT_COUNT_MAX)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        LocalString.Instance.Get("GuildBattleArena_Error_Count"));
                }
                else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_STILL_IN_FIGHT)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        LocalString.Instance.Get("GuildBattleArena_Error_StillInFight"));
                }
                else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_NO_NEED_FIGHT)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                        LocalString.Instance.Get("GuildBattleArena_Error_NoNeedFight"));
                }
                else
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                }
            }
        }

        /// <summary>
        /// Handles the match reply. Success stores both fighters' stats, a plain failure switches
        /// to an NPC opponent, and every error code shows its text and hides the matching dialog.
        /// Neither success nor failure enters the arena here; both only fill the VS data in the
        /// matching dialog.
        /// </summary>
        public void OnMsgServerResEnterGuildBattleArena(PtcG2CRes_GuildBattleMatch msg)
        {
            if (msg == null)
            {
                return;
            }
            if (msg.m_nResult == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                // Reset runs first so the backups and opponent fields below start from zero.
                this.Reset();
                // Each entry whose role ID matches the local role configures the local role; every
                // other entry is taken as the opponent, so with several other entries the last one
                // wins, and with none the opponent fields keep Reset's empty values.
                for (int i = 0; i < msg.m_oVecFighter.Count; i++)
                {
                    if (msg.m_oVecFighter[i].m_dwRoleID == PlayerRole.Instance.Id)
                    {
                        PlayerRole.Instance.ResetPlayerKeyValue();
                        PlayerRole.Instance.HurtAttack = (int)msg.m_oVecFighter[i].m_dwAttack;
                        PlayerRole.Instance.HurtDefense = (int)msg.m_oVecFighter[i].m_dwDef;
                        PlayerRole.Instance.HurtDestroy = (int)msg.m_oVecFighter[i].m_dwBreak;
                        PlayerRole.Instance.HurtDodge = (int)msg.m_oVecFighter[i].m_dwDodge;
                        PlayerRole.Instance.HurtHit = (int)msg.m_oVecFighter[i].m_dwHitOdds;
                        PlayerRole.Instance.HurtMaxHP = (int)msg.m_oVecFighter[i].m_dwHP;
                        PlayerRole.Instance.HurtCriticalOdds = (int)msg.m_oVecFighter[i].m_dwCrit;
                        PlayerRole.Instance.HurtCriticalOddsSub = (int)msg.m_oVecFighter[i].m_dwCritSub;
                        // Backups are read before SetAttr replaces slots 8 and 0 with the fight
                        // values; swapping these lines would back up the arena values and lose the
                        // role's own ones.
                        this.m_BackUpFightPower = PlayerRole.Instance.GetAttr(8);
                        this.m_BackUpMaxHP = PlayerRole.Instance.GetAttr(0);
                        PlayerRole.Instance.SetAttr(8, msg.m_oVecFighter[i].m_dwFightPower);
                        PlayerRole.Instance.SetAttr(0, msg.m_oVecFighter[i].m_dwHP);
                        // Both max and current HP start at the server's fight HP, for example
                        // 12000 and 12000.
                        PlayerRole.Instance.ResetHpMaxValue(msg.m_oVecFighter[i].m_dwHP);
                        PlayerRole.Instance.ResetHpValue(msg.m_oVecFighter[i].m_dwHP);
                        this.m_PlayerRolePos = msg.m_oVecFighter[i].m_btPlayerNum;
                        this.m_PlayerRoleServerID = msg.m_oVecFighter[i].m_dwServerID;
                        m_Log.DebugFormat(
                            "PlayerRole New Attribute MAXHP = {0}, ATTACK = {1}, BREAK = {2}, DEFENSE = {3}, HIT = {4}, DODGE = {5}, CRIT = {6}, CRITSUB = {7}",
                            new object[]
                            {
                                msg.m_oVecFighter[i].m_dwHP,
                                msg.m_oVecFighter[i].m_dwAttack,
                                msg.m_oVecFighter[i].m_dwBreak,
                                msg.m_oVecFighter[i].m_dwDef,
                                msg.m_oVecFighter[i].m_dwHitOdds,
                                msg.m_oVecFighter[i].m_dwDodge,
                                msg.m_oVecFighter[i].m_dwCrit,
                                msg.m_oVecFighter[i].m_dwCritSub
                            });
                    }
                    else
                    {
                        this.m_PKPlayerFightPower = msg.m_oVecFighter[i].m_dwFightPower;
                        this.m_PKPlayerMaxHP = msg.m_oVecFighter[i].m_dwHP;
                        this.m_PKPlayerAttack = msg.m_oVecFighter[i].m_dwAttack;
                        this.m_PKPlayerDefense = msg.m_oVecFighter[i].m_dwDef;
                        this.m_PKPlayerBreak = msg.m_oVecFighter[i].m_dwBreak;
                        this.m_PKPlayerHitOdds = msg.m_oVecFighter[i].m_dwHitOdds;
                        this.m_PKPlayerDodge = msg.m_oVecFighter[i].m_dwDodge;
                        this.m_PKPlayerCrit = msg.m_oVecFighter[i].m_dwCrit;
                        this.m_PKPlayerCritSub = msg.m_oVecFighter[i].m_dwCritSub;
                        // The name arrives as octets and is decoded into m_PKPlayerName.
                        Define.GetStringFromOctets(msg.m_oVecFighter[i].m_strName, ref this.m_PKPlayerName);
                        this.m_PKPlayerProfession = msg.m_oVecFighter[i].m_btProfession;
                        this.m_PKPlayerLevel = msg.m_oVecFighter[i].m_btLevel;
                        this.m_PKPlayerServerID = msg.m_oVecFighter[i].m_dwServerID;
                        this.m_PKPlayerDressID = msg.m_oVecFighter[i].m_wDressID;
                        this.m_PKPlayerID = msg.m_oVecFighter[i].m_dwRoleID;
                        this.m_PKPlayerVIPLevel = msg.m_oVecFighter[i].m_btVIPLevel;
                        this.m_PKPlayerTitle = msg.m_oVecFighter[i].m_btTitle;
                        this.m_PKPlayerImpID = msg.m_oVecFighter[i].m_btImpCsvID;
                        this.m_PKPlayerImpLevel = msg.m_oVecFighter[i].m_btImpLevel;
                        m_Log.DebugFormat(
                            "PKPlayer New Attribute MAXHP = {0}, ATTACK = {1}, BREAK = {2}, DEFENSE = {3}, HIT = {4}, DODGE = {5}, CRIT = {6}, CRITSUB = {7}",
                            new object[]
                            {
                                msg.m_oVecFighter[i].m_dwHP,
                                msg.m_oVecFighter[i].m_dwAttack,
                                msg.m_oVecFighter[i].m_dwBreak,
                                msg.m_oVecFighter[i].m_dwDef,
                                msg.m_oVecFighter[i].m_dwHitOdds,
                                msg.m_oVecFighter[i].m_dwDodge,
                                msg.m_oVecFighter[i].m_dwCrit,
                                msg.m_oVecFighter[i].m_dwCritSub
                            });
                    }
                }
                // Fills the VS view with the opponent's profession and name; false marks a player
                // opponent, where the NPC path passes true.
                DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVSData(
                    this.m_PKPlayerProfession, this.m_PKPlayerName, false);
            }
            else if (msg.m_nResult == EMsgResult.WM_MSG_RESULT_FAIL)
            {
                // A plain failure falls back to a fight against a local NPC.
                this.NotifyGuildBattleArenaNPCMode();
                // Only the local role's server ID is taken from the fighter list; it later names
                // the server shown over both the role and the NPC.
                for (int i = 0; i < msg.m_oVecFighter.Count; i++)
                {
                    if (msg.m_oVecFighter[i].m_dwRoleID == PlayerRole.Instance.Id)
                    {
                        this.m_PlayerRoleServerID = msg.m_oVecFighter[i].m_dwServerID;
                    }
                }
            }
            else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_NO_ENOUGH_TIME)
            {
                // Each error branch shows its text and then hides the matching dialog only if it
                // is visible.
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                    LocalString.Instance.Get("GuildBattleArena_Error_NotEnoughTime"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_END)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattleArena_Error_End"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_NOT_START)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                    LocalString.Instance.Get("GuildBattleArena_Error_NotStart"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_GUILD_NOT_IN_FIGHT)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                    LocalString.Instance.Get("GuildBattleArena_Error_NotInFight"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_GUILD_FIGHT_END)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                    LocalString.Instance.Get("GuildBattleArena_Error_FightEnd"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_FIGHT_COUNT_MAX)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                    LocalString.Instance.Get("GuildBattleArena_Error_Count"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_STILL_IN_FIGHT)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                    LocalString.Instance.Get("GuildBattleArena_Error_StillInFight"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_NO_NEED_FIGHT)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                    LocalString.Instance.Get("GuildBattleArena_Error_NoNeedFight"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else if (msg.m_nResult == EMsgResult.WM_GUILD_BATTLE_NO_GUILD)
            {
                // Only this handler knows the no-guild code; the can-enter handler would show the
                // unknown-error text for it.
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_Battle_Not_Enter"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else
            {
                // Any other code gets the generic text and also closes the matching dialog.
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Sets up a fight against a local NPC. Backups are taken from slots 8 and 0 without
        /// overwriting them, so the role fights with its own stats, and slots 0 to 7 feed the hurt
        /// values in the pairing shown. The NPC gets a random profession and the configured name,
        /// and reading GuildBattleArenaConfig here fills the cached field the result handler later
        /// reads.
        /// </summary>
        public void NotifyGuildBattleArenaNPCMode()
        {
            // Reset comes first; it clears m_GuildBattleArenaNPCMode, which is set true only near
            // the end of this method.
            this.Reset();
            this.m_BackUpFightPower = PlayerRole.Instance.GetAttr(8);
            this.m_BackUpMaxHP = PlayerRole.Instance.GetAttr(0);
            PlayerRole.Instance.ResetPlayerKeyValue();
            PlayerRole.Instance.HurtAttack = (int)PlayerRole.Instance.GetAttr(1);
            PlayerRole.Instance.HurtDefense = (int)PlayerRole.Instance.GetAttr(3);
            PlayerRole.Instance.HurtDestroy = (int)PlayerRole.Instance.GetAttr(2);
            PlayerRole.Instance.HurtDodge = (int)PlayerRole.Instance.GetAttr(5);
            PlayerRole.Instance.HurtHit = (int)PlayerRole.Instance.GetAttr(4);
            PlayerRole.Instance.HurtMaxHP = (int)PlayerRole.Instance.GetAttr(0);
            PlayerRole.Instance.HurtCriticalOdds = (int)PlayerRole.Instance.GetAttr(6);
            PlayerRole.Instance.HurtCriticalOddsSub = (int)PlayerRole.Instance.GetAttr(7);
            this.m_PKPlayerProfession = (byte)NpcPlayer.GetRandomProfession();
            this.m_PKPlayerName = this.GuildBattleArenaConfig.NPCName;
            this.m_GuildBattleArenaNPCMode = true;
            DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVSData(
                this.m_PKPlayerProfession, this.m_PKPlayerName, true);
        }

        /// <summary>
        /// Loads the arena and spawns the opponent; the reconnect handler calls it too. The stage
        /// is set to InitStage at the end, so the next Update places both fighters.
        /// </summary>
        public void ClientEnterGuildBattleArena()
        {
            // The UI group is switched before ChangeMap and the UI state after it.
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);
            // Feeds a locally built change-map notice through the normal map handler.
            this.ChangeMap();
            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);
            PlayerRole.Instance.ServerName =
                ServerConfig.Instance.GetServerNameFromZoneID((int)this.m_PlayerRoleServerID);
            PlayerRole.Instance.ShowServerName = true;
            ServerConfig.Instance.GetServerNameFromZoneID((int)this.m_PlayerRoleServerID);
            // Hurt values are rebuilt from the role's attribute slots, replacing those written by
            // the match or reconnect handlers; slot 0 by now holds the fight HP set there, or the
            // role's own max HP in NPC mode.
            PlayerRole.Instance.ResetPlayerKeyValue();
            PlayerRole.Instance.HurtAttack = (int)PlayerRole.Instance.GetAttr(1);
            PlayerRole.Instance.HurtDefense = (int)PlayerRole.Instance.GetAttr(3);
            PlayerRole.Instance.HurtDestroy = (int)PlayerRole.Instance.GetAttr(2);
            PlayerRole.Instance.HurtDodge = (int)PlayerRole.Instance.GetAttr(5);
            PlayerRole.Instance.HurtHit = (int)PlayerRole.Instance.GetAttr(4);
            PlayerRole.Instance.HurtMaxHP = (int)PlayerRole.Instance.GetAttr(0);
            PlayerRole.Instance.HurtCriticalOdds = (int)PlayerRole.Instance.GetAttr(6);
            PlayerRole.Instance.HurtCriticalOddsSub = (int)PlayerRole.Instance.GetAttr(7);
            if (this.m_GuildBattleArenaNPCMode)
            {
                // Both attribute scales come from NPCAttr as a percentage: NPCAttr 80 gives 0.8
                // for each.
                this.m_PKNpc = NpcPlayer.CreateNpcPlayer(this.m_PKPlayerName, this.m_PKPlayerProfession,
                    GuildBattleArenaConfig.NPCAttr * 0.01f,
                    GuildBattleArenaConfig.NPCAttr * 0.01f, true);
                // Creation can return null; then no server name is set and the NPC checks in later
                // stages are skipped.
                if (this.m_PKNpc != null)
                {
                    this.m_PKNpc.m_BeDevil = false;
                    this.m_PKNpc.ShowDevilEffect = true;
                    // The NPC shows the local role's server name.
                    this.m_PKNpc.ServerName =
                        ServerConfig.Instance.GetServerNameFromZoneID((int)this.m_PlayerRoleServerID);
                    this.m_PKNpc.ShowServerName = true;
                }
            }
            else
            {
                // The opponent is spawned by passing a snapshot through the same path used when a
                // player comes into sight, then looked up by ID. Its position of 10000,10000 is
                // replaced by VerifyPos in UpdateInitStage or by the reconnect handler.
                SnapShotPlayerData snapShotPlayerData = new SnapShotPlayerData();
                snapShotPlayerData.m_strName = new Octets(Encoding.UTF8.GetBytes(this.m_PKPlayerName));
                snapShotPlayerData.m_bIsDevil = false;
                snapShotPlayerData.m_btProf = this.m_PKPlayerProfession;
                snapShotPlayerData.m_btVIPLevel = (byte)this.m_PKPlayerVIPLevel;
                snapShotPlayerData.m_dwHP = this.m_PKPlayerMaxHP;
                snapShotPlayerData.m_dwHPMax = this.m_PKPlayerMaxHP;
                snapShotPlayerData.m_dwID = this.m_PKPlayerID;
                snapShotPlayerData.m_fPosX = 10000f;
                snapShotPlayerData.m_fPosY = 10000f;
                snapShotPlayerData.m_wDressID = this.m_PKPlayerDressID;
                snapShotPlayerData.m_btCurTitle = this.m_PKPlayerTitle;
                CharacterManager.Instance.OnPlayerEnterSight(snapShotPlayerData);
                // The cast yields null if the character with that ID is not a Player.
                Character character = CharacterManager.Instance.GetCharacter(this.m_PKPlayerID);
                this.m_PKPlayer = (character as Player);
                this.m_PKPlayer.Level = this.m_PKPlayerLevel;
                // The opponent's stats are applied only when the lookup gave a Player.
                if (!(this.m_PKPlayer == null))
                {
                    // HP fields are set directly; current HP starts full, at the max HP from the
                    // match message.
                    this.m_PKPlayer.SetAttr(0, this.m_PKPlayerMaxHP);
                    this.m_PKPlayer.HpMax = this.m_PKPlayerMaxHP;
                    this.m_PKPlayer.Hp = this.m_PKPlayerMaxHP;
                    this.m_PKPlayer.ShowDevilEffect = true;
                    this.m_PKPlayer.ServerName =
                        ServerConfig.Instance.GetServerNameFromZoneID((int)this.m_PKPlayerServerID);
                    this.m_PKPlayer.ShowServerName = true;
                    // Fight power goes into slot 8 before the hurt values are reset and filled
                    // from the stored opponent stats.
                    this.m_PKPlayer.SetAttr(8, this.m_PKPlayerFightPower);
                    this.m_PKPlayer.ResetPlayerKeyValue();
                    this.m_PKPlayer.HurtAttack = (int)this.m_PKPlayerAttack;
                    this.m_PKPlayer.HurtDefense = (int)this.m_PKPlayerDefense;
                    this.m_PKPlayer.HurtDestroy = (int)this.m_PKPlayerBreak;
                    this.m_PKPlayer.HurtDodge = (int)this.m_PKPlayerDodge;
                    this.m_PKPlayer.HurtHit = (int)this.m_PKPlayerHitOdds;
                    this.m_PKPlayer.HurtMaxHP = (int)this.m_PKPlayerMaxHP;
                    this.m_PKPlayer.HurtCriticalOdds = (int)this.m_PKPlayerCrit;
                    this.m_PKPlayer.HurtCriticalOddsSub = (int)this.m_PKPlayerCritSub;
                    // The imp effect is built only when both ID and level are nonzero; the effect
                    // object is created even if the lookups below find nothing, in which case it
                    // keeps its defaults.
                    if (this.m_PKPlayerImpID != 0 && this.m_PKPlayerImpLevel != 0)
                    {
                        this.m_PKPlayer.CorpseDemonEffect = new CorpseDemonEffectInfo();
                        int corpseDemonCsvId =
                            RoleCorpseDemon.Instance.GetCorpseDemonCsvId(this.m_PKPlayerImpID, this.m_PKPlayerImpLevel);
                        DataImp dataByUID = DataImpManager.Instance.GetDataByUID(corpseDemonCsvId);
                        if (dataByUID != null)
                        {
                            DataImpeffect dataByImpEffectID =
                                DataImpeffectManager.Instance.GetDataByImpEffectID(dataByUID.ImpEffectID);
                            if (dataByImpEffectID != null)
                            {
                                this.m_PKPlayer.CorpseDemonEffect.EffectType = dataByImpEffectID.EffectType;
                                this.m_PKPlayer.CorpseDemonEffect.EffectParameter = dataByImpEffectID.ParameterX;
                            }
                        }
                    }
                }
            }
            // Closing order: hide any message box, mark the client as in the arena, hide the
            // matching dialog, then fill the arena panels, which SetUIState only does once Init
            // has set the flag.
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.SetVisible(false);
            this.Init();
            if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
            }
            this.SetUIState();
            this.m_CurrArenaMode = GuildBattleArenaMode.InitStage;
        }

        /// <summary>
        /// Shows the result sent by the server and starts the 2-second result stage; ignored in the
        /// main city. In NPC mode the base score comes from the config's win or lose base instead
        /// of the message; time, HP and their scores come from the message in both modes.
        /// </summary>
        public void OnMsgServerGuildBattleArenaResult(PtcG2CNtf_GuildBattleFightResult msg)
        {
            if (msg == null)
            {
                return;
            }
            if (Singleton<UIManager>.singleton.IsInMainCity())
            {
                return;
            }
            // The winning and losing branches differ only in the flag, the config base used in NPC
            // mode and the sound played.
            if (msg.m_bIsWin)
            {
                // m_GuildBattleArenaConfig is read directly, not through the property; in NPC mode
                // it was filled when NotifyGuildBattleArenaNPCMode read the property.
                DlgBase<DlgGuildBattleResult, DlgGuildBattleResultBehaviour>.singleton.SetGuildBattleArenaResult(true,
                    this.m_GuildBattleArenaNPCMode,
                    this.m_GuildBattleArenaNPCMode
                        ? ((uint)this.m_GuildBattleArenaConfig.ToNPCWin_Base)
                        : msg.m_dwBaseScore, msg.m_dwTime, msg.m_dwTimeScore, msg.m_dwHP, msg.m_dwHPScore);
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            }
            else
            {
                DlgBase<DlgGuildBattleResult, DlgGuildBattleResultBehaviour>.singleton.SetGuildBattleArenaResult(false,
                    this.m_GuildBattleArenaNPCMode,
                    this.m_GuildBattleArenaNPCMode
                        ? ((uint)this.m_GuildBattleArenaConfig.ToNPCLose_Base)
                        : msg.m_dwBaseScore, msg.m_dwTime, msg.m_dwTimeScore, msg.m_dwHP, msg.m_dwHPScore);
                EffectManager.Instance.PlayFightFailedVoiceEffect();
            }
            this.ChangeToShowResultMode();
        }

        /// <summary>
        /// Tells the server the outcome of an NPC fight; UpdateActionMode sends it and sends it
        /// again on timeout.
        /// </summary>
        private void SendMsgReqEndGuildBattleArenaNpcMode(bool bWin)
        {
            PtcC2GReq_GuildBattleFightNPCResult ptcC2GReq_GuildBattleFightNPCResult =
                new PtcC2GReq_GuildBattleFightNPCResult();
            ptcC2GReq_GuildBattleFightNPCResult.m_bIsWin = bWin;
            Client.Instance.Network.Send(ptcC2GReq_GuildBattleFightNPCResult);
        }

        /// <summary>
        /// Ends the fight from the client side and sends the role back to the main city; the
        /// server's reply arrives in OnMsgServerGuildBattleArenaEndAfterChangeMap, which restores
        /// the role's stats.
        /// </summary>
        public void SendMsgReqEndGuildBattleArena()
        {
            PtcC2GReq_EndGuildBattle ptcC2GReq_EndGuildBattle = new PtcC2GReq_EndGuildBattle();
            Client.Instance.Network.Send(ptcC2GReq_EndGuildBattle);
            Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
        }

        /// <summary>
        /// Restores fight power, max HP and current HP from the backups and hides the server name,
        /// then clears arena state. The restore must come before Reset, which zeroes the backups;
        /// afterwards the normal leave-instance return runs and GuildBattleManager's AutoShowVS
        /// flag is set.
        /// </summary>
        public void OnMsgServerGuildBattleArenaEndAfterChangeMap(PtcG2CRes_EndGuildBattle msg)
        {
            if (msg == null)
            {
                return;
            }
            PlayerRole.Instance.SetAttr(8, this.m_BackUpFightPower);
            PlayerRole.Instance.SetAttr(0, this.m_BackUpMaxHP);
            PlayerRole.Instance.ServerName = string.Empty;
            PlayerRole.Instance.ShowServerName = false;
            PlayerRole.Instance.ResetHpMaxValue(this.m_BackUpMaxHP);
            PlayerRole.Instance.ResetHpValue(this.m_BackUpMaxHP);
            this.Reset();
            Ectype.Instance.OnReturnMainCityAfterChangeMap(new PtcG2CRes_LeaveEctype());
            GuildBattleManager.Instance.AutoShowVS = true;
        }

        /// <summary>
        /// Applies the server's position and HP sync; ignored outside the arena. Its arrival time
        /// feeds the 2-second no-sync check in UpdateActionMode.
        /// </summary>
        public void OnMsgServerGuildBattleArenaSync(PtcG2CNtf_GuildBattleSyncPosHP msg)
        {
            if (msg == null || !this.m_bInGuildBattleArena)
            {
                return;
            }
            this.m_lastRecvMsgTime = Time.realtimeSinceStartup;
            // Own HP always follows the server, but only a player opponent is updated here; an NPC
            // opponent's HP stays local.
            PlayerRole.Instance.Hp = msg.m_dwHP;
            DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.Refresh(PlayerRole.Instance);
            if (this.m_PKPlayer != null)
            {
                this.m_PKPlayer.Hp = msg.m_dwTargetHP;
                DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.Refresh(this.m_PKPlayer);
                // Ground-plane distance between where the opponent is shown and where the server
                // puts it; the message's Y is the scene's z. For example, shown at (3, 4) and sent
                // (0, 0) gives 5.
                float num = (float)Math.Sqrt((double)((this.m_PKPlayer.Pos.x - msg.m_fTargetPosX) *
                                                      (this.m_PKPlayer.Pos.x - msg.m_fTargetPosX) +
                                                      (this.m_PKPlayer.Pos.z - msg.m_fTargetPosY) *
                                                      (this.m_PKPlayer.Pos.z - msg.m_fTargetPosY)));
                // Beyond the configured distance the opponent is snapped there and turned toward
                // the new x; within it but above 0.1 it walks there; at 0.1 or less nothing moves.
                if (num > GameConfig.Instance.SyncArenaPlayerDistance)
                {
                    this.m_PKPlayer.SetFaceDirection(msg.m_fTargetPosX, this.m_PKPlayer.Pos.x);
                    this.m_PKPlayer.VerifyPos(msg.m_fTargetPosX, msg.m_fTargetPosY);
                }
                else if (num > 0.1f)
                {
                    this.m_PKPlayer.MoveTo(new Vector3(msg.m_fTargetPosX, 0f, msg.m_fTargetPosY));
                }
            }
            // Server time left is taken only in ActionStage; other stages keep their local
            // countdowns.
            if (this.InActionStage())
            {
                this.m_ArenaLeftTime = msg.m_dwLeftTime;
            }
        }

        /// <summary>
        /// Restores a fight after reconnecting. Result 0 rebuilds both fighters like a successful
        /// match, enters the arena and jumps straight into the fight; result 1 only hides the
        /// matching dialog; any other result shows the unknown-error text.
        /// </summary>
        public void OnMsgServerGuildBattleArenaReconnect(PtcG2CRes_ReconnectGuildBattle msg)
        {
            if (msg == null)
            {
                return;
            }
            if (msg.m_wResult == 0)
            {
                // After Reset NPC mode is false, and this handler does not set it, so
                // ClientEnterGuildBattleArena spawns an opponent player.
                this.Reset();
                for (int i = 0; i < msg.m_oVecFighter.Count; i++)
                {
                    if (msg.m_oVecFighter[i].m_dwRoleID == PlayerRole.Instance.Id)
                    {
                        PlayerRole.Instance.ResetPlayerKeyValue();
                        PlayerRole.Instance.HurtAttack = (int)msg.m_oVecFighter[i].m_dwAttack;
                        PlayerRole.Instance.HurtDefense = (int)msg.m_oVecFighter[i].m_dwDef;
                        PlayerRole.Instance.HurtDestroy = (int)msg.m_oVecFighter[i].m_dwBreak;
                        PlayerRole.Instance.HurtDodge = (int)msg.m_oVecFighter[i].m_dwDodge;
                        PlayerRole.Instance.HurtHit = (int)msg.m_oVecFighter[i].m_dwHitOdds;
                        PlayerRole.Instance.HurtMaxHP = (int)msg.m_oVecFighter[i].m_dwHP;
                        PlayerRole.Instance.HurtCriticalOdds = (int)msg.m_oVecFighter[i].m_dwCrit;
                        PlayerRole.Instance.HurtCriticalOddsSub = (int)msg.m_oVecFighter[i].m_dwCritSub;
                        this.m_BackUpFightPower = PlayerRole.Instance.GetAttr(8);
                        this.m_BackUpMaxHP = PlayerRole.Instance.GetAttr(0);
                        PlayerRole.Instance.SetAttr(8, msg.m_oVecFighter[i].m_dwFightPower);
                        PlayerRole.Instance.SetAttr(0, msg.m_oVecFighter[i].m_dwHP);
                        PlayerRole.Instance.ResetHpMaxValue(msg.m_oVecFighter[i].m_dwHP);
                        PlayerRole.Instance.ResetHpValue(msg.m_oVecFighter[i].m_dwHP);
                        this.m_PlayerRolePos = msg.m_oVecFighter[i].m_btPlayerNum;
                        this.m_PlayerRoleServerID = msg.m_oVecFighter[i].m_dwServerID;
                    }
                    else
                    {
                        this.m_PKPlayerFightPower = msg.m_oVecFighter[i].m_dwFightPower;
                        this.m_PKPlayerMaxHP = msg.m_oVecFighter[i].m_dwHP;
                        this.m_PKPlayerAttack = msg.m_oVecFighter[i].m_dwAttack;
                        this.m_PKPlayerDefense = msg.m_oVecFighter[i].m_dwDef;
                        this.m_PKPlayerBreak = msg.m_oVecFighter[i].m_dwBreak;
                        this.m_PKPlayerHitOdds = msg.m_oVecFighter[i].m_dwHitOdds;
                        this.m_PKPlayerDodge = msg.m_oVecFighter[i].m_dwDodge;
                        this.m_PKPlayerCrit = msg.m_oVecFighter[i].m_dwCrit;
                        this.m_PKPlayerCritSub = msg.m_oVecFighter[i].m_dwCritSub;
                        Define.GetStringFromOctets(msg.m_oVecFighter[i].m_strName, ref this.m_PKPlayerName);
                        this.m_PKPlayerProfession = msg.m_oVecFighter[i].m_btProfession;
                        this.m_PKPlayerLevel = msg.m_oVecFighter[i].m_btLevel;
                        this.m_PKPlayerServerID = msg.m_oVecFighter[i].m_dwServerID;
                        this.m_PKPlayerDressID = msg.m_oVecFighter[i].m_wDressID;
                        this.m_PKPlayerID = msg.m_oVecFighter[i].m_dwRoleID;
                        this.m_PKPlayerVIPLevel = msg.m_oVecFighter[i].m_btVIPLevel;
                        this.m_PKPlayerTitle = msg.m_oVecFighter[i].m_btTitle;
                        this.m_PKPlayerImpID = msg.m_oVecFighter[i].m_btImpCsvID;
                        this.m_PKPlayerImpLevel = msg.m_oVecFighter[i].m_btImpLevel;
                    }
                }
                // ClientEnterGuildBattleArena sets InitStage; overwriting it with JumpIntoStage on
                // the next line skips the prepare countdown and the full-HP refill.
                this.ClientEnterGuildBattleArena();
                this.m_CurrArenaMode = GuildBattleArenaMode.JumpIntoStage;
                // Time left, positions and HP from the message are applied now or stored for
                // UpdateJumpIntoStage, which verifies the positions and applies the HP on the next
                // frame.
                this.m_ArenaLeftTime = msg.m_dwLeftTime;
                PlayerRole.Instance.Pos = new Vector3(msg.m_fSelfPosX, PlayerRole.Instance.Pos.y, msg.m_fSelfPosY);
                if (this.m_PKNpc != null)
                {
                    this.m_PKNpc.Pos = new Vector3(msg.m_fOtherPosX, this.m_PKNpc.Pos.y, msg.m_fOtherPosY);
                }
                if (this.m_PKPlayer != null)
                {
                    this.m_PKPlayer.Pos = new Vector3(msg.m_fOtherPosX, this.m_PKPlayer.Pos.y, msg.m_fOtherPosY);
                }
                this.m_JumpSelfHp = msg.m_dwSelfHP;
                this.m_JumpOtherHp = msg.m_dwOtherHP;
            }
            else if (msg.m_wResult == 1)
            {
                if (DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton.SetVisible(false);
                }
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
            }
        }

        /// <summary>
        /// Fills the two arena panels by slot, not by who is local. In slot 1 the opponent goes in
        /// the target panel and the role in the me panel; in any other slot the role goes in the
        /// target panel and the opponent in the me panel.
        /// </summary>
        public void SetUIState()
        {
            if (!this.m_bInGuildBattleArena)
            {
                return;
            }
            DlgBase<DlgMe, DlgMeBehaviour>.singleton.SetVisible(false);
            if (this.m_PlayerRolePos == 1)
            {
                if (this.m_PKPlayer != null)
                {
                    DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.ShowInfo(this.m_PKPlayer);
                }
                if (this.m_PKNpc != null)
                {
                    DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.ShowInfo(this.m_PKNpc);
                }
                DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.ShowInfo(PlayerRole.Instance);
            }
            else
            {
                DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.ShowInfo(PlayerRole.Instance);
                if (this.m_PKPlayer != null)
                {
                    DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.ShowInfo(this.m_PKPlayer);
                }
                if (this.m_PKNpc != null)
                {
                    DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.ShowInfo(this.m_PKNpc);
                }
            }
        }

        /// <summary>
        /// Hides the arena dialogs and stops Update, without clearing opponent data or backups the
        /// way Reset does.
        /// </summary>
        public void ClearAllUI()
        {
            this.m_CurrArenaMode = GuildBattleArenaMode.None;
            this.m_bInGuildBattleArena = false;
            DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgGuildBattleResult, DlgGuildBattleResultBehaviour>.singleton.SetVisible(false);
        }

        /// <summary>
        /// Builds a change-map notice on the client and hands it to the map handler. The seed is
        /// Random.value times 1000 cast down, so 0.4567 gives 456. Slot 1 spawns at Pos_1p with
        /// direction 1, any other slot at Pos_2p with direction 2; index 0 of each position is x
        /// and index 1 the ground-plane coordinate.
        /// </summary>
        private void ChangeMap()
        {
            PtcG2CNtf_ChangeMap ptcG2CNtf_ChangeMap = new PtcG2CNtf_ChangeMap();
            ptcG2CNtf_ChangeMap.m_dwID = (uint)this.GuildBattleArenaConfig.MapID;
            ptcG2CNtf_ChangeMap.m_bIsDevil = false;
            ptcG2CNtf_ChangeMap.m_wMagicValue = (ushort)this.GuildBattleArenaConfig.DefaultMagic;
            ptcG2CNtf_ChangeMap.m_dwRandomSeed = (uint)(UnityEngine.Random.value * 1000f);
            DataWorldmapManager.Instance.GetDataByMapId(this.GuildBattleArenaConfig.MapID);
            if (this.m_PlayerRolePos == 1)
            {
                ptcG2CNtf_ChangeMap.m_fPosX = this.GuildBattleArenaConfig.Pos_1p[0];
                ptcG2CNtf_ChangeMap.m_fPosY = this.GuildBattleArenaConfig.Pos_1p[1];
                ptcG2CNtf_ChangeMap.m_btDir = 1;
            }
            else
            {
                ptcG2CNtf_ChangeMap.m_fPosX = this.GuildBattleArenaConfig.Pos_2p[0];
                ptcG2CNtf_ChangeMap.m_fPosY = this.GuildBattleArenaConfig.Pos_2p[1];
                ptcG2CNtf_ChangeMap.m_btDir = 2;
            }
            MsgHandler.Instance.OnMsgServerChangeMap(ptcG2CNtf_ChangeMap);
        }

        /// <summary>
        /// Per-frame driver. Nothing runs outside the arena or while the map-loading dialog is
        /// visible, so the countdown also pauses during loading.
        /// </summary>
        public void Update()
        {
            if (!this.m_bInGuildBattleArena)
            {
                return;
            }
            if (DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
            {
                return;
            }
            // A heartbeat goes out when more than 3 seconds of game time have passed since the
            // last one.
            if (Time.time - this.m_ArenaHeartBeatTime > 3f)
            {
                PtcC2GReq_HeartBeatForCheck gameObj = new PtcC2GReq_HeartBeatForCheck();
                Client.Instance.Network.Send(gameObj);
                this.m_ArenaHeartBeatTime = Time.time;
            }
            // Searched every frame until found; once found it is deactivated and kept, so the
            // search stops.
            if (this.m_ExitObject == null)
            {
                this.m_ExitObject = GameObject.Find("chuansongdian");
                if (this.m_ExitObject != null)
                {
                    this.m_ExitObject.SetActive(false);
                }
            }
            switch (this.m_CurrArenaMode)
            {
                case GuildBattleArenaMode.JumpIntoStage:
                    this.UpdateJumpIntoStage();
                    break;
                case GuildBattleArenaMode.InitStage:
                    this.UpdateInitStage();
                    break;
                case GuildBattleArenaMode.PrepareStage:
                    this.UpdatePrepareMode();
                    break;
                case GuildBattleArenaMode.ActionStage:
                    this.UpdateActionMode();
                    break;
                case GuildBattleArenaMode.ShowResultStage:
                    this.UpdateShowResultMode();
                    break;
                case GuildBattleArenaMode.LeaveStage:
                    this.UpdateLeaveMode();
                    break;
            }
            // The countdown falls after the stage handler runs, so a handler that sets a new time
            // loses one frame's deltaTime at once; clamping to exactly 0 is what the == 0f checks
            // in UpdateActionMode and UpdateShowResultMode rely on.
            this.m_ArenaLeftTime -= Time.deltaTime;
            if (this.m_ArenaLeftTime <= 0f)
            {
                this.m_ArenaLeftTime = 0f;
            }
        }

        /// <summary>
        /// Runs for one frame: shows the countdown dialog, hides both joysticks, puts each side on
        /// its slot's spawn facing the other, fills HP, sets magic to the config default, then
        /// moves to PrepareStage with 2 seconds.
        /// </summary>
        private void UpdateInitStage()
        {
            DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton.SetVisible(true);
            DlgDynamicBase<DlgJoyStick1Dynamic, IDlgJoyStick1Dynamic>.singleton.SetVisible(false);
            DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.SetVisible(false);
            // In slot 1 the role stands at Pos_1p facing the x of Pos_2p and the opponent the
            // reverse; other slots swap them.
            if (this.m_PlayerRolePos == 1)
            {
                PlayerRole.Instance.VerifyPos(this.GuildBattleArenaConfig.Pos_1p[0],
                    this.GuildBattleArenaConfig.Pos_1p[1]);
                PlayerRole.Instance.SetFaceDirection(this.GuildBattleArenaConfig.Pos_2p[0],
                    this.GuildBattleArenaConfig.Pos_1p[0]);
                if (this.m_PKPlayer != null)
                {
                    this.m_PKPlayer.VerifyPos(this.GuildBattleArenaConfig.Pos_2p[0],
                        this.GuildBattleArenaConfig.Pos_2p[1]);
                    this.m_PKPlayer.SetFaceDirection(this.GuildBattleArenaConfig.Pos_1p[0],
                        this.GuildBattleArenaConfig.Pos_2p[0]);
                }
                if (this.m_PKNpc != null)
                {
                    this.m_PKNpc.VerifyPos(this.GuildBattleArenaConfig.Pos_2p[0],
                        this.GuildBattleArenaConfig.Pos_2p[1]);
                    this.m_PKNpc.SetFaceDirection(this.GuildBattleArenaConfig.Pos_1p[0],
                        this.GuildBattleArenaConfig.Pos_2p[0]);
                }
            }
            else
            {
                PlayerRole.Instance.VerifyPos(this.GuildBattleArenaConfig.Pos_2p[0],
                    this.GuildBattleArenaConfig.Pos_2p[1]);
                PlayerRole.Instance.SetFaceDirection(this.GuildBattleArenaConfig.Pos_1p[0],
                    this.GuildBattleArenaConfig.Pos_2p[0]);
                if (this.m_PKPlayer != null)
                {
                    this.m_PKPlayer.VerifyPos(this.GuildBattleArenaConfig.Pos_1p[0],
                        this.GuildBattleArenaConfig.Pos_1p[1]);
                    this.m_PKPlayer.SetFaceDirection(this.GuildBattleArenaConfig.Pos_2p[0],
                        this.GuildBattleArenaConfig.Pos_1p[0]);
                }
                if (this.m_PKNpc != null)
                {
                    this.m_PKNpc.VerifyPos(this.GuildBattleArenaConfig.Pos_1p[0],
                        this.GuildBattleArenaConfig.Pos_1p[1]);
                    this.m_PKNpc.SetFaceDirection(this.GuildBattleArenaConfig.Pos_2p[0],
                        this.GuildBattleArenaConfig.Pos_1p[0]);
                }
            }
            this.m_MatchStartTime = (uint)Time.realtimeSinceStartup;
            this.m_CurrArenaMode = GuildBattleArenaMode.PrepareStage;
            // Two seconds of prepare time before the fight starts.
            this.m_ArenaLeftTime = 2f;
            PlayerRole.Instance.ResetHpValue(PlayerRole.Instance.HpMax);
            if (this.m_PKPlayer != null)
            {
                this.m_PKPlayer.Hp = this.m_PKPlayer.HpMax;
            }
            if (this.m_PKNpc != null)
            {
                this.m_PKNpc.Hp = this.m_PKNpc.HpMax;
            }
            PlayerRole.Instance.MagicValue = this.GuildBattleArenaConfig.DefaultMagic;
            if (this.m_PKPlayer != null)
            {
                this.m_PKPlayer.MagicValue = this.GuildBattleArenaConfig.DefaultMagic;
            }
            if (this.m_PKNpc != null)
            {
                this.m_PKNpc.MagicValue = this.GuildBattleArenaConfig.DefaultMagic;
            }
        }

        /// <summary>
        /// Reconnect entry, one frame: verifies each side at the position the reconnect handler
        /// set, applies the stored HP, sets default magic, starts the NPC's state machine if there
        /// is one and goes straight to ActionStage. Unlike the prepare path, joystick visibility is
        /// not changed here.
        /// </summary>
        private void UpdateJumpIntoStage()
        {
            PlayerRole.Instance.VerifyPos(PlayerRole.Instance.Pos.x, PlayerRole.Instance.Pos.z);
            if (this.m_PKPlayer != null)
            {
                this.m_PKPlayer.VerifyPos(this.m_PKPlayer.Pos.x, this.m_PKPlayer.Pos.z);
            }
            if (this.m_PKNpc != null)
            {
                this.m_PKNpc.VerifyPos(this.m_PKNpc.Pos.x, this.m_PKNpc.Pos.z);
            }
            this.m_CurrArenaMode = GuildBattleArenaMode.ActionStage;
            PlayerRole.Instance.ResetHpValue(this.m_JumpSelfHp);
            if (this.m_PKPlayer != null)
            {
                this.m_PKPlayer.Hp = this.m_JumpOtherHp;
            }
            if (this.m_PKNpc != null)
            {
                this.m_PKNpc.Hp = this.m_JumpOtherHp;
            }
            PlayerRole.Instance.MagicValue = this.GuildBattleArenaConfig.DefaultMagic;
            if (this.m_PKPlayer != null)
            {
                this.m_PKPlayer.MagicValue = this.GuildBattleArenaConfig.DefaultMagic;
            }
            if (this.m_PKNpc != null)
            {
                this.m_PKNpc.MagicValue = this.GuildBattleArenaConfig.DefaultMagic;
            }
            if (this.m_PKNpc != null)
            {
                this.m_PKNpc.InitializeFSM();
            }
        }

        /// <summary>
        /// Waits for the 2-second prepare countdown to reach 0, then starts the fight: the
        /// countdown becomes BattleTime, the NPC's state machine starts and both joysticks are
        /// shown.
        /// </summary>
        private void UpdatePrepareMode()
        {
            if (this.m_ArenaLeftTime <= 0f)
            {
                // BattleTime comes from the config; for a player opponent, sync messages then
                // replace it with the server's time left.
                this.m_ArenaLeftTime = this.GuildBattleArenaConfig.BattleTime;
                this.m_CurrArenaMode = GuildBattleArenaMode.ActionStage;
                if (this.m_PKNpc != null)
                {
                    this.m_PKNpc.InitializeFSM();
                }
                DlgDynamicBase<DlgJoyStick1Dynamic, IDlgJoyStick1Dynamic>.singleton.SetVisible(true);
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.SetVisible(true);
            }
        }

        /// <summary>
        /// With an NPC opponent the client decides the outcome; otherwise it sends positions and
        /// watches for sync messages. The NPC checks run in order: time up first, then the role's
        /// death, then the NPC's death.
        /// </summary>
        private void UpdateActionMode()
        {
            if (this.m_GuildBattleArenaNPCMode && this.m_PKNpc != null)
            {
                // Time up: the role wins only with strictly more HP, so 500 against 500 is
                // reported as a loss.
                if (this.m_ArenaLeftTime == 0f)
                {
                    // The first report goes out once; while still in ActionStage, each further gap
                    // of over 2 seconds without a result shows the reconnect text, reconnects if
                    // the link is down and sends the report again. The result message ends this by
                    // switching to ShowResultStage.
                    if (!this.m_HaveSendMsg)
                    {
                        this.SendMsgReqEndGuildBattleArenaNpcMode(PlayerRole.Instance.Hp > this.m_PKNpc.Hp);
                        this.m_lastRecvMsgTime = Time.realtimeSinceStartup;
                        this.m_HaveSendMsg = true;
                    }
                    if (this.m_lastRecvMsgTime != 0f && Time.realtimeSinceStartup - this.m_lastRecvMsgTime > 2f)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                            LocalString.Instance.Get("Network_Reconnect"));
                        if (!Client.Instance.Network.IsConnected())
                        {
                            Client.Instance.Network.ManuallyReconnect();
                        }
                        this.m_lastRecvMsgTime = Time.realtimeSinceStartup;
                        this.SendMsgReqEndGuildBattleArenaNpcMode(PlayerRole.Instance.Hp > this.m_PKNpc.Hp);
                        this.m_HaveSendMsg = true;
                    }
                }
                else if (PlayerRole.Instance.Hp <= 0u)
                {
                    // HP is unsigned, so the test above means exactly 0. The role's death event is
                    // pushed once with a loss report, which is sent again on the same 2-second
                    // rule.
                    if (!this.m_HaveSendMsg)
                    {
                        DeadEvent evt = new DeadEvent();
                        PlayerRole.Instance.PushEvent(evt);
                        this.SendMsgReqEndGuildBattleArenaNpcMode(false);
                        this.m_lastRecvMsgTime = Time.realtimeSinceStartup;
                        this.m_HaveSendMsg = true;
                    }
                    if (this.m_lastRecvMsgTime != 0f && Time.realtimeSinceStartup - this.m_lastRecvMsgTime > 2f)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                            LocalString.Instance.Get("Network_Reconnect"));
                        if (!Client.Instance.Network.IsConnected())
                        {
                            Client.Instance.Network.ManuallyReconnect();
                        }
                        this.SendMsgReqEndGuildBattleArenaNpcMode(false);
                        this.m_lastRecvMsgTime = Time.realtimeSinceStartup;
                        this.m_HaveSendMsg = true;
                    }
                }
                else if (this.m_PKNpc.Hp <= 0u)
                {
                    // The NPC reaching 0 HP pushes its death event once and reports a win, again
                    // on the 2-second resend rule.
                    if (!this.m_HaveSendMsg)
                    {
                        DeadEvent evt2 = new DeadEvent();
                        this.m_PKNpc.PushEvent(evt2);
                        this.SendMsgReqEndGuildBattleArenaNpcMode(true);
                        this.m_lastRecvMsgTime = Time.realtimeSinceStartup;
                        this.m_HaveSendMsg = true;
                    }
                    if (this.m_lastRecvMsgTime != 0f && Time.realtimeSinceStartup - this.m_lastRecvMsgTime > 2f)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                            LocalString.Instance.Get("Network_Reconnect"));
                        if (!Client.Instance.Network.IsConnected())
                        {
                            Client.Instance.Network.ManuallyReconnect();
                        }
                        this.m_lastRecvMsgTime = Time.realtimeSinceStartup;
                        this.SendMsgReqEndGuildBattleArenaNpcMode(true);
                        this.m_HaveSendMsg = true;
                    }
                }
            }
            else
            {
                // Player opponent: the role's x and z go to the server at most every 0.5 seconds.
                if (Time.realtimeSinceStartup - this.m_lastSendMsgTime > 0.5f)
                {
                    PtcC2GReq_GuildBattleSyncPos ptcC2GReq_GuildBattleSyncPos = new PtcC2GReq_GuildBattleSyncPos();
                    ptcC2GReq_GuildBattleSyncPos.m_fPosX = PlayerRole.Instance.Pos.x;
                    ptcC2GReq_GuildBattleSyncPos.m_fPosY = PlayerRole.Instance.Pos.z;
                    Client.Instance.Network.Send(ptcC2GReq_GuildBattleSyncPos);
                    this.m_lastSendMsgTime = Time.realtimeSinceStartup;
                }
                // If sync messages stop for more than 2 seconds after at least one arrived, the
                // player sees the reconnect text, a reconnect is tried only when the link is down,
                // and the wait restarts.
                if (this.m_lastRecvMsgTime != 0f && Time.realtimeSinceStartup - this.m_lastRecvMsgTime > 2f)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Network_Reconnect"));
                    if (!Client.Instance.Network.IsConnected())
                    {
                        Client.Instance.Network.ManuallyReconnect();
                    }
                    this.m_lastRecvMsgTime = Time.realtimeSinceStartup;
                }
            }
        }

        /// <summary>
        /// Called when the result message arrives; gives 2 seconds before the result dialog opens.
        /// </summary>
        private void ChangeToShowResultMode()
        {
            this.m_CurrArenaMode = GuildBattleArenaMode.ShowResultStage;
            this.m_ArenaLeftTime = 2f;
        }

        /// <summary>
        /// After those 2 seconds the countdown dialog is hidden, the result dialog shown, and
        /// LeaveStage starts with 15 seconds.
        /// </summary>
        private void UpdateShowResultMode()
        {
            // The exact 0 test works because Update clamps the countdown to 0.
            if (this.m_ArenaLeftTime == 0f)
            {
                DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton.SetVisible(false);
                DlgBase<DlgGuildBattleResult, DlgGuildBattleResultBehaviour>.singleton.SetVisible(true);
                this.m_CurrArenaMode = GuildBattleArenaMode.LeaveStage;
                this.m_ArenaLeftTime = 15f;
            }
        }

        /// <summary>
        /// Does nothing; in LeaveStage only the 15-second countdown keeps falling.
        /// </summary>
        private void UpdateLeaveMode()
        {
        }

        /// <summary>
        /// Returns the NPC in NPC mode and the opponent player otherwise; either can be null before
        /// spawning, and in NPC mode a failed NPC creation leaves it null.
        /// </summary>
        public Character GetAttackTarget()
        {
            if (this.m_GuildBattleArenaNPCMode)
            {
                return this.m_PKNpc;
            }
            return this.m_PKPlayer;
        }
    }
}
