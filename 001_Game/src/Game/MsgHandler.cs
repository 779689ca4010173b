/*
 * Turns decoded server messages for the player's own role into client state and screen updates. It
 * covers the time-limited dress list, shown-dress changes, world entry, map changes, position sync
 * for monsters and other players, attribute change lists, coloured system text and day rollover.
 * One shared instance is reached through Instance. Each handler reads one protocol message, writes
 * the values into singletons such as PlayerRole, RoleBag, CharacterManager and SceneManager, and
 * then refreshes the dialogs that show that data. World entry stores the time and server settings
 * that later handlers read: m_fEnterWorldTime gates fly text in attribute handling, and the server
 * id, gold-to-red ratio and option flags stay on the instance.
 */
namespace Game
{
    using Game.Data;
    using Game.Logic;
    using Game.Platform;
    using Game.UI;
    using Game.Common;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;
    using client.protocol;
    using static Game.Logic.SingleRoom;

    /// <summary>
    /// Singleton handler whose only own state is the logger and the five fields below; everything
    /// else it reads and writes lives in other singletons.
    /// </summary>
    internal sealed class MsgHandler
    {
        /// <summary>
        /// log4net logger, used here for debug traces of map changes and VIP level messages.
        /// </summary>
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(MsgHandler));
        /// <summary>
        /// Created by the static initializer, so the one instance exists before any handler runs.
        /// </summary>
        private static readonly MsgHandler m_Instance = new MsgHandler();

        /// <summary>
        /// The private constructor, together with the static field, keeps Instance the only object
        /// of this class.
        /// </summary>
        private MsgHandler()
        {
        }

        #region Mothed.public

        /// <summary>
        /// Init, Release, Reset and Update have empty bodies, so calling them in any order has no
        /// effect on this class.
        /// </summary>
        public void Init()
        {
        }

        public void Release()
        {
        }

        public void Reset()
        {
        }

        public void Update()
        {
        }

        /// <summary>
        /// Returns the single static instance; it is never replaced.
        /// </summary>
        public static MsgHandler Instance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// Starts at 1.0 and is overwritten by m_fGoldToRed on every successful world entry,
        /// whether local or not.
        /// </summary>
        public float m_fGoldToRedRatio = 1.0f;
        /// <summary>
        /// Value of Time.realtimeSinceStartup at the last server-side world entry. OnRoleAttrChange
        /// holds back VIP-exp and action-point fly text until five seconds after it. Because it
        /// starts at 0, before any entry the window counts from application start.
        /// </summary>
        private float m_fEnterWorldTime = 0.0f;
        /// <summary>
        /// Written only on a server-side (non-local) successful world entry.
        /// </summary>
        public uint m_iServerID = 0;
        /// <summary>
        /// Set on every successful entry to whether the message's prayer gold option value is
        /// nonzero; the VIP rebate flag below follows the same rule.
        /// </summary>
        public bool m_bPrayOpened = false;
        public bool m_bVIPRabateOpened = false;


