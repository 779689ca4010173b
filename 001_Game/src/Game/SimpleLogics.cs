/*
 * Holds a single shared instance that collects small client features: combat-power award boxes,
 * phone top-up, card activation, NPC shop purchases, server-driven UI and pathfinding commands,
 * card draws, magic-box crafting, PK and PVP, the daily deal, social sharing and analytics events.
 * RegisterHandlers must run before server packets arrive, because it is the only place the OnMsg
 * handlers are bound to MsgManager. Most features pair a Req method, which fills a client message
 * and sends it through Client.Instance.Network, with an OnMsg handler that deserializes the reply
 * and then updates cached state, refreshes visible dialogs or shows fly text. State shared across
 * calls is the award bitfield, the cached daily deal with its last-check time, and the asset
 * download timer.
 */
using UnityEngine;
using System;
using Game;
using Game.Common;
using Game.UI;
using Game.Msg;
using Game.Data;
using Game.Logic;

namespace Game
{
    /// <summary>
    /// 这里没特别功能，就放些简单的逻辑
    /// </summary>
    class SimpleLogics
    {
        /// <summary>
        /// Created eagerly when the type initializes, so every caller of Instance sees the same
        /// object and the handlers bound in RegisterHandlers stay attached to it.
        /// </summary>
        private static readonly SimpleLogics m_Instance = new SimpleLogics();
        public static SimpleLogics Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// The private constructor forces all access through Instance, so the cached award and
        /// daily-deal state exists only once.
        /// </summary>
        private SimpleLogics() { }

        // Its Game.Msg handlers, by message type.
        public void RegisterHandlers()
        {
            // Each call binds a message type id to its handler. If this method has not run, none
            // of the OnMsg methods below are reached by incoming packets.
            MsgManager.Instance.Register(MsgServerAckFighterPowerAward.Type, OnMsgServerAckFighterPowerAward);
            MsgManager.Instance.Register(MsgServerNotifyFighterPowerAward.Type, OnMsgServerNotifyFighterPowerAward);
            MsgManager.Instance.Register(MsgServerAckTelephoneFare.Type, OnMsgServerAckTelephoneFare);
            MsgManager.Instance.Register(MsgServerAckActivateMediaCard.Type, OnMsgServerAckActivateMediaCard);
            MsgManager.Instance.Register(MsgServerBuyNpcShopItem.Type, OnMsgServerBuyNpcShopItem);
            MsgManager.Instance.Register(MsgServerOpenUI.Type, OnMsgServerOpenUI);
            MsgManager.Instance.Register(MsgServerCloseUI.Type, OnMsgServerCloseUI);
            MsgManager.Instance.Register(MsgServerShowAwardCardMenu.Type, OnMsgServerShowAwardCardMenu);
            MsgManager.Instance.Register(MsgServerAckAwardCard.Type, OnMsgServerAckAwardCard);
            MsgManager.Instance.Register(MsgServerMagicBoxResult.Type, OnMsgServerMagicBoxResult);
            MsgManager.Instance.Register(MsgServerAckComposeSoulJade.Type, OnMsgServerAckComposeSoulJade);
            MsgManager.Instance.Register(MsgServerMoveToPos.Type, OnMsgServerMoveToPos);
            MsgManager.Instance.Register(MsgServerMoveToNpc.Type, OnMsgServerMoveToNpc);
            MsgManager.Instance.Register(MsgServerMoveToMonster.Type, OnMsgServerMoveToMonster);
            MsgManager.Instance.Register(MsgServerSetPkProtect.Type, OnMsgServerSetPkProtect);
            MsgManager.Instance.Register(MsgServerReqPVP.Type, OnMsgServerReqPVP);
            MsgManager.Instance.Register(MsgServerPlayerEffect.Type, OnMsgServerPlayerEffect);
            MsgManager.Instance.Register(MsgServerPlayerAction.Type, OnMsgServerPlayerAction);
            MsgManager.Instance.Register(MsgServerSceneObjectAction.Type, OnMsgServerSceneObjectAction);
            MsgManager.Instance.Register(MsgServerAckDayCommodityData.Type, OnMsgServerAckDayCommodityData);
            MsgManager.Instance.Register(MsgServerAckBuyDayCommodity.Type, OnMsgServerAckBuyDayCommodity);
            MsgManager.Instance.Register(MsgServerResGoogleRes.Type, OnMsgServerResGoogleRes);
        }

        #region 战斗力奖励
        /// <summary>
        /// 当前最高战力
        /// </summary>
        public int HighestPower { get; private set; }

        /// <summary>
        /// 当前战力已开放的宝箱数量
        /// </summary>
        public int MaxAwardId { get; private set; }

        /// <summary>
        /// 宝箱领取信息
        /// </summary>
        public UInt64 AwardInfo { get; private set; }

