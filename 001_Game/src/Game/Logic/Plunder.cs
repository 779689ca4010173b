/*
 * Runs the client side of the treasure raid as one shared instance: each Send method checks the
 * connection and sends a request, and the matching OnMsgServer handler either updates the cached
 * m_PlunderInfo and refreshes DlgPlunder or passes a non-zero result code to ProcessErrorResult. A
 * fight begins when the fight response fills m_PropertyInfoList; FightPlayerMirror then loads the
 * raid map locally, spawns a PlayerMirror from the first defender entry and enters PrepareStage.
 * Update counts m_fLeftTime down by Time.deltaTime and moves the fight through Prepare, Action and
 * ShowResult, ending on DlgPlunderResult. Opening the dialog always goes through a fresh info
 * request, and m_bOpenPlunder tells the response whether to show the dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI;
using Game.Common;
using Game.Data;

namespace Game.Logic
{
    /// <summary>
    /// 收益相关
    /// </summary>
    internal sealed class Plunder
    {
        /// <summary>
        /// True from FightPlayerMirror until ClearAllUI or Reset; while set, Update keeps the
        /// countdown dialog visible and runs the stage machine, even after the stage falls back to
        /// None.
        /// </summary>
        public bool m_bInPlunder = false;
        /// <summary>
        /// Set by OpenPlunder and cleared by RefreshPlunderInfo and at the end of
        /// OnMsgServerResPlunderInfo, so only a user-driven open makes the info response show the
        /// dialog.
        /// </summary>
        public bool m_bOpenPlunder = false;
        /// <summary>
        /// Stays false until the first info response arrives, and CanGetAward answers false until
        /// then.
        /// </summary>
        public bool m_bPlunderInfoInited = false;
        /// <summary>
        /// Time.time of the last accepted OpenPlunder call; it starts at 0, so an open within the
        /// first second of play is also dropped.
        /// </summary>
        float m_fClickOpenTime = 0f;
        /// <summary>
        /// The spawned defender copy; set only when CreatePlayerMirror gets a PlayerMirror back,
        /// and otherwise left holding its previous value.
        /// </summary>
        public PlayerMirror m_PlayerMirror = null;

        // PlunderInfo
        public client.protocol.PtcG2CRes_PlunderInfo m_PlunderInfo = new client.protocol.PtcG2CRes_PlunderInfo();

        /// <summary>
        /// Defender entries from the fight response; FightPlayerMirror takes them from the front,
        /// one fight per entry.
        /// </summary>
        public List<client.protocol.EchoChromeProperty> m_PropertyInfoList = new List<client.protocol.EchoChromeProperty>();
        /// <summary>
        /// Update moves through these in order: PrepareStage counts down before the fight,
        /// ActionStage runs until a death or a timeout, and ShowResultStage waits briefly before
        /// showing the result and returning to None.
        /// </summary>
        public enum FightStage
        {
            None,
            PrepareStage,
            ActionStage,
            ShowResultStage,
        }
        public FightStage m_FightStage = FightStage.None;

        /// <summary>
        /// Created once when the type is first used; the private constructor makes Instance the
        /// only way to reach the state below.
        /// </summary>
        private static readonly Plunder m_Instance = new Plunder();
        private Plunder() { }
        public static Plunder Instance { get { return m_Instance; } }

        public void ShowDebugInfo(string info)
        {
            Game.Common.MyDebuger.Log(info);
        }

        /// <summary>
        /// Table id of the raid being fought; SendMsgReqFightPlunder must set it before
        /// FightPlayerMirror can find the map and timing row.
        /// </summary>
        private int m_iPlunderId = 0;
        /// <summary>
        /// Shared countdown in seconds for whichever stage is current: 3 in PrepareStage, the table
        /// Time in ActionStage and 2 in ShowResultStage.
        /// </summary>
        public float m_fLeftTime = 0;
        /// <summary>
        /// Outcome recorded by ChangeToShowResultStage and passed on to DlgPlunderResult when the
        /// result stage ends.
        /// </summary>
        bool m_bFightWin = false;

        /// <summary>
        /// Costs copied from the latest info response; they change only when such a response
        /// arrives.
        /// </summary>
        public uint m_iFightNeedPoint = 0;
        public uint m_iExploreNeedPoint = 0;
        public uint m_iSearchNeedMoney = 0;

        /// <summary>
        /// Drops all cached raid data and fight state and closes the raid dialog; m_fLeftTime,
        /// m_iPlunderId and the costs are left as they are.
        /// </summary>
        public void Reset()
        {
            // Replaced with an empty message rather than null, so readers such as CanGetAward and
            // the handlers can still index its lists.
            m_PlunderInfo = new client.protocol.PtcG2CRes_PlunderInfo();
            m_bInPlunder = false;
            m_PlayerMirror = null;
            m_bFightWin = false;
            m_PropertyInfoList.Clear();
            m_FightStage = FightStage.None;
            m_bPlunderInfoInited = false;

            DlgPlunder.singleton.m_bPlunderOpened = false;
            DlgPlunder.singleton.SetVisible(false);
        }

        /// <summary>
        /// Leaves the fight without touching the cached raid info, the mirror reference or the
        /// dialogs, unlike Reset.
        /// </summary>
        public void ResetInMainCity()
        {
            m_bInPlunder = false;
            m_FightStage = FightStage.None;
        }

        public void Release()
        {
            this.Reset();
        }

        /// <summary>
        /// Reopens a pending raid dialog in the main city, then steps the fight stage machine.
        /// While the map-loading screen is up, the countdown and the stage logic are frozen.
        /// </summary>
        public void Update()
        {
            if (Singleton<UIManager>.singleton.IsInMainCity())
            {
                // m_bPlunderOpened marks a dialog that should still be open, so it is reopened
                // through a fresh info request when the player is back in the main city and the
                // dialog is hidden.
                if (!DlgPlunder.singleton.IsVisible() && DlgPlunder.singleton.m_bPlunderOpened)
                {
                    DlgPlunder.singleton.m_bPlunderOpened = false;
                    OpenPlunder();
                }
            }

            if (DlgMapLoading.singleton.GetVisible)
            {
                return;
            }

            if (m_bInPlunder)
            {
                if (!DlgArenaCountdown.singleton.IsVisible())
                {
                    DlgArenaCountdown.singleton.SetVisible(true);
                }

                // The 3-second prepare countdown from FightPlayerMirror runs first, with the
                // joysticks hidden; the frame on which it reaches 0 starts the fight.
                if (m_FightStage == FightStage.PrepareStage)
                {
                    if (m_fLeftTime == 0)
                    {
                        // The fight length and starting magic come from the table row of
                        // m_iPlunderId; if no row is found, the stage still changes and
                        // m_fLeftTime stays 0.
                        DataPlunder data = DataPlunderManager.Instance.GetDataByPlunderId(m_iPlunderId);
                        if (data != null)
                        {
                            if (m_PlayerMirror != null)
                            {
                                m_PlayerMirror.InitializeFSM();
                                m_PlayerMirror.MagicValue = (uint)data.DefaultMagic;    //【新需求】读表逻辑
                            }

                            //【新需求】读表逻辑
                            PlayerRole.Instance.MagicValue = (uint)data.DefaultMagic;

                            // Moves the shared countdown on to the fight length, so the
                            // ActionStage timeout below uses the table value.
                            m_fLeftTime = data.Time;
                        }
                        m_FightStage = FightStage.ActionStage;

                        DlgJoyStick1.singleton.SetVisible(true);
                        DlgJoyStick2.singleton.SetVisible(true);
                    }
                    else
                    {
                        if (DlgJoyStick1.singleton.IsVisible())
                        {
                            DlgJoyStick1.singleton.SetVisible(false);
                        }
                        if (DlgJoyStick2.singleton.IsVisible())
                        {
                            DlgJoyStick2.singleton.SetVisible(false);
                        }
                    }
                }
                else if (m_FightStage == FightStage.ActionStage)
                {
                    // Each check below that matches calls ChangeToShowResultStage, which records
                    // the outcome and resets the countdown to 2 seconds.
                    if (PlayerRole.Instance.Hp == 0)    // me is dead
                    {
                        PlayerRole.Instance.PushEvent(new DeadEvent());
                        ChangeToShowResultStage(false);
                    }

                    if (m_PlayerMirror.Hp == 0)     // other is dead
                    {
                        m_PlayerMirror.PushEvent(new DeadEvent());
                        ChangeToShowResultStage(true);
                    }

                    // Running out of time counts as a loss for the attacker.
                    if (m_fLeftTime == 0)  // time out
                    {
                        ChangeToShowResultStage(false);
                    }
                }
                else if (m_FightStage == FightStage.ShowResultStage)
                {
                    // After the 2-second pause set by ChangeToShowResultStage, every character is
                    // removed and the result dialog is shown; setting None stops any further stage
                    // work.
                    if (m_fLeftTime == 0)
                    {
                        CharacterManager.Instance.RemoveAll();
                        DlgPlunderResult.singleton.ShowResult(m_bFightWin);
                        m_FightStage = FightStage.None;     // 战斗结束
                    }
                }

                // The countdown is clamped at 0, so the exact comparisons with 0 above are
                // reached; for example 0.01 minus a 0.016 frame gives -0.006, which becomes 0.
                m_fLeftTime -= Time.deltaTime;
                if (m_fLeftTime < 0)
                {
                    m_fLeftTime = 0;
                }
            }
        }

        #region Action Point
        /// <summary>
        /// Shows a gain message only while the log dialog is open and the value went up. For
        /// example, 10 to 15 shows 5; a fall shows nothing, and the check keeps the uint
        /// subtraction from wrapping.
        /// </summary>
        public void NotifyPlunderActionPointChanged(uint actionPoint)
        {
            if (DlgPlunderLog.singleton.IsVisible() && actionPoint > m_PlunderInfo.m_dwActionPoint)
            {
                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("PLunder_GetEndurance_Info"), actionPoint - m_PlunderInfo.m_dwActionPoint));
            }
            m_PlunderInfo.m_dwActionPoint = actionPoint;
            DlgPlunder.singleton.RefreshActionPoint();
        }
        #endregion

        #region ReqPlunderInfo

        /// <summary>
        /// Drops calls that come less than 1 second after the last accepted one; for example, a
        /// click at 10.2 s is sent, one at 10.9 s is dropped and one at 11.3 s is sent.
        /// </summary>
        public void OpenPlunder()
        {
            if (Time.time - m_fClickOpenTime < 1f)
            {
                return;
            }
            m_fClickOpenTime = Time.time;
            m_bOpenPlunder = true;
            SendMsgReqPlunderInfo(); // 每次单击打开界面都发送请求
        }

        /// <summary>
        /// Requests fresh data without opening the dialog. No request is sent while the award
        /// dialog is visible, because the info response would hide that dialog.
        /// </summary>
        public void RefreshPlunderInfo()
        {
            m_bOpenPlunder = false;
            if (!DlgPlunderAward.singleton.IsVisible())
            {
                SendMsgReqPlunderInfo(); // 每次单击打开界面都发送请求
            }
        }

        /// <summary>
        /// For the player's own raid, the dialog is opened on that raid, or only the chat is closed
        /// if the dialog is already showing; for anyone else's raid the server is queried, and the
        /// reply opens it through OnMsgServerResQueryPlunder.
        /// </summary>
        public void JoinInPlunder(ulong plunderUniqueId, uint playerId)
        {
            ShowDebugInfo(string.Format("JoinInPlunder:{0}  {1}", plunderUniqueId, playerId));
            if (playerId == PlayerRole.Instance.Id)
            {
                if (!DlgPlunder.singleton.IsVisible())
                {
                    DlgPlunder.singleton.SetDestUniqueID(plunderUniqueId);
                    OpenPlunder();
                }
                else
                {
                    DlgChat.singleton.SetVisible(false);
                }
            }
            else
            {
                SendMsgReqQueryPlunder(plunderUniqueId, playerId);
            }
        }

        public bool IsInActionStage()
        {
            return m_FightStage == FightStage.ActionStage;
        }

        /// <summary>
        /// Records the outcome, starts the 2-second result pause, and stops FightAssistant and the
        /// mirror's FSM so that neither side acts during the pause.
        /// </summary>
        public void ChangeToShowResultStage(bool bWin)
        {
            m_bFightWin = bWin;
            m_fLeftTime = 2f;
            m_FightStage = FightStage.ShowResultStage;
            FightAssistant.Instance.Stop();
            if (m_PlayerMirror != null)
            {
                m_PlayerMirror.ReleaseFSM();
            }
        }

        /// <summary>
        /// Does nothing when the id has no table row.
        /// </summary>
        public void ChangeMap(int plunderId)
        {
            DataPlunder dataPlunder = DataPlunderManager.Instance.GetDataByPlunderId(plunderId);
            if (dataPlunder != null)
            {
                ChangeMap(dataPlunder);
            }
        }

        /// <summary>
        /// Builds a change-map notice from the table row and hands it to the local message handler,
        /// so the raid map loads with the player at MePosX/MePosY without a request to the server.
        /// </summary>
        public void ChangeMap(DataPlunder dataPlunder)
        {
            client.protocol.PtcG2CNtf_ChangeMap oPtcG2CNtf_ChangeMap = new client.protocol.PtcG2CNtf_ChangeMap();
            oPtcG2CNtf_ChangeMap.m_dwID = (uint)dataPlunder.WorldmapID;
            oPtcG2CNtf_ChangeMap.m_fPosX = dataPlunder.MePosX;
            oPtcG2CNtf_ChangeMap.m_fPosY = dataPlunder.MePosY;
            MsgHandler.Instance.OnMsgServerChangeMap(oPtcG2CNtf_ChangeMap);
        }

        /// <summary>
        /// Fights the first queued defender and removes it from the queue; the remaining entries
        /// stay for a later call, and an empty queue does nothing.
        /// </summary>
        public void FightPlayerMirror()
        {
            if (m_PropertyInfoList.Count > 0)
            {
                FightPlayerMirror(m_PropertyInfoList[0]);
                m_PropertyInfoList.RemoveAt(0);
            }
        }
        /// <summary>
        /// Without a table row for m_iPlunderId nothing happens, and m_bInPlunder and the stage
        /// stay as they were.
        /// </summary>
        public void FightPlayerMirror(client.protocol.EchoChromeProperty property)
        {
            DataPlunder dataPlunder = DataPlunderManager.Instance.GetDataByPlunderId(m_iPlunderId);
            if (dataPlunder != null)
            {
                m_bInPlunder = true;
                m_FightStage = FightStage.PrepareStage;
                // Prepare countdown in seconds; Update starts the fight when it reaches 0.
                m_fLeftTime = 3.0f;
                Ectype.Instance.m_bSingleEctype = false;

                // The UI group is set before the map change and the UI state after it. The mirror
                // is created once the map is loaded and then moved to the defender spot
                // OtherPosX/OtherPosY.
                Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);
                ChangeMap(dataPlunder);
                Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);
                CreatePlayerMirror(property);

                if (m_PlayerMirror != null)
                {
                    m_PlayerMirror.VerifyPos(dataPlunder.OtherPosX, dataPlunder.OtherPosY);
                }
            }
        }

        /// <summary>
        /// Adds a character for the defender's role id and builds its look and fight values from
        /// the server snapshot; all values come from the message, except ResistTime, which comes
        /// from Local.
        /// </summary>
        public void CreatePlayerMirror(client.protocol.EchoChromeProperty property)
        {
            Character character = CharacterManager.Instance.AddCharacter(property.m_dwRoleID, EntityType.EntityType_PlayerMirror);
            // The role name arrives as raw bytes and is decoded as UTF-8.
            character.Name = System.Text.Encoding.UTF8.GetString(property.m_strRoleName.getBytes());
            // Hp and HpMax are both set to the snapshot HP, so the copy always starts at full
            // health.
            character.Hp = property.m_oFightProperty.m_dwHP;
            character.HpMax = property.m_oFightProperty.m_dwHP;
            character.Level = property.m_oFightProperty.m_btLevel;

            PlayerMirror playerMirror = character as PlayerMirror;
            if (playerMirror != null)
            {
                m_PlayerMirror = playerMirror;
                playerMirror.Profession = property.m_oFightProperty.m_btProfession;
                playerMirror.VipLv = property.m_oFightProperty.m_btVIPLevel;
                playerMirror.ResistTime = Local.singleton.ResistTime;
                playerMirror.ResistHurtRate = 1.0f;
                playerMirror.ResistBackFlyRate = 1.0f;
                playerMirror.RefreshProperty();
                playerMirror.m_bfaceRight = false;
                playerMirror.m_BeDevil = false;
                playerMirror.RefreshDevil(false);

                DataDress _dataDress = DataDressManager.Instance.GetDataByDressID(property.m_oFightProperty.m_wDressID);
                // The dress model is used only when the dress id is non-zero and has a table row;
                // otherwise dress display is turned off and armour avatar 10001 is applied.
                if (property.m_oFightProperty.m_wDressID != 0 && _dataDress != null)
                {
                    playerMirror.ChangeDressAvatar(_dataDress.ModelID);
                    playerMirror.RefreshDress(true);
                }
                else
                {
                    playerMirror.RefreshDress(false);
                    playerMirror.ChangeArmourAvatar(10001);
                }
                playerMirror.SetFightProperty(property.m_oFightProperty);

                // The effect is attached only when both the id and the level are non-zero. The
                // effect object is created even if the table lookups below fail, and then it keeps
                // its default values.
                if (property.m_oFightProperty.m_btImpCsvID != 0 && property.m_oFightProperty.m_btImpLevel != 0)
                {
                    playerMirror.CorpseDemonEffect = new CorpseDemonEffectInfo();
                    int CorpseDemonCsvId = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(property.m_oFightProperty.m_btImpCsvID, property.m_oFightProperty.m_btImpLevel);
                    DataImp dataImp = DataImpManager.Instance.GetDataByUID(CorpseDemonCsvId);
                    if (dataImp != null)
                    {
                        DataImpeffect dataImpeffect = DataImpeffectManager.Instance.GetDataByImpEffectID(dataImp.ImpEffectID);
                        if (dataImpeffect != null)
                        {
                            playerMirror.CorpseDemonEffect.EffectType = dataImpeffect.EffectType;
                            playerMirror.CorpseDemonEffect.EffectParameter = dataImpeffect.ParameterX;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the fight layout while a raid fight is active: the scene object named
        /// chuansongdian is hidden if present, the joysticks are hidden, and the target panel shows
        /// the mirror.
        /// </summary>
        public void SetUIState()
        {
            if (m_bInPlunder)
            {
                GameObject chuansongdian = GameObject.Find("chuansongdian");
                if (chuansongdian != null)
                {
                    chuansongdian.SetActive(false);
                }
                DlgJoyStick1.singleton.SetVisible(false);
                DlgJoyStick2.singleton.SetVisible(false);
                DlgArenaTarget.singleton.ShowInfo(m_PlayerMirror);
            }
        }

        /// <summary>
        /// Only acts during a raid fight; clearing m_bInPlunder also stops Update from running the
        /// stage logic.
        /// </summary>
        public void ClearAllUI()
        {
            if (m_bInPlunder)
            {
                m_bInPlunder = false;
                DlgArenaCountdown.singleton.SetVisible(false);
                DlgPlunderResult.singleton.SetVisible(false);
                DlgArenaTarget.singleton.SetVisible(false);
                DlgArenaMe.singleton.SetVisible(false);
            }
        }

        public void SendMsgReqPlunderInfo()
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_PlunderInfo oPtcC2GReq_PlunderInfo = new client.protocol.PtcC2GReq_PlunderInfo();
            Client.Instance.Network.Send(oPtcC2GReq_PlunderInfo);
            ShowDebugInfo("SendMsgReqPlunderInfo");
        }

        /// <summary>
        /// Stores the response itself as the cache, so the reorders below change the message object
        /// in place.
        /// </summary>
        public void OnMsgServerResPlunderInfo(client.protocol.PtcG2CRes_PlunderInfo msg)
        {
            DlgPlunder.singleton.m_fPlunderInfoTime = Time.time;

            m_PlunderInfo = msg;
            m_PlunderInfo.m_oVecMyPlunderData.Reverse();        // 逆序(前端显示问题靠上对齐)
            // SortRecordFunc puts the latest m_dwAttackTime first; List.Sort is not stable, so
            // records with equal times can come out in any order.
            m_PlunderInfo.m_oVecPlunderRecord.Sort(SortRecordFunc); // 降时间排序
            m_iExploreNeedPoint = msg.m_dwExploreNeedPoint;
            m_iSearchNeedMoney = msg.m_dwSearchNeedMoney;
            m_iFightNeedPoint = msg.m_dwFightNeedPoint;

            DlgPlunderAward.singleton.SetVisible(false);
            // Both dialogs are closed on every info response, which is why RefreshPlunderInfo
            // sends no request while the award dialog is open.
            DlgPlunderSelect.singleton.SetVisible(false);  // 收到服务器的结果后，关闭等待界面

            // Only a request from OpenPlunder opens the dialog, and only if it is not already
            // showing.
            if (m_bOpenPlunder && !DlgPlunder.singleton.IsVisible())           // 玩家主动点击，打开界面
            {
                DlgPlunder.singleton.ShowMyPlunder();
            }

            if (DlgPlunder.singleton.IsVisible())
            {
                DlgPlunder.singleton.RefreshPlunderInfo();                          // 界面显示
            }
            else
            {
                NotifyCenter.Instance.CheckNotifyItems();                           // 否则进行红点检测
            }

            m_bPlunderInfoInited = true;
            m_bOpenPlunder = false;
            ShowDebugInfo("OnMsgServerResPlunderInfo");
        }

        #endregion

        #region CreatePlunder
        /// <summary>
        /// Maps the two type values to a table id, picks a random name for the treasure type, and
        /// sends both; if no row matches, GetPlunderId returns 0 and 0 is sent.
        /// </summary>
        public void SendMsgReqCreatePlunder(int plunderType, int treasureType)
        {
            Function.CheckIfNeedReconnect();
            int plunderId = GetPlunderId(plunderType, treasureType);
            client.protocol.PtcC2GReq_CreatePlunder oPtcC2GReq_CreatePlunder = new client.protocol.PtcC2GReq_CreatePlunder();
            oPtcC2GReq_CreatePlunder.m_dwPlunderID = (uint)plunderId;
            string plunderName = GeneratePlunderName(treasureType);
            Game.Common.MyDebuger.Log(plunderId.ToString() + "  " + plunderName);
            // The name travels as UTF-8 bytes.
            oPtcC2GReq_CreatePlunder.m_strName.replace(System.Text.Encoding.UTF8.GetBytes(plunderName));
            Client.Instance.Network.Send(oPtcC2GReq_CreatePlunder);
            ShowDebugInfo("SendMsgReqCreatePlunder");
        }

        /// <summary>
        /// On success the new raid goes to the front of the cached list, the same end the Reverse
        /// in the info handler puts the server's last entry at, and the counters come from this
        /// message with no new info request.
        /// </summary>
        public void OnMsgServerResCreatePlunder(client.protocol.PtcG2CRes_CreatePlunder msg)
        {
            ushort wResult = msg.m_wResult;
            if (wResult == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_CreateResult_Success"));
                m_PlunderInfo.m_oVecMyPlunderData.Insert(0, msg.m_oNewPlunderData);
                m_PlunderInfo.m_dwLeftExploreNum = msg.m_dwLeftExploreNum;
                m_PlunderInfo.m_dwActionPoint = msg.m_dwLeftActionPoint;
                DlgPlunder.singleton.SetDestUniqueID(msg.m_oNewPlunderData.m_qwUniqueID);
                DlgPlunder.singleton.RefreshPlunderInfo();
            }
            else
            {
                ProcessErrorResult(msg.m_wResult);
            }

            ShowDebugInfo("OnMsgServerResCreatePlunder");
        }
        #endregion

        #region QueryPlunder
        public void SendMsgReqQueryPlunder(ulong plunderId, uint roleID)
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_QueryPlunder oPtcC2GReq_QueryPlunder = new client.protocol.PtcC2GReq_QueryPlunder();
            oPtcC2GReq_QueryPlunder.m_qwUniqueID = plunderId;
            oPtcC2GReq_QueryPlunder.m_dwRoleID = roleID;
            Client.Instance.Network.Send(oPtcC2GReq_QueryPlunder);
            ShowDebugInfo("SendMsgReqQueryPlunder");
        }

        /// <summary>
        /// On success the chat is closed and the dialog shows the other player's raid from the
        /// reply.
        /// </summary>
        public void OnMsgServerResQueryPlunder(client.protocol.PtcG2CRes_QueryPlunder msg)
        {
            ushort wResult = msg.m_wResult;
            if (wResult == 0)
            {
                DlgChat.singleton.SetVisible(false);
                DlgPlunder.singleton.ShowQueryOtherPlunder(msg.m_oDefendPlunderData);
            }
            else
            {
                ProcessErrorResult(msg.m_wResult);
            }
            ShowDebugInfo("OnMsgServerResQueryPlunder");
        }
        #endregion

        #region JoinPlunder
        public void SendMsgReqJoinPlunder(client.protocol.ClientDefendPlunderData plunderData, byte posIndex)
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_JoinPlunder oPtcC2GReq_JoinPlunder = new client.protocol.PtcC2GReq_JoinPlunder();
            oPtcC2GReq_JoinPlunder.m_qwUniqueID = plunderData.m_qwUniqueID;
            oPtcC2GReq_JoinPlunder.m_dwRoleID = plunderData.m_dwOwnerID;
            oPtcC2GReq_JoinPlunder.m_btPosIndex = posIndex;
            Client.Instance.Network.Send(oPtcC2GReq_JoinPlunder);
            ShowDebugInfo("SendMsgReqJoinPlunder");
        }

        /// <summary>
        /// On success the dialog is closed and reopened through OpenPlunder focused on the joined
        /// raid, so fresh info is fetched; inside OpenPlunder's one-second window the reopen is
        /// dropped.
        /// </summary>
        public void OnMsgServerResJoinPlunder(client.protocol.PtcG2CRes_JoinPlunder msg)
        {
            ShowDebugInfo("OnMsgServerResJoinPlunder");
            ushort wResult = msg.m_wResult;
            if (wResult == 0)
            {
                if (DlgPlunder.singleton.IsVisible())
                {
                    DlgPlunder.singleton.SetVisible(false);
                }
                DlgPlunder.singleton.SetDestUniqueID(msg.m_oDefendPlunderData.m_qwUniqueID);
                OpenPlunder();
            }
            else
            {
                ProcessErrorResult(msg.m_wResult);
            }
        }

        /// <summary>
        /// The cache is updated only while the dialog is visible; otherwise the push is ignored,
        /// and the next info response replaces the whole list anyway.
        /// </summary>
        public void OnMsgServerNtfJoinPlunder(client.protocol.PtcG2CNtf_JoinPlunder msg)
        {
            ShowDebugInfo("OnMsgServerNtfJoinPlunder");

            if (!DlgPlunder.singleton.IsVisible())
            {
                return;
            }
            // The entry is matched by unique id and replaced whole; an id not in the list is only
            // logged.
            for (int i = 0; i < m_PlunderInfo.m_oVecMyPlunderData.Count; i++)
            {
                if (m_PlunderInfo.m_oVecMyPlunderData[i].m_qwUniqueID == msg.m_oPlunderData.m_qwUniqueID)
                {
                    m_PlunderInfo.m_oVecMyPlunderData[i] = msg.m_oPlunderData;
                    DlgPlunder.singleton.RefreshCurrentPage();
                    return;
                }
            }
            Game.Common.MyDebuger.Log("Cant find plunder according to UniqueID");
        }
        #endregion

        #region QueryPlunderAward
        public void SendMsgReqQueryPlunderAward(ulong uniqueID, int type)
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_QueryPlunderAward oPtcC2GReq_QueryPlunderAward = new client.protocol.PtcC2GReq_QueryPlunderAward();
            oPtcC2GReq_QueryPlunderAward.m_qwUniqueID = uniqueID;
            oPtcC2GReq_QueryPlunderAward.m_wType = (ushort)type;
            Client.Instance.Network.Send(oPtcC2GReq_QueryPlunderAward);
            ShowDebugInfo("SendMsgReqQueryPlunderAward");
        }

        public void OnMsgServerResQueryPlunderAward(client.protocol.PtcG2CRes_QueryPlunderAward msg)
        {
            ShowDebugInfo("OnMsgServerResQueryPlunderAward");
            ushort wResult = msg.m_wResult;
            if (wResult == 0)
            {
                DlgPlunderAward.singleton.NotifyGetAward(msg);
            }
            else
            {
                ProcessErrorResult(msg.m_wResult);
            }
        }
        #endregion

        #region SearchPlunder
        public void SendMsgReqSearchPlunder()
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_SearchPlunder oPtcC2GReq_SearchPlunder = new client.protocol.PtcC2GReq_SearchPlunder();
            Client.Instance.Network.Send(oPtcC2GReq_SearchPlunder);
            ShowDebugInfo("SendMsgReqSearchPlunder");
        }

        /// <summary>
        /// Code 463 is the one failure that is not shown as a fly text: it is put into the dialog's
        /// search text instead.
        /// </summary>
        public void OnMsgServerResSearchPlunder(client.protocol.PtcG2CRes_SearchPlunder msg)
        {
            ShowDebugInfo("OnMsgServerResSearchPlunder");
            switch (msg.m_wResult)
            {
                case 0:
                    // The found raid is kept in the cache and made the dialog's focus before the
                    // refresh.
                    m_PlunderInfo.m_bContainOther = true;
                    m_PlunderInfo.m_oOtherPlunderData = msg.m_oPlunderInfo;
                    DlgPlunder.singleton.SetDestUniqueID(m_PlunderInfo.m_oOtherPlunderData.m_qwUniqueID);
                    DlgPlunder.singleton.RefreshPlunderInfo();
                    break;
                case 463:
                    DlgPlunder.singleton.m_sFindText = LocalString.Instance.Get("PLunder_SearchResult_NotFound");
                    break;
                default:
                    ProcessErrorResult(msg.m_wResult);
                    break;
            }
        }
        #endregion

        #region KickDefend
        public void SendMsgReqKickDefend(ulong uniqueID, uint defenderID)
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_KickDefend oPtcC2GReq_KickDefend = new client.protocol.PtcC2GReq_KickDefend();
            oPtcC2GReq_KickDefend.m_qwUniqueID = uniqueID;
            oPtcC2GReq_KickDefend.m_dwDefendID = defenderID;
            Client.Instance.Network.Send(oPtcC2GReq_KickDefend);
        }

        /// <summary>
        /// On success a fresh info request follows only if the dialog is open.
        /// </summary>
        public void OnMsgServerResKickDefend(client.protocol.PtcG2CRes_KickDefend msg)
        {
            ushort wResult = msg.m_wResult;
            if (wResult == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_Kick_Success"));
                if (DlgPlunder.singleton.IsVisible())
                {
                    RefreshPlunderInfo();
                }
            }
            else
            {
                ProcessErrorResult(msg.m_wResult);
            }
        }

        /// <summary>
        /// Pushed when this player is kicked: a message is always shown, and if the dialog is open
        /// it refocuses on the given raid and fetches fresh info.
        /// </summary>
        public void OnMsgServerNtfKickDefend(client.protocol.PtcG2CNtf_KickDefend msg)
        {
            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_BeKicked"));
            if (DlgPlunder.singleton.IsVisible())
            {
                DlgPlunder.singleton.SetDestUniqueID(msg.m_qwUniqueID);
                RefreshPlunderInfo();
            }
        }
        #endregion

        #region ReadRecord
        public void SendMsgNtfReadRecord()
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GNtf_ReadRecord oPtcC2GNtf_ReadRecord = new client.protocol.PtcC2GNtf_ReadRecord();
            Client.Instance.Network.Send(oPtcC2GNtf_ReadRecord);
        }
        #endregion

        #region Fight
        /// <summary>
        /// Refuses while in a team. The request itself carries no fields, so the only local trace
        /// of the target is the focused unique id and m_iPlunderId, which FightPlayerMirror later
        /// reads.
        /// </summary>
        public void SendMsgReqFightPlunder(client.protocol.ClientOtherPlunderData plunderData)
        {
            ShowDebugInfo("SendMsgReqFightPlunder");
            if (Team.Instnace.InTeam)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_InTeam_CantEnter"));
                return;
            }

            Function.CheckIfNeedReconnect();
            DlgPlunder.singleton.SetDestUniqueID(plunderData.m_qwUniqueID);
            m_iPlunderId = (int)plunderData.m_dwPlunderID;
            client.protocol.PtcC2GReq_FightPlunder oPtcC2GReq_FightPlunder = new client.protocol.PtcC2GReq_FightPlunder();
            Client.Instance.Network.Send(oPtcC2GReq_FightPlunder);
        }

        /// <summary>
        /// On success the defender list replaces the queue and the first fight starts at once.
        /// </summary>
        public void OnMsgServerResFightPlunder(client.protocol.PtcG2CRes_FightPlunder msg)
        {
            ShowDebugInfo("OnMsgServerResFightPlunder");
            ushort wResult = msg.m_wResult;
            if (wResult == 0)
            {
                m_PropertyInfoList = msg.m_oVecDefendInfo;
                FightPlayerMirror();
            }
            else
            {
                ProcessErrorResult(msg.m_wResult);
            }
        }
        #endregion

        #region FightResult
        public void SendMsgReqFightPlunderResult(ushort result)
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_FightPlunderResult req = new client.protocol.PtcC2GReq_FightPlunderResult();
            req.m_wFightResult = result;
            Client.Instance.Network.Send(req);
            ShowDebugInfo("SendMsgReqFightPlunderResult");
        }
        #endregion

        #region GetRecordAward

        public void SendMsgReqGetRecordAward(ulong uniqueID, uint enemyID)
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_GetPlunderRecordAward oPtcC2GReq_GetPlunderRecordAward = new client.protocol.PtcC2GReq_GetPlunderRecordAward();
            oPtcC2GReq_GetPlunderRecordAward.m_qwUniqueID = uniqueID;
            oPtcC2GReq_GetPlunderRecordAward.m_dwEnemyID = enemyID;
            Client.Instance.Network.Send(oPtcC2GReq_GetPlunderRecordAward);
            ShowDebugInfo("SendMsgReqGetRecordAward");
        }

        /// <summary>
        /// Marks the first record with a matching unique id as claimed; an id not in the list
        /// changes no record but still updates the action points.
        /// </summary>
        public void OnMsgServerResGetRecordAward(client.protocol.PtcG2CRes_GetPlunderRecordAward msg)
        {
            ShowDebugInfo("OnMsgServerResGetRecordAward");
            ushort wResult = msg.m_wResult;
            if (wResult == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_GetRecordAward_Success"));

                for (int i = 0; i < m_PlunderInfo.m_oVecPlunderRecord.Count; i++)
                {
                    if (m_PlunderInfo.m_oVecPlunderRecord[i].m_qwUniqueID == msg.m_qwUniqueID)
                    {
                        m_PlunderInfo.m_oVecPlunderRecord[i].m_dwIsGetAward = 1;
                        break;
                    }
                }
                // The gain message appears only on an increase, for example 20 to 26 shows 6; the
                // check keeps the uint subtraction from wrapping.
                if (msg.m_dwActionPoint > m_PlunderInfo.m_dwActionPoint)
                {
                    DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("PLunder_GetEndurance_Info"), msg.m_dwActionPoint - m_PlunderInfo.m_dwActionPoint));
                }
                m_PlunderInfo.m_dwActionPoint = msg.m_dwActionPoint;
                DlgPlunderLog.singleton.RefreshRecordList();
                DlgPlunder.singleton.RefreshActionPoint();
            }
            else
            {
                ProcessErrorResult(msg.m_wResult);
            }
        }
        #endregion

        /// <summary>
        /// Maps a server result code to a localized message key and shows it as fly text. 468 and
        /// 479 also close the award dialog, 3 also tells the raid dialog, and 479 leaves the key
        /// empty so nothing is shown.
        /// </summary>
        public void ProcessErrorResult(ushort wResult)
        {
            string errDesc = string.Empty;
            switch (wResult)
            {
                case 460:
                    errDesc = "Plunder_CreateResult_NoExploreCount";
                    break;
                case 461:
                    errDesc = "Plunder_Result_NoEnoughAp";
                    break;
                case 462:
                    errDesc = "Plunder_CreateResult_AllServer_NumLimit";
                    break;
                case 463:
                    errDesc = "Plunder_Result_NotFound";
                    break;
                case 464:
                    errDesc = "Plunder_JoinResult_NotSameGuild";
                    break;
                case 465:
                    errDesc = "Plunder_JoinResult_AlreadyDefend";
                    break;
                case 466:
                    errDesc = "Plunder_JoinResult_Full";
                    break;
                case 467:
                    errDesc = "Plunder_NotFinish";
                    break;
                case 468:
                    errDesc = "Plunder_NoOutput";
                    if (DlgPlunderAward.singleton.IsVisible())
                    {
                        DlgPlunderAward.singleton.SetVisible(false);
                    }
                    break;
                case 469:
                    errDesc = "Plunder_JoinResult_MySelf";
                    break;
                case 470:
                    errDesc = "Plunder_UniqueId_NotMatch";
                    break;
                case 471:
                    errDesc = "Plunder_Record_NotFound";
                    break;
                case 472:
                    errDesc = "Plunder_Record_AlreadyGot";
                    break;
                case 473:
                    errDesc = "Plunder_Record_GetAwardFull";
                    break;
                case 474:
                    errDesc = "Plunder_Finished";
                    break;
                case 3:
                    errDesc = "Plunder_NoEnoughMoney";
                    DlgPlunder.singleton.NotifySearchNoEnoughMoney();
                    break;
                case 475:
                    errDesc = "Plunder_NotOpen";
                    break;
                case 476:
                    errDesc = "Plunder_JoinResult_NoEnoughLeftTime";
                    break;
                case 478:
                    errDesc = "Plunder_JoinResult_DefendOther";
                    break;
                case 479:
                    if (DlgPlunderAward.singleton.IsVisible())
                    {
                        DlgPlunderAward.singleton.SetVisible(false);
                    }
                    break;
                // Any other code, for example 477, shows the generic unknown-error text.
                default:
                    errDesc = "LocalName_UnknownError";
                    break;
            }
            if (!string.IsNullOrEmpty(errDesc))
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get(errDesc));
            }
        }

        /// <summary>
        /// Linear search that returns the first table row matching both types, or 0 when none
        /// matches.
        /// </summary>
        public int GetPlunderId(int plunderType, int treasureType)
        {
            for (int i = 0; i < DataPlunderManager.Instance.DataList.Count; i++)
            {
                DataPlunder data = DataPlunderManager.Instance.DataList[i];
                if (data.PlunderType == plunderType && data.TreasureType == treasureType)
                {
                    return data.PlunderId;
                }
            }
            Game.Common.MyDebuger.Log("Cant Find PlunderId");
            return 0;
        }

        /// <summary>
        /// Combines a first name and a last name, each picked at random from the rows for the
        /// treasure type. RandomRange(1, 1000) gives 1 to 999, reduced modulo the row count; for
        /// example, 500 with 7 rows picks index 3.
        /// </summary>
        public string GeneratePlunderName(int treasureType)
        {
            List<DataPlundername> dataList = DataPlundernameManager.Instance.GetDataListByTreasureType(treasureType);
            int randomIndex1 = UnityEngine.Random.RandomRange(1, 1000);
            int randomIndex2 = UnityEngine.Random.RandomRange(1, 1000);
            randomIndex1 %= dataList.Count;
            randomIndex2 %= dataList.Count;
            return dataList[randomIndex1].FirstName + dataList[randomIndex2].LastName;
        }

        /// <summary>
        /// Positions count from 1, so position 1 reads index 0.
        /// </summary>
        public client.protocol.ClientTreasureDefenser GetTreasureDefenserByPos(List<client.protocol.ClientTreasureDefenser> defenserList, int posIndex)
        {
            return GetTreasureDefenserByIndex(defenserList, posIndex - 1);
        }
        public client.protocol.ClientTreasureDefenser GetTreasureDefenserByIndex(List<client.protocol.ClientTreasureDefenser> defenserList, int index)
        {
            // An index past the end gives null rather than an exception.
            if (index < defenserList.Count)
            {
                return defenserList[index];
            }
            return null;
        }

        /// <summary>
        /// Returns 0 for an id with no table row.
        /// </summary>
        public int GetPlunderTypeById(int plunderId)
        {
            DataPlunder data = DataPlunderManager.Instance.GetDataByPlunderId(plunderId);
            if (data != null)
            {
                return data.PlunderType;
            }
            return 0;
        }

        public bool NeedIdentify(int plunderId)
        {
            return GetPlunderTypeById(plunderId) == 2;//see Plunder.xls
        }

        /// <summary>
        /// Only type 1 picks the gem sprites; every other type, including the 0 returned for an
        /// unknown id, picks the all_gem ones, and bActive chooses between the two variants.
        /// </summary>
        public string GetTreasureSpriteById(uint plunderId, bool bActive)
        {
            if (bActive)
            {
                return GetPlunderTypeById((int)plunderId) == 1 ? "gem" : "all_gem";
            }
            else
            {
                return GetPlunderTypeById((int)plunderId) == 1 ? "gem2" : "all_gem2";
            }
        }

        public string GetPlunderBackgroundSprite(uint plunderId)
        {
            return GetPlunderTypeById((int)plunderId) == 1 ? "mineBGB" : "mineBGA";
        }

        /// <summary>
        /// Orders records by descending m_dwAttackTime, so a record at time 200 sorts before one at
        /// 100.
        /// </summary>
        public int SortRecordFunc(client.protocol.PlunderRecord data1, client.protocol.PlunderRecord data2)
        {
            if (data1.m_dwAttackTime > data2.m_dwAttackTime)
            {
                return -1;
            }
            else if (data1.m_dwAttackTime < data2.m_dwAttackTime)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// True once info has arrived and any own raid, or the defended raid when there is one,
        /// shows a remaining time of 0.
        /// </summary>
        public bool CanGetAward()
        {
            if (m_bPlunderInfoInited)
            {
                if (m_PlunderInfo != null)
                {
                    for (int i = 0; i < m_PlunderInfo.m_oVecMyPlunderData.Count; i++)
                    {
                        if (m_PlunderInfo.m_oVecMyPlunderData[i].m_dwLeftTime == 0)
                        {
                            return true;
                        }
                    }
                    if (m_PlunderInfo.m_bContainDefend && m_PlunderInfo.m_oDefendPlunderData.m_dwLeftTime == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