        /// <summary>
        /// Rebuilds the whole time-limited dress list from the server's list, then refreshes the
        /// dress dialog if it is open. An empty list leaves PlayerRole's dress list empty.
        /// </summary>
        public void OnMsgServerPlayerRoleDress(List<DressData> dresslist)
        {
            // Clearing first makes this a full resync rather than a merge, so entries from earlier
            // messages cannot pile up as duplicates.
            PlayerRole.Instance.m_PlayerRoleDress.Clear();
            foreach (var Itemdress in dresslist)
            {
                StrTimeLimitDressInfo timelimitdress = new StrTimeLimitDressInfo();
                timelimitdress.DressID = Itemdress.m_wDressID;
                // Both values are seconds since the Unix epoch in server time, and only their
                // difference is used. The deadline is therefore the remaining lifetime added to
                // the local clock, with no server-client clock skew involved. Example: use time
                // 5000 and server time 3200 give a deadline 1800 seconds after DateTime.Now. A use
                // time earlier than the server time gives a deadline in the past.
                DateTime userTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(Itemdress.m_dwUseTime);
                DateTime serverTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(Itemdress.m_dwServerTime);
                timelimitdress.DeadLineTime = DateTime.Now + (userTime - serverTime);
                DataDress dressdata = DataDressManager.Instance.GetDataByDressID(Itemdress.m_wDressID);
                // The model id falls back to 0 when the dress table has no row for this dress id.
                timelimitdress.DressModelID = (uint)(dressdata != null ? dressdata.ModelID : 0);
                PlayerRole.Instance.m_PlayerRoleDress.Add(timelimitdress);
            }
            {
                // Only a visible dress dialog is refreshed here.
                if (DlgBase<DlgDress, DlgDressBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgDress, DlgDressBehaviour>.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// Applies a character's chosen shown dress, for the own role or another player. Null
        /// messages are ignored, as are ids that CharacterManager does not hold or that are not a
        /// Player.
        /// </summary>
        public void OnMsgServerDressShowChange(PtcG2CRes_DressShowChange msg)
        {
            if (msg == null)
            {
                return;
            }
            Player playerroleselect = CharacterManager.Instance.GetCharacter(msg.m_dwPlayerID) as Player;


            // Only the own role's choice is mirrored into CharacterManager.PlayerRoleDressCsvId.
            if (playerroleselect != null && playerroleselect.IsRole())
            {
                CharacterManager.Instance.PlayerRoleDressCsvId = msg.m_wDressID;
            }

            if (playerroleselect != null)
            {
                // DressCSVID is written before the branches. The branches then compare the
                // character's DressID with the new id to pick one of three transitions.
                playerroleselect.DressCSVID = msg.m_wDressID;
                // Dress taken off: dress display is turned off and the armour avatar is set with
                // model 10001.
                if (playerroleselect.DressID != 0 && msg.m_wDressID == 0)
                {
                    playerroleselect.RefreshDress(false);
                    playerroleselect.ChangeArmourAvatar(10001);
                }
                else if (playerroleselect.DressID == 0 && msg.m_wDressID != 0)
                {
                    // Dress put on where DressID was 0. The dress model is loaded only if the
                    // table has a row. Dress display is then turned on, unless the character is in
                    // devil form (m_BeDevil), in which case it stays off.
                    DataDress data = DataDressManager.Instance.GetDataByDressID(msg.m_wDressID);
                    if (data != null)
                    {
                        playerroleselect.ChangeDressAvatar(data.ModelID);
                    }
                    if (!playerroleselect.m_BeDevil)
                    {
                        playerroleselect.RefreshDress(true);
                    }
                    else
                    {
                        playerroleselect.RefreshDress(false);
                    }
                }
                else if (playerroleselect.DressID != 0 && msg.m_wDressID != 0)
                {
                    // One dress swapped for another takes the same steps as putting one on. When
                    // both DressID and the new id are 0, none of the three branches runs and only
                    // DressCSVID was written.
                    DataDress data = DataDressManager.Instance.GetDataByDressID(msg.m_wDressID);
                    if (data != null)
                    {
                        playerroleselect.ChangeDressAvatar(data.ModelID);
                    }
                    if (!playerroleselect.m_BeDevil)
                    {
                        playerroleselect.RefreshDress(true);
                    }
                    else
                    {
                        playerroleselect.RefreshDress(false);       
                    }
                }

                // The change text and the dialog refreshes apply only to the player's own role;
                // other players' changes update only their models.
                if (playerroleselect.IsRole())
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Dress_Chaged"));
                }
                if (playerroleselect.IsRole() && DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.Refresh();
                }
                if (playerroleselect.IsRole() && DlgBase<DlgFashion, DlgFashionBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgFashion, DlgFashionBehaviour>.singleton.Refresh();
                }
                if (playerroleselect.IsRole() && DlgBase<DlgDress, DlgDressBehaviour>.singleton.IsVisible())
                {
                    // After the list refresh, the dress dialog also updates its current-dress
                    // display because the worn dress changed.
                    DlgBase<DlgDress, DlgDressBehaviour>.singleton.Refresh();
                    DlgBase<DlgDress, DlgDressBehaviour>.singleton.RefreshCurrentDress();
                }
            }
        }

        /// <summary>
        /// Applies an incremental change to the time-limited dress list. Type 0 adds the message's
        /// dresses, and type 1 removes held dresses whose ids match. Any other type leaves the list
        /// alone but still runs the expiry check, the dialog notification and the refresh below.
        /// </summary>
        public void OnMsgServerPlayerDressChange(PtcG2CRes_DressChange msg)
        {
            if (msg == null)
            {
                return;
            }
            // Size before the change. It is compared afterwards to decide on the expiry message
            // and to compute the signed count passed to the dress dialog.
            int oldsize = PlayerRole.Instance.m_PlayerRoleDress.Count;
            switch (msg.m_btType)
            {
                case 0:
                    {
                        for (int i = 0; i < msg.m_oVecDressData.Count; i++)
                        {
                            StrTimeLimitDressInfo timelimitdress = new StrTimeLimitDressInfo();
                            DateTime userTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(msg.m_oVecDressData[i].m_dwUseTime);
                            DateTime serverTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(msg.m_oVecDressData[i].m_dwServerTime);
                            // Same deadline rule as the full-list handler: the server's remaining
                            // lifetime is added to the local clock.
                            timelimitdress.DeadLineTime = DateTime.Now + (userTime - serverTime);
                            timelimitdress.DressID = msg.m_oVecDressData[i].m_wDressID;
                            DataDress dressdata = DataDressManager.Instance.GetDataByDressID(timelimitdress.DressID);
                            timelimitdress.DressModelID = (uint)(dressdata != null ? dressdata.ModelID : 0);
                            // Inserting at index i puts the new dresses at the front, in message
                            // order, ahead of dresses already held. Example: held [A,B] plus new
                            // [C,D] gives [C,D,A,B].
                            PlayerRole.Instance.m_PlayerRoleDress.Insert(i, timelimitdress);
                        }
                        // Reports how many dresses arrived; an empty add list shows nothing.
                        if (msg.m_oVecDressData.Count > 0)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Dress_GetNew"), msg.m_oVecDressData.Count.ToString()));
                        }
                        break;
                    }
                case 1:
                    {
                        // Walks the held list and checks each entry against every id in the
                        // message. After RemoveAt, i is decremented so that the element which
                        // shifted into slot i is checked next. Every held entry with a matching id
                        // is removed, including duplicates.
                        for (int i = 0; i < PlayerRole.Instance.m_PlayerRoleDress.Count; i++)
                        {
                            foreach (var time_dress in msg.m_oVecDressData)
                            {
                                if (time_dress.m_wDressID == PlayerRole.Instance.m_PlayerRoleDress[i].DressID)
                                {
                                    PlayerRole.Instance.m_PlayerRoleDress.RemoveAt(i);
                                    i--;
                                    break;
                                }
                            }
                        }
                        break;
                    }
            }
            // Any net shrink shows the time-exceeded message, whichever type removed the entries.
            if (oldsize > PlayerRole.Instance.m_PlayerRoleDress.Count)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Dress_TimeExceed"));
            }
            // Signed difference: positive after adds, negative after removals, 0 if nothing
            // changed. Example: 5 held and 2 removed gives -2.
            int changed_num = PlayerRole.Instance.m_PlayerRoleDress.Count - oldsize;
            // Called even when the list did not change and whether or not the dialog is visible.
            DlgBase<DlgDress, DlgDressBehaviour>.singleton.OnDateLimitDressChanged(changed_num);
            if (DlgBase<DlgDress, DlgDressBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgDress, DlgDressBehaviour>.singleton.Refresh();
                DlgBase<DlgDress, DlgDressBehaviour>.singleton.RefreshDressAttribute();
            }
        }