        /// <summary>
        /// 检查是否有战斗力奖励
        /// </summary>
        public bool AnyPowerAward()
        {
            // Delegates to GetCurAwardId, where 0 means no box is waiting, so both methods always
            // agree.
            return GetCurAwardId() != 0;
        }

        /// <summary>
        /// 获取当前战斗力对应的奖励
        /// </summary>
        public int GetCurAwardId()
        {
            // Scans from the highest unlocked box down to 1 and returns the first one whose bit is
            // still 0. For example, MaxAwardId 3 with AwardInfo binary 1010 (bits 1 and 3 set)
            // skips 3 and returns 2. Bit 0 is never read, so box ids start at 1.
            for (int i = MaxAwardId; i > 0; i--)
            {
                // Shift binds tighter than &, so this reads bit i of AwardInfo. For a ulong, C#
                // uses only the low six bits of the shift count, so ids 1 to 63 each get their own
                // bit.
                if ((AwardInfo >> i & 1) == 0)
                {
                    return i;
                }
            }
            // Reached when MaxAwardId is 0 or negative, or when every box from 1 up to MaxAwardId
            // is already marked claimed.
            return 0;
        }

        public void ReqPowerAward()
        {
            // Nothing is sent when no box is claimable, so the server only ever receives ids from
            // 1 to MaxAwardId.
            if (GetCurAwardId() == 0)
            {
                return;
            }

            MsgClientReqFighterPowerAward msg = new MsgClientReqFighterPowerAward();
            // Requests the highest unclaimed box first. After a claim, the next call picks the
            // next lower unclaimed id, once the server's notify has updated AwardInfo.
            msg.m_usAwardID = (ushort)GetCurAwardId();
            Client.Instance.Network.Send(msg);
        }