        /// <summary>
        /// Handles the server's answer to entering the world. The first four result codes show a
        /// message and return at once. The two forbidden codes show a message but continue to the
        /// shared tail. Success builds the role, either in local mode or from the message. Any
        /// other code shows a generic error. The tail (novice help resume, RoleId store,
        /// ServerFirstEnter) runs for every path that does not return early.
        /// </summary>
        public void OnMsgServerEnterWorld(PtcG2CRes_EnterWorld msg)
        {
            if (msg.m_btResult == (byte)FormSrvAndClientCommon.AddRoleGateRet.AddRoleGateRet_AlreadyOnline)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Login_CheckRet_AlreadyOnline"));
                return;
            }
            else if (msg.m_btResult == (byte)client.protocol.ENotifyEnterWorldResult.eEnterWorldResult_Failed)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("EnterWorld_Server_Failed"));
                return;
            }
            else if (msg.m_btResult == (byte)FormSrvAndClientCommon.AddRoleGateRet.AddRoleGateRet_AccountOffline)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Login_EnterTwoMany"));
                return;
            }
            else if (msg.m_btResult == (byte)FormSrvAndClientCommon.AddRoleGateRet.AddRoleGateRet_TooFrequent)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Login_EnterTooOffen"));
                return;
            }
            else if (msg.m_btResult == (byte)FormSrvAndClientCommon.AddRoleGateRet.AddRoleGateRet_ChrForbidden)
            {
                // There is no return in this branch or the next, so the novice-help check, the
                // RoleId update and the ServerFirstEnter assignment at the end still run after the
                // message.
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Login_RoleForbidden"));
            }
            else if (msg.m_btResult == (byte)FormSrvAndClientCommon.AddRoleGateRet.AddRoleGateRet_AccountForbidden)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Login_AccountForbidden"));
            }
            else if (msg.m_btResult == (byte)ENotifyEnterWorldResult.ENotifyEnterWorldResult_SUCCESS)
            {
                // A max HP of 0 is treated as an unusable payload. The role is not built, Login's
                // WaitAWhile coroutine is started on GamePortal, and the handler returns before
                // the tail.
                if (msg.m_dwMaxHP == 0)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo("Invalid Max HP");
                    GamePortal.Instance.StartCoroutine(Login.Instance.WaitAWhile());
                    return;
                }
                // The storyline dialog is preloaded hidden on both the local and the server path.
                DlgBase<DlgStoryline, DlgStorylineBehaviour>.singleton.PreLoadHide();
                // Local mode takes only the name from the message. It builds the bag from fixed
                // local data and enters Login's demon mode instead of reading the server's role
                // fields.
                if (Local.singleton.IsLocal)
                {
                    // Decoded as UTF-8 without the NUL trimming that the server path applies
                    // below.
                    PlayerRole.Instance.Name = Encoding.UTF8.GetString(msg.m_strName.array());

                    // A bag message is assembled locally with the pocket and equip bags enabled
                    // and three fixed items. It is passed through the same RoleBag handler used
                    // for server bag data, so the bag code gets the normal message shape.
                    PtcG2CRes_PlayerBag msgBagInfo = new PtcG2CRes_PlayerBag();
                    msgBagInfo.m_oPlayerBag.m_oVecCurEnabled.Add((ushort)ECurBagType.ECurBagType_Pocket);
                    msgBagInfo.m_oPlayerBag.m_oVecCurEnabled.Add((ushort)ECurBagType.ECurBagType_Equip);
                    //player
                    {
                        // Each block fills one item's bag type, slot index, count and item id
                        // before adding it to the pack list.
                        CItemData itemData = new CItemData();
                        itemData.m_oItemBase.m_btBagType = (byte)ECurSelBag.ECurSelBag_Pocket;
                        itemData.m_oItemBase.m_btBagIndex = 0;
                        itemData.m_oItemBase.m_wItemCount = 1;
                        itemData.m_oItemBase.m_dwItemID = 23015;
                        msgBagInfo.m_oPlayerBag.m_oVecPackItems.Add(itemData);
                    }
                    {
                        CItemData itemData = new CItemData();
                        itemData.m_oItemBase.m_btBagType = (byte)ECurSelBag.ECurSelBag_Pocket;
                        itemData.m_oItemBase.m_btBagIndex = 2;
                        itemData.m_oItemBase.m_wItemCount = 2;
                        itemData.m_oItemBase.m_dwItemID = 23018; 
                        msgBagInfo.m_oPlayerBag.m_oVecPackItems.Add(itemData);
                    }
                    {
                        CItemData itemData = new CItemData();
                        itemData.m_oItemBase.m_btBagType = (byte)ECurSelBag.ECurSelBag_Equip;
                        itemData.m_oItemBase.m_wItemCount = 3;
                        itemData.m_oItemBase.m_btBagIndex = (byte)EEquipPos.EEquipPos_WEAPON;
                        itemData.m_oItemBase.m_dwItemID = 10;
                        msgBagInfo.m_oPlayerBag.m_oVecPackItems.Add(itemData);
                    }

                    RoleBag.Instance.OnMsgServerAllBagItem(msgBagInfo);
                    // EnterDemon is called only after RoleBag has received the assembled bag.
                    Game.Logic.Login.Instance.EnterDemon();
                }
                else
                {
                    // The server path first clears leftovers from any earlier session. It clears
                    // system texts, pause time, all characters, the loading indicator, the
                    // reconnect state and the logic state, then shows the map-loading dialog.
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ClearSystemInfo();
                    Client.Instance.m_GamePausedTime = 0f;
                    CharacterManager.Instance.RemoveAll();
                    ResourceManager.Instance.HideLoadingIndicator();
                    Client.Instance.Network.ResetReconnectState();
                    LogicManager.Instance.Reset();
                    DlgBase<DlgSweep, DlgSweepBehaviour>.singleton.NotifyEnterWorld();
                    DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.SetVisible(true);

                    // Session values are kept on Login. ShowFirstChargeAward is the inverse of the
                    // message's first-charge flag.
                    Login.Instance.m_RoleId = msg.m_dwRoleID;
                    Login.Instance.m_NetWorkSessionKey = msg.m_qwSessionKey;
                    Login.Instance.ShowFirstChargeAward = !msg.m_bFisrtCharge;

                    // CreateMe runs after RemoveAll above, so the reset does not remove the newly
                    // created local character.
                    CharacterManager.Instance.CreateMe(msg.m_dwRoleID);

                    PlayerRole roleChar = PlayerRole.Instance;
                    roleChar.Id = msg.m_dwRoleID;
                    // The server's time zone and sync time are stored on LogicManager for later
                    // time conversions.
                    LogicManager.Instance.m_SyncTimeZone = msg.m_cTimeZone;
                    LogicManager.Instance.SyncSystemTime = msg.m_qwSyncTime;

                    if (roleChar != null)
                    {
                        // Skill state and the role's managers are reset before any stat from the
                        // message is applied.
                        RoleSkill.Instance.Reset();
                        
                        PlayerRole.Instance.ResetManager();
                        // ResistTime is copied from Local, and the hurt resistance rate restarts
                        // at 1.0 on every entry.
                        PlayerRole.Instance.ResistTime = Local.singleton.ResistTime;

                        PlayerRole.Instance.ResistHurtRate = 1.0f;

                        // The role faces right only when the direction byte equals EMoveDir_RIGHT.
                        // The message's Y position also sets the camera's scene Z, matching the
                        // move handlers, which treat message Y as scene Z.
                        PlayerRole.Instance.m_bfaceRight = msg.m_btDir == (byte)EMoveDir.EMoveDir_RIGHT;
                        SceneManager.Instance.SceneZForCamera = msg.m_fPosY;
                        roleChar.ResetForChangeMap();
                        roleChar.Name = Encoding.UTF8.GetString(msg.m_strName.array());
                        // The name is cut at the first NUL character. Example: the bytes of
                        // "Ann\0\0" give "Ann". A NUL at index 0 is left in place because the
                        // check is index > 0.
                        int index = roleChar.Name.IndexOf('\0');
                        if (index > 0)
                        {
                            roleChar.Name = roleChar.Name.Substring(0, index);
                        }
                        roleChar.Profession = msg.m_btProfession;
                        roleChar.MoveSpeed = msg.m_fMoveSpeed;
                        roleChar.ResetHpMaxValue(msg.m_dwMaxHP);
                        roleChar.ResetHpValue(msg.m_dwHP);
                        // Level arrives as 32 bits and is narrowed to ushort, so values above
                        // 65535 wrap.
                        roleChar.Level = (ushort)msg.m_dwLevel;
                        roleChar.Exp = msg.m_qwExp;
                        // Money, gold, locked gold and PK points are stored on RoleBag, not on the
                        // role.
                        RoleBag.Instance.Money = msg.m_qwMoney;
                        RoleBag.Instance.Gold = msg.m_dwGold;
                        RoleBag.Instance.LockedGold = msg.m_dwLockGold;
                        RoleBag.Instance.PKValue = msg.m_dwPkPoint;
                        // VerifyPos places the role at the message's X and Y before properties are
                        // recomputed.
                        roleChar.VerifyPos(msg.m_fPosX, msg.m_fPosY);
                        roleChar.RefreshProperty();

                        // The dress row is looked up first, so a dress id with no table row is
                        // handled like no dress: dress display off and the armour avatar with
                        // model 10001.
                        DataDress dressdata = DataDressManager.Instance.GetDataByDressID(msg.m_wcurDressID);
                        roleChar.DressCSVID = msg.m_wcurDressID;

                        CharacterManager.Instance.PlayerRoleDressCsvId = msg.m_wcurDressID;
                        if (msg.m_wcurDressID != 0 && dressdata != null)
                        {
                            roleChar.ChangeDressAvatar(dressdata.ModelID);
                            roleChar.RefreshDress(true);
                        }
                        else
                        {
                            roleChar.RefreshDress(false);
                            roleChar.ChangeArmourAvatar(10001);
                        }

                        // Combat stats are stored twice: as attribute slots via SetAttr and, after
                        // ResetPlayerKeyValue, as the Hurt* fields. The Hurt* fields use int casts
                        // of uint values, so anything above int.MaxValue becomes negative there.
                        roleChar.SetAttr((int)AttriType.MaxHp, msg.m_dwMaxHP);
                        roleChar.SetAttr((int)AttriType.Attack, msg.m_dwAttack);
                        roleChar.SetAttr((int)AttriType.Destroy, msg.m_dwBreak);
                        roleChar.SetAttr((int)AttriType.Defense, msg.m_dwDefense);
                        roleChar.SetAttr((int)AttriType.Hit, msg.m_dwHit);
                        roleChar.SetAttr((int)AttriType.Dodge, msg.m_dwDodge);
                        roleChar.SetAttr((int)AttriType.Critical, msg.m_dwCrit);
                        roleChar.SetAttr((int)AttriType.CritSub, msg.m_dwCritsub);
                        roleChar.SetAttr((int)AttriType.FightPower, msg.m_dwFightPower);

                        roleChar.ResetPlayerKeyValue();
                        roleChar.HurtAttack = (int)msg.m_dwAttack;
                        roleChar.HurtDefense = (int)msg.m_dwDefense;
                        roleChar.HurtDestroy = (int)msg.m_dwBreak;
                        roleChar.HurtDodge = (int)msg.m_dwDodge;
                        roleChar.HurtHit = (int)msg.m_dwHit;
                        roleChar.HurtMaxHP = (int)msg.m_dwMaxHP;
                        roleChar.HurtCriticalOdds = (int)msg.m_dwCrit;
                        roleChar.HurtCriticalOddsSub = (int)msg.m_dwCritsub;
                        // Devil properties are recomputed from the profession after the base stats
                        // are in place.
                        Devil.Instance.RefreshDevilProperty(roleChar.Profession);
                    }
                    // The devil counts as unlocked only for the value 1; any other byte leaves it
                    // locked.
                    PlayerRole.Instance.DevilUnLock = msg.m_btUnlockDevil == 1;
                    // Sends a request for the highest chapter id as part of entry.
                    PtcC2GReq_MaxChapterID msgMaxChapID = new PtcC2GReq_MaxChapterID();
                    Client.Instance.Network.Send(msgMaxChapID);

                    // The own role shows head info but no HP bar.
                    PlayerRole.Instance.ShowHp = false;
                    PlayerRole.Instance.ShowHeadInfo = true;

                    // The same server id goes to both arena singletons and to m_iServerID.
                    OnlineArena.Instance.m_PlayerRoleServerID = msg.m_dwServerID;
                    GuildBattleArena.Instance.m_PlayerRoleServerID = msg.m_dwServerID;

                    m_iServerID = msg.m_dwServerID;
                    // Dress, award and dungeon-related dialogs are reset on each server-side
                    // entry.
                    DlgBase<DlgDress, DlgDressBehaviour>.singleton.Reset();
                    DlgBase<DlgAwardCard, DlgAwardCardBehaviour>.singleton.Reset();
                    DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.Reset();
                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.Reset();
                    DlgBase<DlgEctypeWin, DlgEctypeWinBehaviour>.singleton.Reset();
                    DlgBase<DlgEctypeDie, DlgEctypeDieBehaviour>.singleton.Reset();
                    DlgBase<DlgEctypeTp, DlgEctypeTpBehaviour>.singleton.Reset();
                    DlgBase<DlgEctypeResurgence, DlgEctypeResurgenceBehaviour>.singleton.Reset();
                    DlgBase<DlgSweepProcess, DlgSweepProcessBehaviour>.singleton.Reset();

                    // A batch of requests for data the entry message does not carry. Each call
                    // sends one request, for example the award lists for first pay and the funds
                    // package.
                    DlgBase<DlgAward, DlgAwardBehaviour>.singleton.SendReqForSale();
                    Synchronization.Instance.SendMsgReqServerTime();
                    ShopCommodityManager.Instance.SendRequestShopCommodityList();
                    Achievement.Instance.SendMsgReqAchieveList();
                    RoleGuild.Instance.SendReqForPlayerGuildInfo();
                    RoleTask.Instance.SendMsgReqDailyTask();
                    RoleSignIn.Instance.SendReqForLoginData();
                    RoleTitle.Instance.SendReqForTitleList();
                    EndlessTower.Instance.SendReqForTowerInfo();
                    RoleLottery.Instance.SendReqForLotteryInfo();
                    GuildBattleManager.Instance.SendReqForGuildBattleInfo();
                    Award.Instance.SendMsgReqAwardList((byte)EAward.EAward_FirstPay);
                    Award.Instance.SendMsgReqAwardList((byte)EAward.EAward_FundsPackage);

                    Award.Instance.SendMsgReqGrowPlanInfo();
                    DlgBase<DlgTurnTable, DlgTurnTableBehaviour>.singleton.SendMsgReqRouletteList(false);
                    RoleInviteCode.singleton.SendReqForMyInviteCode();

                    // There are three ways into the game. If the role is still inside a
                    // single-player dungeon, only the flag is set. If the tutorial is finished
                    // (m_btNoviceHelp is 0), the main UI is entered and the map changes to the
                    // message's map. Otherwise the storyline dialog opens.
                    if (msg.m_btInSingleEctype != 0)
                    {
                        // 在单人副本里面
                        Ectype.Instance.m_bSingleEctype = true;
                    }
                    else if (msg.m_btNoviceHelp == 0)
                    {
                        // 完成新手教程
                        Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
                        // The UI group is set before the map change, and the UI state after it.
                        SceneManager.Instance.ChangeMap((ushort)msg.m_dwMapID);
                        Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Main);
                    }
                    else
                    {
                        DlgBase<DlgStoryline, DlgStorylineBehaviour>.singleton.SetVisible(true);
                    }

                    // Today's hit-gold count comes from the message; OnMsgServerNewDay later
                    // resets it to 0.
                    Game.Logic.Activity.Instance.HitGoldNum = msg.m_btTodayHitGoldNum;

                    // Start of the five-second fly-text hold used in OnRoleAttrChange. It is set
                    // only on the server path, not in local mode.
                    m_fEnterWorldTime = Time.realtimeSinceStartup;
                }

                // SDK entry reports follow. Each platform gets its own pipe-separated string built
                // from role id, name, level, zone id and server name. These run on every success,
                // local or not. The zone id falls back to a default when ServerConfig has no row
                // for the remembered server name.
                if (Interface.Instance.GetSDKPlatform() == (int)Interface.EPlatfoms.eplatfoms_xiaomi)
                {
                    // Example: id 42, name Ann, level 7, zone 3 and server S1 give
                    // "42|Ann|7|3|S1". Without a zone row the string is "42|Ann|7|0|S1".
                    string extendStr = PlayerRole.Instance.Id.ToString() + "|" + PlayerRole.Instance.Name + "|" + PlayerRole.Instance.Level + "|";

                    ServerInfoData svrdata = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);
                    if (svrdata != null)
                        extendStr += svrdata.m_ZoneID + "|";
                    else
                        extendStr += "0|";
                    extendStr += UserHistory.Instance.ServerName;
                    Interface.Instance.OnEnterWorld(extendStr);
                }
                if (Interface.Instance.GetSDKPlatform() == (int)Interface.EPlatfoms.eplatfoms_iqiyi)
                {
                    // Here the zone is a prefix: "3|Ann|7", or "001|Ann|7" when there is no row.
                    string extendStr = PlayerRole.Instance.Name + "|" + PlayerRole.Instance.Level;
                    ServerInfoData svrdata = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);
                    if (svrdata != null)
                        extendStr = svrdata.m_ZoneID + "|" + extendStr;
                    else
                        extendStr = "001|" + extendStr;

                    Interface.Instance.OnEnterWorld(extendStr);
                }
                if (Interface.Instance.GetSDKPlatform() == (int)Interface.EPlatfoms.eplatfoms_gionee)
                {
                    // Gives "42|3" when a zone row exists; otherwise the id alone, "42".
                    string extendStr = PlayerRole.Instance.Id.ToString();

                    ServerInfoData svrdata = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);
                    if (svrdata != null)
                        extendStr += "|" + svrdata.m_ZoneID;

                    Interface.Instance.OnEnterWorld(extendStr);
                }
                if (Interface.Instance.GetSDKPlatform() == (int)Interface.EPlatfoms.eplatfoms_OPPO)
                {
                    // Starts as "0"; with a zone row, the zone and a pipe are appended, giving
                    // "03|" for zone 3. Without a row it stays "0".
                    string extendStr = "0";

                    ServerInfoData svrdata = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);
                    if (svrdata != null)
                        extendStr += svrdata.m_ZoneID + "|";

                    Interface.Instance.OnEnterWorld(extendStr);
                }
                if (Interface.Instance.GetSDKPlatform() == (int)Interface.EPlatfoms.eplatfoms_SoGou)
                {
                    // Level comes before name here: "42|7|Ann|3|S1". The string is prefixed with
                    // "c" after a successful character creation and with "e" otherwise.
                    string extendStr = PlayerRole.Instance.Id.ToString() + "|" + PlayerRole.Instance.Level + "|" + PlayerRole.Instance.Name + "|";

                    ServerInfoData svrdata = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);
                    if (svrdata != null)
                        extendStr += svrdata.m_ZoneID + "|";
                    else
                        extendStr += "0|";
                    extendStr += UserHistory.Instance.ServerName;

                    if (!Game.Logic.Login.Instance.bLastCreateCharSuccess)
                    {
                        Game.Platform.Interface.Instance.OnEnterWorld("e" + extendStr);
                    }
                    else
                        Game.Platform.Interface.Instance.OnEnterWorld("c" + extendStr);
                }
                if (Interface.Instance.GetSDKPlatform() == (int)Interface.EPlatfoms.eplatfoms_Meizu)
                {
                    // Gives "42|3", or "42|0" without a row. After a character creation the report
                    // is sent with "c" and then again with "e"; otherwise only the "e" report is
                    // sent.
                    string extendStr = PlayerRole.Instance.Id.ToString() + "|";

                    ServerInfoData svrdata = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);
                    if (svrdata != null)
                        extendStr += svrdata.m_ZoneID;
                    else
                        extendStr += "0";

                    if (Game.Logic.Login.Instance.bLastCreateCharSuccess)
                    {
                        Game.Platform.Interface.Instance.OnEnterWorld("c" + extendStr);
                    }
                    Game.Platform.Interface.Instance.OnEnterWorld("e" + extendStr);
                }
                if (Interface.Instance.GetSDKPlatform() == (int)Interface.EPlatfoms.eplatfoms_nd91)
                {
                    // Gives "42|3", or "42|0" without a row, sent without a prefix.
                    string extendStr = PlayerRole.Instance.Id.ToString() + "|";
                    ServerInfoData svrdata = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);
                    if (svrdata != null)
                        extendStr += svrdata.m_ZoneID.ToString();
                    else
                        extendStr += "0";

                    Game.Platform.Interface.Instance.OnEnterWorld(extendStr);

                }
                // The creation flag is cleared after the reports, so a later entry without a new
                // character reports as a plain entry.
                Game.Logic.Login.Instance.bLastCreateCharSuccess = false;

                // The option flags and the gold-to-red ratio are read from the message on every
                // success, local or not.
                m_bPrayOpened = (msg.m_dwPrayGoldOption != 0) ? true : false;
                m_bVIPRabateOpened = (msg.m_dwVipFBOption != 0) ? true : false;
                m_fGoldToRedRatio = msg.m_fGoldToRed;
            }
            else
            {
                // Unknown result: the generic error text followed by the raw numeric code, for
                // example "...:17".
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Login_DefaultError") + ":" + msg.m_btResult);
            }
            // Resumes the last stored tutorial step when auto help is on, the role being entered
            // is the one remembered in UserHistory, and a help id above 0 is stored. This
            // comparison must run before RoleId is overwritten below, or it would always match.
            if (GameConfig.Instance.AutoNoviceHelp
                && UserHistory.Instance.RoleId == PlayerRole.Instance.Id
                && UserHistory.Instance.LastNoviceHelpId > 0)
            {
                NoviceHelpManager.singleton.ShowHelp(UserHistory.Instance.LastNoviceHelpId,
                    UserHistory.Instance.LastNoviceSubHelpId);
            }

            // Stores the current role id for the next entry's tutorial check.
            UserHistory.Instance.RoleId = PlayerRole.Instance.Id;

            // Runs for every path that reaches the end, including the forbidden and unknown-result
            // ones.
            Game.Logic.Payment.Instance.ServerFirstEnter = msg.m_bIsFirstEnter;
        }

        /// <summary>
        /// Moves each listed monster straight to its server position. Ids that are not found or do
        /// not belong to a monster are skipped.
        /// </summary>
        public void OnMsgServerMonsterMove(PtcG2CRes_MonsterPos msg)
        {
            foreach (global::client.protocol.FighterPosInfo posInfo in msg.m_oVecMonsterPos)
            {
                Character monster = CharacterManager.Instance.FindCharacter(posInfo.m_dwID);
                if (monster != null && monster.IsMonster())
                {
                    Monster monsterchar = monster as Monster;
                    monsterchar.SwitchToDirectMove(posInfo.m_fposX, posInfo.m_fposY);
                }
            }
        }

        /// <summary>
        /// Corrects another player's position; messages about the own role are ignored. Distance is
        /// measured on the X/Z plane, with the message's Y used as scene Z.
        /// </summary>
        public void OnMsgServerCharMove(PtcG2CRes_PlayerPos msg)
        {
            Character playerChar = CharacterManager.Instance.FindCharacter(msg.m_dwPlayerID);
            if (playerChar != null && playerChar.IsPlayer() && !playerChar.IsRole())
            {
                float dist = Vector2.Distance(new Vector2(playerChar.Pos.x, playerChar.Pos.z), new Vector2(msg.m_fposX, msg.m_fposY));
                // Beyond SyncTeamPlayerDistance the character is turned using the target and
                // current X and then placed there directly; closer than that, it walks. Example:
                // with limit 3 and the character at (0,0), message (5,0) gives distance 5 and a
                // snap, while message (2,0) gives a walk.
                if (dist > GameConfig.Instance.SyncTeamPlayerDistance)
                {
                    playerChar.SetFaceDirection(msg.m_fposX, playerChar.Pos.x);
                    playerChar.VerifyPos(msg.m_fposX, msg.m_fposY);
                }
                else
                {
                    // MoveTo receives a height of 0; the message carries no height.
                    playerChar.MoveTo(new Vector3(msg.m_fposX, 0, msg.m_fposY));
                }
            }
        }

        /// <summary>
        /// Switches the UI group to Main only when the map id is a city in the worldmap table.
        /// Unknown or non-city maps change nothing.
        /// </summary>
        public void ResetMainCityLogic(PtcG2CNtf_ChangeMap msg)
        {
            DataWorldmap data = DataWorldmapManager.Instance.GetDataByMapId((int)msg.m_dwID);
            if (data != null)
            {
                if (data.IsCity)
                {
                    Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
                }
            }
        }

        /// <summary>
        /// Moves the client to a new map. New-skill ids are first collected from the current
        /// dungeon room while it is still known. City-only resets follow, then all characters are
        /// removed and the scene changes. Finally the own role is rebuilt at the message position
        /// and the attack random streams are reseeded.
        /// </summary>
        public void OnMsgServerChangeMap(PtcG2CNtf_ChangeMap msg)
        {
            // Debug trace of the target map id.
            m_Log.DebugFormat("[LossNpc]OnMsgServerChangeMap mapid:{0}", msg.m_dwID);
            // Cleared on every map change and refilled only in the case below.
            RoleSkill.Instance.NewSkillGroupId.Clear();
            if (Logic.SingleEctype.Instance.GetCurrentRoom() != null)
            {
                // Star rating of the level selected in the dungeon world dialog. When it is 0,
                // every step of the current room that teaches a skill group adds that group id.
                uint nTurnTo = DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.GetEctypeLevelStar(DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter,
                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty, DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel);
                if (nTurnTo == 0)
                {
                    foreach (LogicStepStr step in Logic.SingleEctype.Instance.GetCurrentRoom().m_SingleRoomLogicStep)
                    {
                        if (step.stepdata.LearnSkillGroupID != 0)
                        {
                            RoleSkill.Instance.NewSkillGroupId.Add(step.stepdata.LearnSkillGroupID);
                        }
                    }
                }
            }
            {
                // Worldmap row for the target map. Unknown ids give null and take the non-city
                // path.
                DataWorldmap data = DataWorldmapManager.Instance.GetDataByMapId((int)msg.m_dwID);
                if (data != null && data.IsCity)
                {
                    // Entering a city clears the festival dungeon flag, the dungeon fight helper,
                    // the destination map id, the pause time, the pet hunting dialog and the
                    // festival UI before characters are removed.
                    Logic.FestivalActivity.Instance.m_bInEctype = false;
                    //回到主城之前重置副本战斗辅助数据
                    EctypeFightAssistant.Instance.Reset();
                    PlayerRole.Instance.m_DstMapId = 0;
                    Client.Instance.m_GamePausedTime = 0f;
                    Logic.RolePetNew.Instance.PreChangeToMainCity();
                    if (DlgBase<DlgPetHunting, DlgPetHuntingBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<DlgPetHunting, DlgPetHuntingBehaviour>.singleton.SetVisible(false);
                    }
                    Logic.FestivalActivity.Instance.ClearAllUI();
                }
                else
                {
                    // Non-city maps prepare the pet talk list instead.
                    Logic.RolePetNew.Instance.AllocPettalkList();
                }
                // Dungeon players and all characters are removed before ChangeMap, so nothing from
                // the old map carries over. ResetCharacters then recreates the own role with
                // position, facing, magic value and devil state from the message.
                Logic.Ectype.Instance.ClearAllPlayer();
                CharacterManager.Instance.RemoveAll();
                SceneManager.Instance.m_currRoomID = msg.m_wTemplateID;
                SceneManager.Instance.ChangeMap((ushort)msg.m_dwID);
                Client.Instance.ResetCharacters(msg.m_fPosX, msg.m_fPosY, msg.m_btDir == (byte)EMoveDir.EMoveDir_RIGHT,
                    msg.m_wMagicValue, msg.m_bIsDevil);
                if (data != null && data.IsCity)
                {
                    // The own pet and corpse demon are re-added only in cities, and only after the
                    // role exists again.
                    CharacterManager.Instance.OnMyPetEnterSight();
                    CharacterManager.Instance.OnMyCorpseDemonEnterSight();
                }

                // Three attack random streams are seeded with offsets 0, 100 and 200 from one
                // server seed, and their call counters restart at 0. Example: seed 5 gives 5, 105
                // and 205. The uint sums wrap near uint.MaxValue in the default unchecked context.
                PlayerRole.Instance.m_AttackRandomSeed = msg.m_dwRandomSeed;
                PlayerRole.Instance.m_AttackRandomNormal.SetRandomSeed32(msg.m_dwRandomSeed);
                PlayerRole.Instance.m_AttackRandomKeepCall.SetRandomSeed32(msg.m_dwRandomSeed + 100);
                PlayerRole.Instance.m_AttackRandomFly.SetRandomSeed32(msg.m_dwRandomSeed + 200);
                PlayerRole.Instance.m_AttackCountNormal = 0;
                PlayerRole.Instance.m_AttackCountKeepCall = 0;
                PlayerRole.Instance.m_AttackCountFly = 0;

                // Delayed monsters and per-map combat, skill and pet state are reset after the new
                // scene and role exist.
                CharacterManager.Instance.ClearDelayMonster();
                EctypeFightAssistant.Instance.ResetForChangeMap();
                RoleSkillLogic.Instance.ResetForChangeMap();
                Logic.RolePetNew.Instance.ResetForChangeMap();
                if (data != null && data.IsCity)
                {
                    // In cities the dungeon-leave logic runs with a newly created, empty leave
                    // message.
                    Logic.Ectype.Instance.OnReturnMainCityAfterChangeMap(new PtcG2CRes_LeaveEctype());
                }
            }
        }

        public void OnMsgServerAttrChangedMe(PtcG2CNtf_EAttrChange msg)
        {
            // Passes the notification's attribute list to OnRoleAttrChange.
            OnRoleAttrChange(msg.m_oVecVecAttr);
        }

        /// <summary>
        /// Applies each attribute entry in order, mirroring it into the role, the bag or a feature
        /// singleton. Types without a case are ignored. After the loop, a fixed set of bag, money,
        /// action-point and status dialogs is refreshed once, whatever changed. Values arrive as
        /// 64-bit and are narrowed to each field's type.
        /// </summary>
        void OnRoleAttrChange(List<global::client.protocol.PlayerAttrInfo> attrs)
        {
            PlayerRole roleChar = PlayerRole.Instance;
            if (roleChar != null)
            {
                foreach (global::client.protocol.PlayerAttrInfo attrInfo in attrs)
                {
                    uint byAttrType = attrInfo.m_dwAttrType;
                    switch (byAttrType)
                    {
                        case (uint)ERoleAttribute.ERA_DAY_SIGN_STATE:
                            Game.Logic.RoleSignIn.Instance.MyLoginInfo.m_btIsOpenDaysSignin = (byte)attrInfo.m_llAttrValue;
                            Game.Logic.RoleSignIn.Instance.CheckShow();
                            break;
                        case (uint)ERoleAttribute.ERA_MONTH_SIGN_STATE:
                            Game.Logic.RoleSignIn.Instance.MyLoginInfo.m_btIsOpenMonthSignin = (byte)attrInfo.m_llAttrValue;
                            Game.Logic.RoleSignIn.Instance.CheckShow();
                            break;
                        case (uint)ERoleAttribute.ERA_EXP:
                            // The gain is new minus old as signed 64-bit, and only positive gains
                            // show fly text, so a drop in exp updates silently. Example: 120 to
                            // 150 shows "30".
                            long addExp = attrInfo.m_llAttrValue - (long)roleChar.Exp;
                            roleChar.Exp = (ulong)attrInfo.m_llAttrValue;
                            if (addExp > 0)
                            {
                                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText(addExp.ToString(), roleChar, DlgFlyText.enumFlyTextType.eFlyTextType_Exp);
                            }
                            break;
                        case (uint)ERoleAttribute.ERA_MONEY:
                            {
                                // Same gain rule as exp. Money changes also re-check notify items
                                // and update the skill-learning dialog's selected skill.
                                long money = attrInfo.m_llAttrValue - (long)RoleBag.Instance.Money;
                                RoleBag.Instance.Money = (ulong)attrInfo.m_llAttrValue;
                                if (money > 0)
                                {
                                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText(money.ToString(), roleChar, DlgFlyText.enumFlyTextType.eFlyTextType_Money);
                                }
                                NotifyCenter.Instance.CheckNotifyItems();
                                DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>.singleton.UpdateSelectedSkill();
                                break;
                            }
                        case (uint)ERoleAttribute.ERA_LEVEL:
                            // Pet logic gets the old level before Level is overwritten, so this
                            // call must stay ahead of the assignment. The level-up effect plays
                            // only when the new level is higher, while the level text shows on any
                            // level message.
                            RolePetNew.Instance.NotifyRoleLevelChanged(roleChar.Level, (int)attrInfo.m_llAttrValue);
                            
                            if ((ushort)attrInfo.m_llAttrValue > roleChar.Level)
                            {
                                EffectManager.Instance.PlayEffect(19029, roleChar.Id, roleChar.Id);
                            }
                            roleChar.Level = (ushort)attrInfo.m_llAttrValue;
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Roleinfo_Levelup"), roleChar.Level.ToString()));
                            DlgBase<DlgSignInWeek, DlgSignInWeekBehaviour>.singleton.RefreshSignInInfo();
                            DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.RefreshNewWeekSignAndGuildBattleAndOnlineAwardAndFirstAward();
                            DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.RefreshTaskHintEffect();
                            Award.Instance.SetNeedCheckAward();
                            DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.RefreshRoleLevelInfo();
                            NotifyCenter.Instance.CheckNotifyItems();
                            break;

                        case (uint)ERoleAttribute.ERA_LOCK_GOLD:
                            {
                                //老紫金合适变为锁定金币 UCoin字段应该服务器该发LockGold.
                                long nAddUcoin = attrInfo.m_llAttrValue - RoleBag.Instance.LockedGold;
                                // The delta is taken before LockedGold changes. While the award
                                // animation plays, the delta is cached in PhoneAward whatever its
                                // sign. Otherwise, only positive gains fly, and only if the prayer
                                // dialog is closed.
                                RoleBag.Instance.LockedGold = (uint)attrInfo.m_llAttrValue;
                                if (DlgBase<DlgAward, DlgAwardBehaviour>.singleton.IsPlayingAwardAnim())
                                {
                                    PhoneAward.Instance.CacheAddGold(nAddUcoin);
                                }
                                // 祈福界面领取元宝时先不飘字，等领取成功后再飘
                                else if (nAddUcoin > 0 && !DlgBase<DlgPrayformoney, DlgPrayformoneyBehaviour>.singleton.IsVisible())
                                {
                                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText(nAddUcoin.ToString(), roleChar, DlgFlyText.enumFlyTextType.eFlyTextType_Gold);
                                }
                                NotifyCenter.Instance.CheckNotifyItems();
                                DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>.singleton.UpdateSelectedSkill();
                                break;
                            }
                        case (uint)ERoleAttribute.ERA_HP:
                            {
                                // HP gains show as cure text; HP losses are applied silently.
                                long addHp = attrInfo.m_llAttrValue - roleChar.Hp;
                                roleChar.Hp = (uint)attrInfo.m_llAttrValue;
                                if (addHp > 0)
                                {
                                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText(addHp.ToString(), roleChar, DlgFlyText.enumFlyTextType.eFlyTextType_Cure);
                                }
                                break; //回复飘血
                            }
                        case (uint)ERoleAttribute.ERA_GOLD:
                            // Gold has no fly text here. It updates the DlgMidas gold info and
                            // re-checks notify items and the selected skill.
                            RoleBag.Instance.Gold = (uint)attrInfo.m_llAttrValue;
                            NotifyCenter.Instance.CheckNotifyItems();
                            DlgBase<DlgMidas, DlgMidasBehaviour>.singleton.UpdateGoldInfo();
                            DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>.singleton.UpdateSelectedSkill();
                            break;
                        case (uint)ERoleAttribute.ERA_MAGIC:
                            roleChar.MagicValue = (uint)attrInfo.m_llAttrValue;
                            break;
                        case (uint)ERoleAttribute.ERA_VIP:
                            // The VIP level is applied every time. The SDK report below is sent
                            // only for the first VIP message after login, because bFirstVip is
                            // cleared at the end of that block.
                            roleChar.VipLv = (int)attrInfo.m_llAttrValue;
                            m_Log.DebugFormat("rec vip lv {0} {1}", Login.Instance.bFirstVip, roleChar.VipLv);
                            if (Login.Instance.bFirstVip)
                            {
                                // Four SDK platforms get an entry report that includes VIP data,
                                // in the form id|name|zone|server|level|vip, with zone 0 when
                                // there is no row.
                                if (Interface.Instance.GetSDKPlatform() == (int)Game.Platform.Interface.EPlatfoms.eplatfoms_baidu
                                    || Interface.Instance.GetSDKPlatform() == (int)Game.Platform.Interface.EPlatfoms.eplatfoms_yiyonghui
                                    || Interface.Instance.GetSDKPlatform() == (int)Game.Platform.Interface.EPlatfoms.eplatfoms_muzhiwan
                                    || Interface.Instance.GetSDKPlatform() == (int)Game.Platform.Interface.EPlatfoms.eplatfoms_lanjingling
                                    )
                                {
                                    string extendStr = PlayerRole.Instance.Id + "|" + PlayerRole.Instance.Name + "|";

                                    ServerInfoData svrdata = ServerConfig.Instance.GetServerData(UserHistory.Instance.ServerName);
                                    if (svrdata != null)
                                        extendStr += svrdata.m_ZoneID + "|";
                                    else
                                        extendStr += "0|";
                                    extendStr += UserHistory.Instance.ServerName + "|" + PlayerRole.Instance.Level + "|" + PlayerRole.Instance.VipLv;

                                    m_Log.Debug("Call Enter World");
                                    Interface.Instance.OnEnterWorld(extendStr);
                                }
                                Login.Instance.bFirstVip = false;
                            }
                            break;

                        case (uint)ERoleAttribute.ERA_VIP_EXP:
                            // Fly text appears only for an increase and only more than five
                            // seconds after world entry, so values arriving right after entry do
                            // not show as gains.
                            if ((int)attrInfo.m_llAttrValue > roleChar.VipExp && Time.realtimeSinceStartup - m_fEnterWorldTime > 5.0f)
                            {
                                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText((int)(attrInfo.m_llAttrValue - roleChar.VipExp) + "", roleChar, DlgFlyText.enumFlyTextType.eFlyTextType_VipExp);
                            }
                            roleChar.VipExp = (int)attrInfo.m_llAttrValue;
                            break;

                        case (uint)ERoleAttribute.ERA_FREE_SCORE:
                            DlgBase<DlgTurnTable, DlgTurnTableBehaviour>.singleton.FreeRouletteCount = (int)attrInfo.m_llAttrValue;
                            break;

                        case (uint)ERoleAttribute.ERA_VIP_WEEK_EXP:
                            roleChar.VipWeekExp = (int)attrInfo.m_llAttrValue;
                            break;

                        case (uint)ERoleAttribute.ERA_PK_POINT:
                            {
                                // PK points are compared as uint, and only an increase shows the
                                // difference.
                                if ((uint)attrInfo.m_llAttrValue > RoleBag.Instance.PKValue)
                                {
                                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText(((uint)attrInfo.m_llAttrValue - RoleBag.Instance.PKValue).ToString(), roleChar, DlgFlyText.enumFlyTextType.eFlyTextType_PKPoint);
                                }
                                RoleBag.Instance.PKValue = (uint)attrInfo.m_llAttrValue;
                                NotifyCenter.Instance.CheckNotifyItems();
                                break;
                            }

                        case (uint)ERoleAttribute.ERA_SWEEPNUM:
                            // The sweep count is stored on the role, and the dungeon entry dialog
                            // is refreshed only when visible.
                            roleChar.SweepNum = (uint)attrInfo.m_llAttrValue;
                            if (DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.Refresh();
                            }
                            break;

                        case (uint)ERoleAttribute.ERA_ACTION_POINT:
                            {
                                // Fly text needs a gain of at least 5 (more than the old value
                                // plus 4), more than five seconds since entry, and no map loading
                                // in progress. Example: 10 to 15 shows "+5", while 10 to 14 shows
                                // nothing.
                                if ((uint)attrInfo.m_llAttrValue > roleChar.ActionPointNum + 4
                                    && (Time.realtimeSinceStartup - m_fEnterWorldTime > 5.0f)
                                    && !Game.UI.DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
                                {
                                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText(LocalString.Instance.Get("LocalName_Attr_ActionPoint") + "+" + ((uint)attrInfo.m_llAttrValue - roleChar.ActionPointNum), roleChar, DlgFlyText.enumFlyTextType.eFlyTextType_ActionPoint);
                                }
                                roleChar.ActionPointNum = (uint)attrInfo.m_llAttrValue;
                                if (DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.IsVisible())
                                {
                                    DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.Refresh();
                                }
                                break;
                            }
                        case (uint)ERoleAttribute.ERA_RESTORE_ACTION_USED_NUM:
                            // The restore count is stored on the role, and the action-point
                            // purchase dialog is refreshed only when visible.
                            roleChar.RestoreActionUsedNum = (uint)attrInfo.m_llAttrValue;
                            if (DlgBase<DlgApBuy, DlgApBuyBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgApBuy, DlgApBuyBehaviour>.singleton.Refresh();
                            }
                            break;

                        case (uint)ERoleAttribute.ERA_CHARGE_SCORE:
                            DlgBase<DlgTurnTable, DlgTurnTableBehaviour>.singleton.ChargeRouletteCount = (int)attrInfo.m_llAttrValue;
                            break;
                        case (uint)ERoleAttribute.ERA_DEVIL_UNLOCK:
                            // Unlocked only for the value 1. Unlocking sets magic to 1000; locking
                            // leaves magic unchanged.
                            roleChar.DevilUnLock = attrInfo.m_llAttrValue == 1 ? true : false;
                            if (roleChar.DevilUnLock)
                            {
                                roleChar.MagicValue = 1000f;
                            }
                            break;
                        case (uint)ERoleAttribute.ERA_BRAVE:
                            // The rank, dress, ride count and plunder entries only pass the value
                            // on to their owning singletons.
                            PowerRank.Instance.BraveLevel = (int)attrInfo.m_llAttrValue;
                            break;
                        case (uint)ERoleAttribute.ERA_DRESS:
                            PowerRank.Instance.DressID = (int)attrInfo.m_llAttrValue;
                            break;
                        case (uint)ERoleAttribute.ERA_RIDE_COUNT:
                            Game.Logic.RolePetNew.Instance.m_LeftHuntCount = (int)attrInfo.m_llAttrValue;
                            break;
                        case (uint)ERoleAttribute.ERA_PLUNDER_ACTION_POINT:
                            Game.Logic.Plunder.Instance.NotifyPlunderActionPointChanged((uint)attrInfo.m_llAttrValue);
                            break;    
                    }
                }
                // Refreshed once after all entries, even when no entry matched a case.
                DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>.singleton.RefreshBagInfo();
                DlgBase<DlgBag, DlgBagBehaviour>.singleton.RefreshBagInfo();
                DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.RefreshMoneyGoldInfo();
                DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.RefreshAp();
                DlgBase<DlgBag, DlgBagBehaviour>.singleton.RefreshAp();
                DlgBase<DlgBag, DlgBagBehaviour>.singleton.RefreshPK();
                DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.UpdateAuctionInfo();
                DlgBase<DlgAttribute, DlgAttributeBehaviour>.singleton.Refresh();
                DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton.Refresh();
                DlgBase<DlgMe, DlgMeBehaviour>.singleton.Refresh();
                DlgBase<DlgCompound, DlgCompoundBehaviour>.singleton.RefreshMoneyInfo();
                DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.RefreshBagInfo();
                DlgBase<DlgLotteryTen, DlgLotteryTenBehaviour>.singleton.RefreshGoldInfo();
                DlgBase<DlgLottery, DlgLotteryBehaviour>.singleton.RefreshMoneyGoldInfo();
            }	
        }

        /// <summary>
        /// Shows server text as a system message with a colour tag in front. The top byte of the
        /// colour is masked off, and the remaining 24 bits are written as six lowercase hex digits.
        /// Example: 0xFF00FF00 with "Hi" gives "[00ff00]Hi".
        /// </summary>
        public void OnMsgServerShowText(PtcG2CNtf_ShowText msg)
        {
            string info = Encoding.UTF8.GetString(msg.m_strContent.array());
            uint color = msg.m_dwColor;
            color = color & 0x00ffffff;
            string str = string.Format("[{0:x6}]{1}", color, info);
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(str);
        }

        /// <summary>
        /// Day rollover: the sign-in and task modules handle their parts, today's hit-gold count
        /// returns to 0, and the first-pay award list and guild battle info are requested again.
        /// </summary>
        public void OnMsgServerNewDay(PtcG2CNtf_NewDay msg)
        {
            RoleSignIn.Instance.OnMsgServerNewDay(msg);
            RoleTask.Instance.OnMsgServerNewDay(msg);

            Game.Logic.Activity.Instance.HitGoldNum = 0;

            Award.Instance.SendMsgReqAwardList((byte)EAward.EAward_FirstPay);
            GuildBattleManager.Instance.SendReqForGuildBattleInfo();
        }
        #endregion
    }
}