        //领取战斗力奖励回包
        public void OnMsgServerAckFighterPowerAward(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerAckFighterPowerAward msg = new MsgServerAckFighterPowerAward();
            msg.Deserialize(packet);

            // The result byte indexes a table of localisation keys. Values at or beyond its length
            // show nothing instead of throwing.
            if (msg.m_ebtResult < EnumName.EGetFighterPowerAwardResultName.Length)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(EnumName.EGetFighterPowerAwardResultName[msg.m_ebtResult]));
            }
        }

        //战力提升了，更新奖励
        public void OnMsgServerNotifyFighterPowerAward(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            MsgServerNotifyFighterPowerAward msg = new MsgServerNotifyFighterPowerAward();
            msg.Deserialize(packet);

            // All three values are overwritten from the server notify and are never changed
            // locally. GetCurAwardId and AnyPowerAward therefore reflect only the latest notify.
            MaxAwardId = msg.m_usPowerAwardID;
            AwardInfo = msg.m_ulAwardBit;
            HighestPower = (int)msg.m_uiHighestPower;

            // Only dialogs that are already open are refreshed. Hidden ones are expected to read
            // HighestPower and the award fields when they next open.
            if (DlgPowerAward.singleton.IsVisible())
            {
                DlgPowerAward.singleton.Refresh();
            }

            //战力提示
            if (DlgMeDynamic.singleton.IsVisible())
            {
                DlgMeDynamic.singleton.RefreshFightPower();
            }

            //新系统可领取通知
            if (AnyPowerAward())
            {
                // Help is shown only while a box is claimable. The id passed depends on whether
                // the UI runs in pad layout.
                NoviceHelpManager.singleton.ShowHelp(UIManager.singleton.IsPad ? 631 : 632);
            }
        }
        #endregion

        #region 话费
        public void ReqTelephoneFare(string telephoneNumber, bool fare)
        {
            MsgClientReqTelephoneFare msg = new MsgClientReqTelephoneFare();
            msg.m_ebtFareType = fare ? (Byte)0 : (Byte)1; //0充话费，1.查话费余额 
            msg.m_strPhoneNumber = telephoneNumber;
            // The device UDID from user config travels with the phone number in the same request.
            msg.m_strUDID = UserConfig.Instance.UDID;
            Client.Instance.Network.Send(msg);
        }

        //从AppStore评论游戏
        public void CommentOnAppStore()
        {
            // Outside the App Store build, the whole method does nothing: no message is sent and
            // no page is opened.
            if (Platform.Interface.Instance.IsAppStoreVersion())
            {
                // The server is told about the review before the store page opens, and it is told
                // whether or not the player actually writes one.
                MsgClientReqCommentGame msg = new MsgClientReqCommentGame();
                Client.Instance.Network.Send(msg);

                int appId = 0;
                // HD builds use the pad app id from GameConfig, and all other builds use the phone
                // app id. The id is inserted into the store review link below.
                if (Platform.Interface.Instance.IsHdVersion())
                {
                    appId = GameConfig.Instance.AppStoreAppIdForPadVersion;
                }
                else
                {
                    appId = GameConfig.Instance.AppStoreAppIdForPhoneVersion;
                }
                string evaluateUrl = string.Format("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id={0}",appId);
                // Hands the itms-apps link to the platform layer, which switches the player to the
                // store app.
                Platform.Interface.Instance.OpenUrl(evaluateUrl);
            }
        }

        public void OnMsgServerAckTelephoneFare(RecvMsgPacket packet)
        {
            if (packet == null) return;

            MsgServerAckTelephoneFare msg = new MsgServerAckTelephoneFare();
            msg.Deserialize(packet);

        }
        #endregion

        #region 卡牌充值
        public void ReqMediaCard(string cardNo)
        {
            if (string.IsNullOrEmpty(cardNo) || cardNo == "") return;

            // Only reached with a non-empty card number, because empty or null input returns
            // before any message is built.
            MsgClientReqActivateMediaCard msg = new MsgClientReqActivateMediaCard();
            msg.m_strCardNo = cardNo;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerAckActivateMediaCard(RecvMsgPacket packet)
        {
            if (packet == null) return;

            MsgServerAckActivateMediaCard msg = new MsgServerAckActivateMediaCard();
            msg.Deserialize(packet);

            // The same bounded lookup as the power award reply: known result codes show a
            // localised line, and unknown ones show nothing.
            if (msg.m_ebtResult < EnumName.EMediaCardResultName.Length)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(EnumName.EMediaCardResultName[msg.m_ebtResult]));
            }
        }
        #endregion

        #region 请求购买物品
        public void ReqBuyItem(uint npcId, int csvId, uint index, uint num)
        {
            // A quantity of 0 sends nothing. npcId, the config id, the slot index and the count
            // are passed through unchanged apart from the cast to UInt32.
            if (num == 0)
            {
                return;
            }
            MsgClientBuyNpcShopItem msg = new MsgClientBuyNpcShopItem();
            msg.m_uiCharID = npcId;
            msg.m_uiCfgID = (UInt32)csvId;
            msg.m_uiBuyNum = num;
            msg.m_uiItemIndex = index;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerBuyNpcShopItem(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            MsgServerBuyNpcShopItem msg = new MsgServerBuyNpcShopItem();
            msg.Deserialize(packet);
            // Shows the outcome text for every result code, success included, taken from the
            // purchase result name table.
            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(EnumName.eBuyNpcShopItemResultName[msg.m_ebtResult]));

            // The shop dialog reloads only if it is open, so its stock or prices match after a
            // purchase attempt.
            if (DlgShopNPC.singleton.IsVisible())
            {
                DlgShopNPC.singleton.Refresh();
            }
        }
        #endregion

        #region 置入命令
        /// <summary>
        /// 服务器要求开启指定UI
        /// </summary>
        public void OnMsgServerOpenUI(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerOpenUI msg = new MsgServerOpenUI();
            msg.Deserialize(packet);

            // The byte from the server is cast to EServerUIIndex. Values that match no case fall
            // to the default branch and are ignored.
            switch ((EServerUIIndex)msg.m_ebtUIIndex)
            {
                case EServerUIIndex.eServerUIIndex_FriendHelp: //邀请好友助战
                    DlgFriendHelpMin.singleton.SetVisible(true);
                    break;
                case EServerUIIndex.eServerUIIndex_EctypeDF: //即时战场副本
                    Game.Logic.Ectype.Instance.ReqDFData();
                    break;
                case EServerUIIndex.eServerUIIndex_RideStrength://坐骑强化
                    // The strength tab is selected before mount data is requested, so the reply
                    // lands on the tab the server asked for.
                    DlgFunctionRide.singleton.SetSelectedTab(DlgFunctionRide.enumDlgType.Strength);
                    Game.Logic.Ride.Instance.ReqMountData();
                    break;
                // Any other UI index does nothing on this client.
                default:
                    break;
            }
        }

        /// <summary>
        /// 服务器要求关闭指定UI
        /// </summary>
        public void OnMsgServerCloseUI(RecvMsgPacket packet)
        {
            if(packet == null)
            {
                return;
            }

            // The message is deserialized to consume the packet, but its fields are not read.
            // Every close command hides the friend-help panel only.
            MsgServerCloseUI msg = new MsgServerCloseUI();
            msg.Deserialize(packet);

            DlgFriendHelpMin.singleton.SetVisible(false); //临时处理，点确认上阵之后，直接将当前小面板关掉
        }
        #endregion

        #region 集卡
        /// <summary>
        /// 服务器要求显示集卡界面
        /// </summary>
        public void OnMsgServerShowAwardCardMenu(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerShowAwardCardMenu msg = new MsgServerShowAwardCardMenu();
            // The body is deserialized but no field is used. Receiving the message is enough to
            // put the card dialog into its idle state.
            msg.Deserialize(packet);

            //显示抽卡界面
            DlgAwardCard.singleton.SetState(DlgAwardCard.ShowState.Idle);
        }

        /// <summary>
        /// 请求抽卡
        /// </summary>
        public void ReqAwardCard()
        {
            // Checked locally first. With no empty bag slot, the player sees the bag-full text and
            // no request is sent.
            if (RoleBag.Instance.EmptySlots() == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("RoleBag_Full"));
                return;
            }
            MsgClientReqAwardCard msg = new MsgClientReqAwardCard();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// 抽卡回包
        /// </summary>
        public void OnMsgServerAckAwardCard(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerAckAwardCard msg = new MsgServerAckAwardCard();
            msg.Deserialize(packet);

            //抽卡成功后显示抽卡结果界面
            if (msg.m_bSuccess)
            {
                // The result is stored on the dialog before the state changes, so the Flipping
                // state can read the drawn card.
                DlgAwardCard.singleton.CardResult = msg;
                DlgAwardCard.singleton.SetState(DlgAwardCard.ShowState.Flipping);
            }
            else
            {
                // Any failed draw is reported with the same bag-full text used by ReqAwardCard.
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("RoleBag_Full"));
            }
        }
        #endregion

        #region 魔盒合成
        /// <summary>
        /// 合成
        /// </summary>
        public void MagicboxCompose(uint formulaId, ulong[] mainId, ulong subId)
        {
            // The main item UIDs array is handed to the message as is, together with the formula
            // id and the single sub-item UID.
            MsgClientReqMagicBox msg = new MsgClientReqMagicBox();
            msg.m_uiFormulaID = formulaId;
            msg.m_aulMainUID = mainId;
            msg.m_ulSubUID = subId;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerMagicBoxResult(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerMagicBoxResult msg = new MsgServerMagicBoxResult();
            msg.Deserialize(packet);

            // Result 0 is success, and the new item's UID goes to whichever crafting dialog is
            // active.
            if (msg.m_ebtResult == 0)
            {
                // While the holy grail dialog is open it receives the crafted item as pending.
                // Otherwise the magic box dialog shows the result.
                if (DlgHolyGrail.singleton.IsVisible())
                {
                    DlgHolyGrail.singleton.SetPendingItem(msg.m_ulOutComeUID);
                }
                else
                {
                    DlgMagicBox.singleton.ShowResult(msg.m_ulOutComeUID);
                }
            }
            else
            {
                // Failure codes use the bounded lookup into the magic box result names.
                if (msg.m_ebtResult < EnumName.eMagicBoxResultName.Length)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(EnumName.eMagicBoxResultName[msg.m_ebtResult]));
                }
            }
        }
        #endregion

        #region 魂玉批量合成
        public void MagicboxBatchCompose(uint formulaId, UInt64[] mainGUID, uint[] mainNum, uint comeOutNum)
        {
            // For batch crafting, the UID array and the count array go out side by side together
            // with the requested output count.
            MsgClientReqComposeSoulJade msg = new MsgClientReqComposeSoulJade();
            msg.m_uiFormulaID = formulaId;
            msg.m_aulMainUID = mainGUID;
            msg.m_auiMainNum = mainNum;
            msg.m_uiComeOutNum = comeOutNum;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerAckComposeSoulJade(RecvMsgPacket packet)
        {
            MsgServerAckComposeSoulJade msg = new MsgServerAckComposeSoulJade();
            msg.Deserialize(packet);

            // The result field name is used exactly as the message declares it. 0 shows the
            // produced item id and count, and any other value shows a localised reason.
            if (msg.m_ebtReasult == 0)
            {
                DlgMagicBox.singleton.ShowBatchResult(msg.m_uiItemID, msg.m_uiItemNum);
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(EnumName.EComposeSoulJadeResultName[msg.m_ebtReasult]));
            }
        }
        #endregion

        #region 寻路到位置
        /// <summary>
        /// 寻找指定地图
        /// </summary>
        public void OnMsgServerMoveToPos(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerMoveToPos msg = new MsgServerMoveToPos();
            msg.Deserialize(packet);

            // Starts auto-pathing to map coordinates given by the server. Map id and position come
            // straight from the message.
            PlayerRole.Instance.FindPath(msg.m_usMapID, msg.m_fPosX, msg.m_fPosY);
        }

        /// <summary>
        /// 寻找NPC
        /// </summary>
        public void OnMsgServerMoveToNpc(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerMoveToNpc msg = new MsgServerMoveToNpc();
            msg.Deserialize(packet);

            // The NPC overload of FindPath picks its target by character type, not by position.
            PlayerRole.Instance.FindPath(msg.m_usNpcID, PlayerRole.DstCharType.NPC);
        }
        /// <summary>
        /// 寻找怪物
        /// </summary>
        public void OnMsgServerMoveToMonster(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerMoveToMonster msg = new MsgServerMoveToMonster();
            msg.Deserialize(packet);

            // The monster id arrives as a uint and is cast to int for the shared FindPath
            // overload.
            PlayerRole.Instance.FindPath((int)msg.m_uiMonsterID, PlayerRole.DstCharType.Monster);
        }
        #endregion

        #region PK相关
        public void SetPkProtect(bool protect)
        {
            // The request is sent and the local flag is set at once, without waiting for the
            // server. The server echo handled in OnMsgServerSetPkProtect later overwrites it.
            MsgClientSetPkProtect msg = new MsgClientSetPkProtect();
            msg.m_bPkProtect = protect;
            Client.Instance.Network.Send(msg);

            //客户端需求更改，设置和服务器返回只要有一个有了就立刻更新UI
            PlayerRole.Instance.PKProtect = protect;
            DlgHeadInfo.singleton.Refresh();

            if (DlgJoyStick2Dynamic.singleton.IsVisible())
            {
                DlgJoyStick2Dynamic.singleton.Refresh();
            }
        }

        public void OnMsgServerSetPkProtect(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerSetPkProtect msg = new MsgServerSetPkProtect();
            msg.Deserialize(packet);

            // The server value always wins over the optimistic local value set in SetPkProtect.
            // The same two dialogs are refreshed in both places.
            PlayerRole.Instance.PKProtect = msg.m_bPkProtect;
            DlgHeadInfo.singleton.Refresh();

            if (DlgJoyStick2Dynamic.singleton.IsVisible())
            {
                DlgJoyStick2Dynamic.singleton.Refresh();
            }
        }

        public void ReqPVP(UInt32 id)
        {
            // Both the local player and the target must be level 10 or higher. Either one below 10
            // shows the same level error.
            if (PlayerRole.Instance.Level < 10)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("PVP_ERROR_LEVEL"));
                return;
            }
            Character player = CharacterManager.Instance.FindCharacter(id);
            // An unknown id, or a character that is not a player, returns silently with no message
            // to the user.
            if (player == null || !player.IsPlayer())
            {
                return;
            }
            if (player.Level < 10)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("PVP_ERROR_LEVEL"));
                return;
            }
            MsgClientReqPVP msg = new MsgClientReqPVP();
            msg.m_uiCharId = id;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerReqPVP(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerReqPVP msg = new MsgServerReqPVP();
            msg.Deserialize(packet);

            // The reply is built now with the requester's id and travels through the message box
            // as user data. ServerReqPVPHandler only fills in the answer.
            MsgClientAckPVP msgAck = new MsgClientAckPVP();
            msgAck.m_uiCharId = msg.m_uiCharId;

            // The localised prompt has a format slot for the challenger's name. The message box
            // calls ServerReqPVPHandler with the chosen button.
            Dlg_MessageBox.singleton.Show(string.Format(LocalString.Instance.Get("MessageBoxContent_ReqPVP"), msg.m_strCharName),
                          LocalString.Instance.Get("MessageBoxTitle_ReqPVP"),
                          new Dlg_MessageBox.CallBackEventHandler(ServerReqPVPHandler),
                          Dlg_MessageBox.MessageBoxReturn.No,
                          msgAck);
        }

        void ServerReqPVPHandler(Dlg_MessageBox.MessageBoxReturn ret, object data)
        {
            if (data == null)
            {
                return;
            }

            // The callback receives data as object, so it is cast back. Anything that is not a
            // MsgClientAckPVP is ignored.
            MsgClientAckPVP msgAck = data as MsgClientAckPVP;
            if (msgAck == null)
            {
                return;
            }

            // Only OK counts as acceptance. Every other return value sends a refusal, and one
            // reply is sent whatever button was pressed.
            msgAck.m_bResult = ret == Dlg_MessageBox.MessageBoxReturn.OK;

            Client.Instance.Network.Send(msgAck);
        }
        #endregion

        /// <summary>
        /// 服务器发送过来的特效显示
        /// </summary>
        public void OnMsgServerPlayerEffect(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerPlayerEffect msg = new MsgServerPlayerEffect();
            msg.Deserialize(packet);

            // The effect id is cast to int and played on the character id named in the message.
            EffectManager.Instance.PlayEffect((int)msg.m_uiEffectId, msg.m_uiCharID, 0);
        }

        public void OnMsgServerPlayerAction(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            MsgServerPlayerAction msg = new MsgServerPlayerAction();
            msg.Deserialize(packet);
            // Characters not currently known to CharacterManager, or without an animation manager,
            // are skipped without error.
            Character character = CharacterManager.Instance.FindCharacter(msg.m_uiCharID);
            if (character != null && character.AnimationMgr != null)
            {
                character.AnimationMgr.PlayAnimation(msg.m_strActionName);
            }
        }

        public void OnMsgServerSceneObjectAction(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }
            MsgServerSceneObjectAction msg = new MsgServerSceneObjectAction();
            msg.Deserialize(packet);
            // Unity's GameObject.Find looks up an active scene object by name. When nothing
            // matches, or the object has no legacy animation component, nothing plays.
            GameObject obj = GameObject.Find(msg.m_strObjectName);
            if (obj != null && obj.animation != null)
            {
                obj.animation.Play(msg.m_strActionName);
            }
        }

        #region 统计相关

        #region SNS 分享
        /// <summary>
        /// 分享到SNS
        /// 0 玩家等级升到10级
        /// 1 第一次充值成功
        /// 2 第二次领取方糖
        /// </summary>
        public void ShareSNS(int type)
        {
            // Sharing is offered only when the SDK platform is Google. On every other platform the
            // method returns at once.
            if (Platform.Interface.Instance.GetSDKPlatform() != (int)Platform.Kind.Google)
                return;

            string strMessage = string.Empty;
            //确认内容
            switch (type)
            {
                case 0:
                    strMessage = Client.Instance.GetString("ShareSns_ConfirmContentLevelUpTo10");
                    break;
                case 1:
                    {
                        strMessage = Client.Instance.GetString("ShareSns_ConfirmContentGetFirstRechargeAward");
                    }
                    break;
                case 2:
                    {
                        strMessage = Client.Instance.GetString("ShareSns_ConfirmContentGetLoginAwardID2");
                    }
                    break;
                default:
                    break;
            }

            // The share type is boxed as the message box user data, so OnConfirmShareSNS knows
            // which text to post. A type other than 0, 1 or 2 shows an empty prompt.
            Dlg_MessageBox.singleton.Show(strMessage, string.Empty, Dlg_MessageBox.MessageBoxType.YesNo, null, null, null, null,
                            new Dlg_MessageBox.CallBackEventHandler(OnConfirmShareSNS), 0f, Dlg_MessageBox.MessageBoxReturn.No, type);
        }

        /// <summary>
        /// 确认分享
        /// </summary>
        void OnConfirmShareSNS(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            // Any button other than OK, or missing user data, cancels the share.
            if (ret != Dlg_MessageBox.MessageBoxReturn.OK || objectData == null)
            {
                return;
            }

            string strMessage = string.Empty;
            // The unboxing cast needs the boxed int that ShareSNS passes. The same type selects
            // the posted text, which uses different keys from the confirmation prompt.
            int type = (int)objectData;
            //分享内容
            switch (type)
            {
                case 0:
                    {
                        strMessage = Client.Instance.GetString("ShareSns_LevelUpTo10");
                    }
                    break;
                case 1:
                    {
                        strMessage = Client.Instance.GetString("ShareSns_GetFirstRechargeAward");
                    }
                    break;
                case 2:
                    {
                        strMessage = Client.Instance.GetString("ShareSns_GetLoginAwardID2");
                    }
                    break;
                default:
                    break;
            }
            // The chosen text goes to the platform layer's SendWeibo call. An unknown type posts
            // an empty string.
            Platform.Interface.Instance.SendWeibo(strMessage);
        }
        #endregion

        #region 每日特惠
        /// <summary>
        /// Until CheckedDailyCommodity runs, this holds DateTime.MinValue (year 1), so
        /// NeedDailyTip's year comparison passes for any current time.
        /// </summary>
        private DateTime m_LastCheckTime;

        /// <summary>
        /// Stays null until the first OnMsgServerAckDayCommodityData arrives, and is replaced on
        /// every later reply.
        /// </summary>
        public STDayCommodity DailyCommodity { get; private set; }

        /// <summary>
        /// 最近一次检查每日特惠时间
        /// </summary>
        public void CheckedDailyCommodity()
        {
            // Stores the logic manager's system time, not the device clock. NeedDailyTip compares
            // against this value.
            m_LastCheckTime = LogicManager.Instance.SystemTime;
        }

        /// <summary>
        /// 是否有每日特惠标记
        /// </summary>
        public bool NeedDailyTip()
        {
            DateTime nowTime = LogicManager.Instance.SystemTime;
            // True only when the current year, month or day is greater than that of the last check
            // and a deal is cached and can be bought.
            if ((nowTime.Year > m_LastCheckTime.Year ||
                   nowTime.Month > m_LastCheckTime.Month ||
                   nowTime.Day > m_LastCheckTime.Day)
                   && DailyCommodity != null && DailyCommodity.m_bIsCanBuy)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取刷新剩余时间
        /// </summary>
        public string GetDailyRemainTime()
        {
            DateTime nowTime = LogicManager.Instance.SystemTime;
            // The countdown runs to 23:59:59 of the current day by SystemTime.
            DateTime toTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 23, 59, 59);

            // For example, 21:30:15 leaves 2h 29m 44s, and all three parts are shown. At 23:59:30
            // it leaves 0h 0m 29s, so only seconds are shown.
            TimeSpan leftTime = toTime - nowTime;
            System.Text.StringBuilder time = new System.Text.StringBuilder();
            time.Append(LocalString.Instance.Get("DlgShopEveryDaySale_UpdateRemainTime"));
            if (leftTime.Hours > 0)
            {
                time.AppendFormat(LocalString.Instance.Get("DlgShopEveryDaySale_UpdateRemainTimeHour"), leftTime.Hours);
            }
            // Minutes are still shown when hours are above 0 but minutes are 0, so an hours value
            // is never followed straight by seconds.
            if (leftTime.Hours > 0 || leftTime.Minutes > 0)
            {
                time.AppendFormat(LocalString.Instance.Get("DlgShopEveryDaySale_UpdateRemainTimeMin"), leftTime.Minutes);
            }
            time.AppendFormat(LocalString.Instance.Get("DlgShopEveryDaySale_UpdateRemainTimeSec"), leftTime.Seconds);
            return time.ToString();
        }

        /// <summary>
        /// 请求数据
        /// </summary>
        public void ReqDailyCommodity()
        {
            // The request has no fields. The reply replaces DailyCommodity.
            MsgClientReqDayCommodityData msg = new MsgClientReqDayCommodityData();
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerAckDayCommodityData(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerAckDayCommodityData msg = new MsgServerAckDayCommodityData();
            msg.Deserialize(packet);

            // The whole cached deal is replaced. A visible sale dialog is refreshed so it shows
            // the new item and buy state.
            DailyCommodity = msg.m_stCommodity;

            if (DlgShopEverydaySale.singleton.IsVisible())
            {
                DlgShopEverydaySale.singleton.Refresh();
            }
        }

        /// <summary>
        /// 请求购买
        /// </summary>
        public void ReqBuyDailyCommodity()
        {
            MsgClientReqBuyDayCommodity msg = new MsgClientReqBuyDayCommodity();
            // DailyCommodity must already be set by a data reply, because its item id is read
            // here.
            msg.m_uiItemID = DailyCommodity.m_uiItemID;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerAckBuyDayCommodity(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerAckBuyDayCommodity msg = new MsgServerAckBuyDayCommodity();
            msg.Deserialize(packet);

            // After a successful purchase the deal data is requested again, so the can-buy flag
            // and the dialog update from the server.
            if(msg.m_ebtResult == 0)
            {
                ReqDailyCommodity();
            }
            // The result text is shown for success and failure alike, as long as the code is
            // within the name table.
            if (msg.m_ebtResult < EnumName.eBuyDayCommodityResultName.Length)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(EnumName.eBuyDayCommodityResultName[msg.m_ebtResult]));
            }
        }
        #endregion

        #region User Statistics
        /// <summary>
        /// Holds a start timestamp in milliseconds after the start event and the elapsed
        /// milliseconds after the finish event.
        /// </summary>
        private float m_AssetDLTime;

        /// <summary>
        /// Statistics
        /// 1.游戏下载 
        /// 2.fb user not tutorail achievement 
        ///  ** node_uid  角色名
        ///  ** event_name 活动名字 在统计机制文档
        ///  ** event_value 此活动的次数
        ///  ** event_uint1 资源包下载时间
        /// </summary>
        public void UserStatistics(string eventName)
        {
            // Events are reported only when the SDK platform is Facebook. Elsewhere even the
            // download timer is left unchanged.
            if (Platform.Interface.Instance.GetSDKPlatform() != (int)Platform.Kind.Facebook)
                return;

            if (eventName == "asset_download_start")
            {
                // Time.time is seconds since the game started, scaled here to milliseconds. For
                // example, a start at 12.5 s stores 12500.
                m_AssetDLTime = Time.time * 1000;
            }
            else if (eventName == "asset_download_finish")
            {
                // Turns the stored start into a duration. For example, a finish at 40 s gives
                // 40000 - 12500 = 27500 ms.
                m_AssetDLTime = Time.time * 1000 - m_AssetDLTime;
            }

            // Eight colon-separated fields: name, id, level, Gold, Give, Money, 0, then the timer
            // truncated to int. Events between start and finish carry the raw start timestamp.
            string rparam = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}",
                PlayerRole.Instance.Name, PlayerRole.Instance.Id, PlayerRole.Instance.Level, RoleBag.Instance.Gold, RoleBag.Instance.Give, RoleBag.Instance.Money, 0, (int)m_AssetDLTime);
            Platform.Interface.Instance.KontagentCustomEvent(eventName, rparam);
        }

        /// <summary>
        /// Statistics
        /// 3.第一次充值 统计事件(包括只有购买的记录，没pay信息，这个可能是需要购买的预期) 
        ///  ** node_uid  角色名
        ///  ** event_name 活动名字 在统计机制文档
        ///  ** event_value 此活动的次数
        ///  ** event_uint1  现金
        /// </summary>
        public void UserStatisticsByRecharge(DataRecharge rechargeCsv)
        {
            if (rechargeCsv == null)
            {
                Debug.Log("UserStatisticsByRecharge======================= null");
                return;
            }

            string goodIdString = string.Empty;
            // HD builds use ProductIDHD and other builds use ProductID, so the id matches the one
            // the store sells on that device.
            if (!Platform.Interface.Instance.IsHdVersion())
            {
                goodIdString = rechargeCsv.ProductID;
            }
            else
            {
                goodIdString = rechargeCsv.ProductIDHD;
            }

            // Reported as not a transaction, so UserStatisticsIAP uses the purchase-intent event
            // name.
            UserStatisticsIAP(goodIdString, false);
        }

        public void UserStatisticsIAP(string productId, bool bTransaction)
        {
            if (Platform.Interface.Instance.GetSDKPlatform() != (int)Platform.Kind.Facebook)
                return;

            string eventName = string.Empty;
            // Completed transactions map each known product id to its own event name. A product id
            // that is not listed leaves the name empty.
            if (bTransaction)
            {
                switch (productId)
                {
                    case "com.syrivo.doi.60":
                        eventName = "60_red_diamond";
                        break;
                    case "com.syrivo.doi.300":
                        eventName = "300_red_diamond";
                        break;
                    case "com.syrivo.doi.800":
                        eventName = "800_red_diamond";
                        break;
                    case "com.syrivo.doi.1800":
                        eventName = "1800_red_diamond";
                        break;
                    case "com.syrivo.doi.4800":
                        eventName = "4800_red_diamond";
                        break;
                    case "com.syrivo.doi.11000":
                        eventName = "11000_red_diamond";
                        break;
                }

            }
            else
            {
                eventName = "real_iap_consideration";
            }

            // Nothing is reported unless a recharge table row matches the product id, so unknown
            // ids send no event.
            DataRecharge rechargeCsv = DataRechargeManager.Instance.GetDataByProductID(productId);
            if (rechargeCsv != null)
            {
                // Same field layout as the other events, with the row's RechargeMoney in the
                // seventh field and 0 in the last.
                string rparam = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}",
                    PlayerRole.Instance.Name, PlayerRole.Instance.Id, PlayerRole.Instance.Level, RoleBag.Instance.Gold, RoleBag.Instance.Give, RoleBag.Instance.Money, rechargeCsv.RechargeMoney, 0);
                Platform.Interface.Instance.KontagentCustomEvent(eventName, rparam);
            }
        }

        /// <summary>
        ///  4.进入主干道 游戏第一个任务
        ///  5.支线 1号任务
        ///  6.主线 3号任务
        ///  7.支线 2号任务
        ///  8.特殊 11001  新手任务   最后一个任务
        /// **  node_uid  角色名
        /// **  event_name 活动名字 在统计机制文档
        /// </summary>
        public void UserStatistics(int taskID)
        {
            // Only on the Facebook SDK platform. The seventh and eighth fields are both 0 for task
            // events.
            if (Platform.Interface.Instance.GetSDKPlatform() == (int)Platform.Kind.Facebook)
            {
                string rparam = string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}",
                   PlayerRole.Instance.Name, PlayerRole.Instance.Id, PlayerRole.Instance.Level, RoleBag.Instance.Gold, RoleBag.Instance.Give, RoleBag.Instance.Money, 0, 0);

                string eventName = string.Empty;
                // Only the listed task ids get a named event. Note that 607 maps to the third
                // quest and 606 to the tutorial end.
                switch (taskID)
                {
                    case 602:
                        eventName = "quest_complete_1";
                        break;
                    case 603:
                        eventName = "quest_complete_2";
                        break;
                    case 607:
                        eventName = "quest_complete_3";
                        break;
                    case 604:
                        eventName = "quest_complete_4";
                        break;
                    case 605:
                        eventName = "quest_complete_5";
                        break;
                    case 606:
                        eventName = "tutorial_end";
                        break;
                }

                Platform.Interface.Instance.KontagentCustomEvent(eventName, rparam);
            }
        }
        #endregion

        #region Play
        /// <summary>
        /// 服务器发送google验证结果
        /// </summary>
        public void OnMsgServerResGoogleRes(RecvMsgPacket packet)
        {
            if (packet == null)
            {
                return;
            }

            MsgServerResGoogleRes msg = new MsgServerResGoogleRes();
            msg.Deserialize(packet);

            // Logs the product id and numeric result for every verification reply.
            Debug.Log("TSTS OnMsgServerResGoogleRes " + msg.m_strProductId + " " + msg.m_iresult.ToString());
            // Results 0 and 1 both consume the purchase with GoogleIAB, so the product can be
            // bought again.
            if (msg.m_iresult == 0 || msg.m_iresult == 1)
            {
                GoogleIAB.consumeProduct(msg.m_strProductId);//消耗掉

                if (msg.m_iresult == 0)
                {
                    // Only result 0 marks the payment successful and reports a completed
                    // transaction through UserStatisticsIAP.
                    Game.Logic.Payment.Instance.OnSdkPaySuccess();

                    Instance.UserStatisticsIAP(msg.m_strProductId, true);
                }
            }
        }
        #endregion
        #endregion
    }
}
