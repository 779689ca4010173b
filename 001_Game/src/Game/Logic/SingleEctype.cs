/*
 * Runs the client side of a single-player ectype. When the server's enter reply arrives, it
 * rebuilds the room list from DataEctype, fills each room's monsters from the message and moves
 * the player from room to room by building change-map messages locally. Update runs once per
 * frame: it advances the ectype timer, ticks the active room and the picked drop packs, and turns
 * the CanShow flags set by OnSingleEctypeEnd and the room logic into dialogs and network requests,
 * clearing each flag once it has been handled. All state lives in one shared instance, and m_Rooms
 * and m_RoomIDs are kept index-aligned. m_CurrentRoomIndex is -1 before the first room, -255 when
 * the first room in the enter reply has no monsters, and otherwise an index into both lists.
 */
using log4net;
using System;
using System.Collections.Generic;
using client.protocol;

using Game.Common;
using Game.Data;
using Game.UI;

using UnityEngine;


namespace Game.Logic
{
    sealed class SingleEctype
    {
        /// <summary>
        /// One logger shared by every instance. It is used only for the debug trace when leaving an
        /// ectype.
        /// </summary>
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(SingleEctype));

        /// <summary>
        /// The single shared instance, created eagerly. The private constructor means callers can
        /// only reach it through Instance.
        /// </summary>
        private static readonly SingleEctype m_Instance = new SingleEctype();
        public static SingleEctype Instance
        {
            get
            {
                return m_Instance;
            }
        }

        private SingleEctype()
        { 
        }

        /// <summary>
        /// Config row of the current ectype. It stays null until ClientEnterSingleEctype finds a
        /// row, and most type checks return false while it is null.
        /// </summary>
        private DataEctype Data = null;
        /// <summary>
        /// VIP row looked up by the player's VIP level on entry. RestoreHpWithItem reads its
        /// RestoreHP percentage from here.
        /// </summary>
        private DataViprestore VipData;
        /// <summary>
        /// One SingleRoom per entry in m_RoomIDs, at the same index. ClientEnterSingleEctype
        /// appends to it, so Release must clear it before the next entry.
        /// </summary>
        private List<SingleRoom> m_Rooms = new List<SingleRoom>();
        private List<int> m_RoomIDs = new List<int>();
        /// <summary>
        /// Award cards copied from the enter reply. ClientDrawOneCard hands them out in order,
        /// using m_DrawedCardNum as the cursor.
        /// </summary>
        public List<AwardCardInfo> m_SingleEctypeCard = new List<AwardCardInfo>();
        /// <summary>
        /// Index of the active room. Negative values are sentinels, so GetCurrentRoom returns null
        /// for them and Update skips ticking any room.
        /// </summary>
        private int m_CurrentRoomIndex = -1;
        /// <summary>
        /// Time.time of the last next-room request, or 0 when nothing is pending. Update uses it to
        /// detect a reply that is taking too long and to resend the request.
        /// </summary>
        private float m_fLastSendSingleNextRoomTime = 0.0f;
        /// <summary>
        /// HP and magic captured before a synthetic map change and written back after it, so the
        /// player carries them from room to room.
        /// </summary>
        private uint m_fPlayerRoleEctypeHP = 0;
        private float m_fPlayerRoleMagicValue = 0;
        private int m_EctypeID = 0;
        /// <summary>
        /// Cleared on every room change. It holds the IDs of monsters whose drops were already
        /// picked up in the current room.
        /// </summary>
        public List<uint> m_PickupedDropListMonsterID = new List<uint>();
        /// <summary>
        /// Drop packs that are still animating or alive. Update ticks them and removes each one
        /// once its WillRelease is set.
        /// </summary>
        public List<SingleDropPack> m_PickedPacks = new List<SingleDropPack>();
  
        public int EctypeID
        {
            get
            {
                return m_EctypeID;
            }
        }

        public bool CanShowTimeLimitModeEnd
        {
            get;
            set;
        }

        public bool CanShowOneLifeSurviveModeEnd
        {
            get;
            set;
        }

        public bool CanShowCorpseDemonModeEnd
        {
            get;
            set;
        }

        public bool CanShowFestivalModeEnd
        {
            get;
            set;
        }

        public bool CanShowingSingleEctypeDeadDlg
        {
            get;
            set;
        }

        public bool CanShowSingleEctypeFail
        {
            get;
            set;
        }

        public bool CanShowSingleEctypeRoomPass
        {
            get;
            set;
        }

        public bool CanShowSingleEctypeFailNoticeDlg
        {
            get;
            set;
        }

        public bool CanShowSingleEctypeAwardDlg
        {
            get;
            set;
        }

        public bool CanShowSingleEctypeDrawAwardCardDlg
        {
            get;
            set;
        }

        public bool SingleEctypeSucceed
        {
            get;
            set;
        }

        public bool SingleEctypeFail
        {
            get;
            set;
        }

        public EMsgResult SingleEctypeFailReason
        {
            get;
            set;
        }
		
		/// <summary>
		/// Set only in ClientEnterSingleEctype, from Data.Type. OnSingleEctypeEnd uses it to route
		/// time-limit and one-life endings to their own result screen.
		/// </summary>
		public EctypeType m_EctypeType = EctypeType.Normal;

        public bool FirstPassFlag
        {
            get;
            set;
        }

        public bool ThreeStarPassFlag
        {
            get;
            set;
        }

        public float SingleEctypeTime
        {
            get;
            set;
        }

        /// <summary>
        /// Cursor into m_SingleEctypeCard. It counts the cards already drawn and is reset to 0 by
        /// Release and Reset.
        /// </summary>
        public int m_DrawedCardNum = 0;

        /// <summary>
        /// Survival time only grows while the map is not loading and the player is alive.
        /// SingleEctypeTime, by contrast, keeps counting during death.
        /// </summary>
        public int m_nKillCount = 0;
        public float m_SurviveTime = 0.0f;
		
		
		
        /// <summary>
        /// Seconds left in the active room, truncated toward zero. With no active room or a
        /// negative remaining time it reports 0; for example, 12.8 gives 12.
        /// </summary>
        public int RoomRemainTime
        {
            get
            {
                int RemainTime = 0;

                SingleRoom Room = GetCurrentRoom();
                if (Room != null && Room.RemainTime >= 0)
                {
                    RemainTime = (int)Room.RemainTime;
                }

                return RemainTime;
            }
        }

        /// <summary>
        /// Initialises every room that currently exists. It does nothing before
        /// ClientEnterSingleEctype has created rooms.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < m_Rooms.Count; i++)
            {
                m_Rooms[i].Init();
            }
        }


        /// <summary>
        /// Destroys the room and pack objects and empties their lists, so the next
        /// ClientEnterSingleEctype starts from zero rooms. It does not touch the progress flags or
        /// counters, which is the job of Reset.
        /// </summary>
        public void Release()
        {            
            for (int i = 0; i < m_Rooms.Count; i++)
            {
                m_Rooms[i].Release();
            }

            m_fLastSendSingleNextRoomTime = 0.0f;

            m_Rooms.Clear();
            m_RoomIDs.Clear();

            for (int i = 0; i < m_PickedPacks.Count; i++)
            {
                m_PickedPacks[i].Release();
            }

            m_PickedPacks.Clear();
            m_SingleEctypeCard.Clear();
            m_DrawedCardNum = 0;
        }

        /// <summary>
        /// Resets per-run progress, timers and every dialog flag, but keeps the room objects. Rooms
        /// must already exist for their own Reset to run, which is why
        /// OnSingleEctypeStartAfterChangeMap calls this after ClientEnterSingleEctype.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < m_Rooms.Count; i++)
            {
                m_Rooms[i].Reset();
            }

            m_fLastSendSingleNextRoomTime = 0.0f;
            SingleEctypeTime = 0.0f;
            m_SurviveTime = 0.0f;

            m_nKillCount = 0;
            m_CurrentRoomIndex = -1;
            m_fPlayerRoleEctypeHP = 0;
            m_fPlayerRoleMagicValue = 0;

            FirstPassFlag = false;
            ThreeStarPassFlag = false;

            SingleEctypeFail = false;
            SingleEctypeFailReason = EMsgResult.WM_MSG_RESULT_SUCCESS;
            SingleEctypeSucceed = false;
            CanShowSingleEctypeFailNoticeDlg = false;
            CanShowSingleEctypeRoomPass = false;
            CanShowSingleEctypeFail = false;
            CanShowingSingleEctypeDeadDlg = false;
            CanShowSingleEctypeAwardDlg = false;
            CanShowSingleEctypeDrawAwardCardDlg = false;
            CanShowTimeLimitModeEnd = false;
            CanShowOneLifeSurviveModeEnd = false;
            CanShowCorpseDemonModeEnd = false;
            m_DrawedCardNum = 0;

            // A fresh UnlimitDevilInfo with the flag off. OnSingleEctypeStartAfterChangeMap sets
            // the real value after Reset, so that value has to be written after this call.
            Ectype.Instance.IsUnlimitDevil = new UnlimitDevilInfo();
            Ectype.Instance.IsUnlimitDevil.UnlimitDevil = false;
        }      
        
        /// <summary>
        /// Returns the live list, not a copy, so callers that change it change the packs Update
        /// ticks.
        /// </summary>
        public List<SingleDropPack> GetPickedPacks()
        {
            return m_PickedPacks;
        }

        /// <summary>
        /// Returns null for the -1 and -255 sentinels and for any index past the room count.
        /// </summary>
        public SingleRoom GetCurrentRoom()
        {
            if (m_CurrentRoomIndex < 0 || m_CurrentRoomIndex >= m_Rooms.Count)
            { 
                return null;
            }
            return m_Rooms[m_CurrentRoomIndex];
        }

        public int GetCurrentRoomIndex()
        {
            return m_CurrentRoomIndex;
        }

        //鬼魂公寓获得的经验值
        public int GetCorpseDemonLevelUpEctypeExp(int EctypeID)
        {
            // Uses only the first matching row. No rows means 0, and OnSingleEctypeEnd reads 0 as
            // "not a corpse-demon ectype".
            List<DataRandectypebasic> DataList = DataRandectypebasicManager.Instance.GetDataListByEctypeID(EctypeID);
            if (DataList.Count > 0)
            { 
                return DataList[0].ImpExp;
            }
            return 0;
        }

        //是否是普通副本
        public Boolean IsNormalEctype()
        {
            // Chapter above 0, or ectype ID 99, counts as normal. With Data set, exactly one of
            // this and IsActivityEctype is true; with no Data, both are false.
            if (Data!=null)
            { 
                if (Data.Chapter>0 || Data.EctypeID==99)
                {
                    return true;
                }
            }

            return false;
        }
        //是否是活动副本
        public Boolean IsActivityEctype()
        {
            // Exact complement of IsNormalEctype whenever Data is set: chapter 0 and an ID other
            // than 99.
            if ( Data != null)
            {
                if (Data.Chapter == 0 && Data.EctypeID != 99)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The pet-boss, festival and cleft checks each test a single Data.Type value and are false
        /// while Data is null.
        /// </summary>
        public Boolean IsPetBossEctype()
        {
            if (this.Data !=null)
            { 
                if (this.Data.Type == 7)
                {
                    return true;
                }
            }
            return false;
        }

        public Boolean IsFestivalActivityEctype()
        {
            if (this.Data != null)
            {
                if (this.Data.Type == 8)
                {
                    return true;
                }
            }

            return false;
        }

        public Boolean IsCleftEctype()
        {
            if (this.Data != null)
            {
                if (this.Data.Type == 10)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stores the ID even when it is 0 or negative, but builds rooms only for a positive ID
        /// that has a config row. Rooms are appended to m_Rooms, so Release must run first.
        /// </summary>
        public void ClientEnterSingleEctype(int nEctypeID)
        {
            m_EctypeID = nEctypeID;
            if (nEctypeID > 0)
            {
                Data = DataEctypeManager.Instance.GetDataByEctypeID(nEctypeID);
                // Reads the player's current VIP level at entry time. A later level change does
                // not refresh this row.
                VipData = DataViprestoreManager.Instance.GetDataByVIPLv(PlayerRole.Instance.VipLv);

                if (Data != null)
                {
                    // Copies the revive limit into Ectype, which counts it down. Deaths are later
                    // computed as total revive time minus this remaining count.
                    Ectype.Instance.ReliveTime = Data.ReviveLimit;
                    DlgEctypeEntry.singleton.EctypeData = Data;
                    
                    // Copies the configured room order. Its indices define room order for the
                    // whole run and must match the m_Rooms order built below.
                    m_RoomIDs = new List<int>(Data.RoomList.ToArray());
                    foreach (int RoomID in m_RoomIDs)
                    {
                        SingleRoom Room = new SingleRoom(this);
                        m_Rooms.Add(Room);
                        // The room is added to the list before ClientCreateSingleRoom runs, so the
                        // list holds it even if that call does not finish.
                        Room.ClientCreateSingleRoom(RoomID);
                    }

                    // Only three Data.Type values get their own mode. Every other value, including
                    // those tested by the pet-boss, festival and cleft checks, becomes Normal.
                    switch (Data.Type)
                    {
                        case 1: //普通副本
                            m_EctypeType = EctypeType.Normal;
                            break;
                        case 3: //限时模式
                            m_EctypeType = EctypeType.TimeLimit;
                            break;
                        case 4: //一命模式
                            m_EctypeType = EctypeType.OneLifeSurvival;
                            break;
                        default:
                            m_EctypeType = EctypeType.Normal;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the server's enter reply to rooms already built by ClientEnterSingleEctype. It
        /// needs m_RoomIDs and m_Rooms filled, because it looks rooms up by ID.
        /// </summary>
        private void ClientSetSingleEctypeLogicData(PtcG2CRes_EnterSingleEctype msg)
        {   
            Ectype.Instance.m_bSingleEctype = true;
            // Adds to the timer instead of setting it. The caller has just run Reset, so the timer
            // resumes from the server-reported time.
            SingleEctypeTime += msg.m_dwTotalTime;
            m_CurrentRoomIndex = -1;


            // Only the first room entry in the reply decides where the player starts.
            if (msg.m_oVecRoomMonsterList.Count > 0)
            {
                if (msg.m_oVecRoomMonsterList[0].m_oVecMonsterList.Count > 0)
                {
                    m_CurrentRoomIndex = m_RoomIDs.IndexOf((int)(msg.m_oVecRoomMonsterList[0].m_dwRoomID));
                    // Stepping back one index lets the caller open the room with index
                    // m_CurrentRoomIndex + 1. Example: if the first room ID is at index 2, the
                    // index becomes 1 and the caller opens room 2, which also avoids the "same
                    // room" early return in OnEctypeNextRoomAfterChangeMap.
                    m_CurrentRoomIndex -= 1;
                }
                else if (msg.m_oVecRoomMonsterList[0].m_oVecMonsterList.Count == 0)
                {
                    // A value below -1 tells OnSingleEctypeStartAfterChangeMap to go straight to
                    // the ending flow instead of opening a room.
                    m_CurrentRoomIndex = -255;
                }
            }
            else
            {
                MyDebuger.LogError("PtcG2CRes_EnterSingleEctype Message ERROR! No m_oVecRoomMonsterList");
            }           

            // Rebuilds monster lists only for rooms named in the reply. IDs not found in m_RoomIDs
            // give -1 and are skipped by the range check.
            for (int idx = 0; idx  < msg.m_oVecRoomMonsterList.Count; idx ++)
            {
                int roomidx = m_RoomIDs.IndexOf((int)(msg.m_oVecRoomMonsterList[idx].m_dwRoomID));

                if (roomidx >= 0 && roomidx < m_Rooms.Count)
                {
                    // Clearing the list and resetting its read index means a repeated reply
                    // replaces the old monsters instead of appending duplicates.
                    m_Rooms[roomidx].m_MonsterIDList.Clear();
                    m_Rooms[roomidx].m_MonsterIDListIndex = 0;

                    for (int midx = 0; midx < msg.m_oVecRoomMonsterList[idx].m_oVecMonsterList.Count; midx ++)
                    {
                        SingleRoom.LogicMonsterStr lms = new SingleRoom.LogicMonsterStr();
                        lms.monsterID = msg.m_oVecRoomMonsterList[idx].m_oVecMonsterList[midx].m_dwCharID;
                        lms.csvID = msg.m_oVecRoomMonsterList[idx].m_oVecMonsterList[midx].m_dwCsvID;
                        lms.droppackID = msg.m_oVecRoomMonsterList[idx].m_oVecMonsterList[midx].m_dwDropID;
                        lms.MaxHP = msg.m_oVecRoomMonsterList[idx].m_oVecMonsterList[midx].m_dwMaxHP;
                        lms.Level = msg.m_oVecRoomMonsterList[idx].m_oVecMonsterList[midx].m_dwLevel;
                        m_Rooms[roomidx].m_MonsterIDList.Add(lms);
                    }
                }
            }

            // Copies the card list so later changes to the message do not reach
            // m_SingleEctypeCard. The preview dialog gets the copy.
            m_SingleEctypeCard = new List<AwardCardInfo>(msg.m_oVecDrawCards.ToArray());

            DlgAwardCard.singleton.InitPreViewCardInfo(m_SingleEctypeCard);

            // The server sends these as bytes; any non-zero value counts as set.
            FirstPassFlag = (msg.m_btFirstPass == 0) ? false : true;
            ThreeStarPassFlag = (msg.m_btThreeStarPass == 0) ? false : true;

            // Runs after the monster lists are filled, so each room resets its logic steps against
            // its new monsters.
            for (int idx = 0; idx < m_Rooms.Count; idx++)
            {
                m_Rooms[idx].ClientResetSingleRoomLogicStep(m_RoomIDs[idx]);
            }

            // Replaces the player's combat values with those the server reports for this ectype.
            // Each unsigned value is cast to int.
            PlayerRole.Instance.ResetPlayerKeyValue();
            PlayerRole.Instance.HurtAttack = (int)msg.m_oPlayerKeyData.m_dwAttack;
            PlayerRole.Instance.HurtDefense = (int)msg.m_oPlayerKeyData.m_dwDefense;
            PlayerRole.Instance.HurtDestroy = (int)msg.m_oPlayerKeyData.m_dwBreak;
            PlayerRole.Instance.HurtDodge = (int)msg.m_oPlayerKeyData.m_dwDodge;
            PlayerRole.Instance.HurtHit = (int)msg.m_oPlayerKeyData.m_dwHitOdds;
            PlayerRole.Instance.HurtMaxHP = (int)msg.m_oPlayerKeyData.m_dwHPMax;
            PlayerRole.Instance.HurtCriticalOdds = (int)msg.m_oPlayerKeyData.m_dwCrit;
            PlayerRole.Instance.HurtCriticalOddsSub = (int)msg.m_oPlayerKeyData.m_dwCritSub;            
        }

        /// <summary>
        /// Entry point for the server's enter reply. Result 0 builds and starts the ectype; any
        /// other result shows the matching error and leaves the current state as it is.
        /// </summary>
        public  void OnSingleEctypeStartAfterChangeMap(PtcG2CRes_EnterSingleEctype msg)
        {
            if (msg.m_wResult == 0)
            {
                //气势回馈，计算魔法值                
                PlayerRole.Instance.m_ChangedMap = true;
                if (PlayerRole.Instance.CorpseDemonEffect.EffectType == 5)
                {
                    // Magic starts at the effect parameter as a percentage of 1000. For example, a
                    // parameter of 50 gives 50 × 0.01 × 1000 = 500.
                    PlayerRole.Instance.MagicValue = PlayerRole.Instance.CorpseDemonEffect.EffectParameter * 0.01f * 1000.0f;
                }
                else
                { 
                    PlayerRole.Instance.MagicValue = 0.0f;
                }

                
                Dlg_MessageBox.singleton.SetVisible(false);                             
                // Release, then enter, then Reset must run in this order. Release empties the room
                // list so rooms do not pile up, ClientEnterSingleEctype builds rooms that Reset
                // can then reset, and Reset clears last run's flags and timers.
                Release();
                ClientEnterSingleEctype(msg.m_wEctypeID);     
                Reset();
                // Written after Reset, because Reset overwrites IsUnlimitDevil with a fresh object
                // whose flag is off.
                if (Data != null)
                {
                    Ectype.Instance.IsUnlimitDevil = new UnlimitDevilInfo();
                    Ectype.Instance.IsUnlimitDevil.UnlimitDevil = Data.UnlimitMagic;
                }

                if (IsFestivalActivityEctype())
                {
                    FestivalActivity.Instance.m_bInEctype = true;
                    FestivalActivity.Instance.SetCheckCombo();
                }

                // Requires Data and the rooms built above. It also sets m_CurrentRoomIndex, which
                // the branches below test.
                ClientSetSingleEctypeLogicData(msg);

                Game.Common.Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);             
                Game.Common.Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);                     
                DlgMe.singleton.ShowEctypeTime = true;
                PlayerRole.Instance.ShowHp = false;
                PlayerRole.Instance.ShowHeadInfo = true;
                Ectype.Instance.SetEctypeID(msg.m_wEctypeID);

                // Starting HP and magic snapshot. OnEctypeNextRoomAfterChangeMap takes a new one
                // before each room change.
                m_fPlayerRoleEctypeHP = PlayerRole.Instance.HpMax;
                m_fPlayerRoleMagicValue = PlayerRole.Instance.MagicValue;

                if (Data!=null)
                { 
                    DlgEctypeWorld.singleton.AddEctypeLevelTime(Data.Chapter, Data.SelectUIID-1, Data.Mode-1);
                }

                // This branch runs when the -255 sentinel was set, meaning the first room in the
                // reply has no monsters. It moves the player to the last room's map, queues the
                // award-card dialog unless this is a pet-boss ectype, ends the run as a success
                // and returns, so no room logic starts.
                if (m_CurrentRoomIndex < -1)
                {
                    Game.Common.Singleton<Local>.singleton.EctypeId = msg.m_wEctypeID;
                    DlgEctypeWorld.singleton.m_EctypeChapter = Data.Chapter;
                    DlgEctypeWorld.singleton.m_SelectedLevel = Data.SelectUIID - 1;
                    DlgEctypeWorld.singleton.m_EctypeDifficulty = Data.Mode - 1;

                    SingleRoom room = m_Rooms.Count > 0 ? m_Rooms[m_Rooms.Count - 1] : null;

                    if (room != null)
                    {
                        PtcG2CNtf_ChangeMap p = new PtcG2CNtf_ChangeMap();
                        // The template ID comes from the first room in the reply, while the map ID
                        // and start position come from the last configured room.
                        p.m_wTemplateID = (ushort)msg.m_oVecRoomMonsterList[0].m_dwRoomID;
                        p.m_dwID = (uint)room.MapID;
                        p.m_bIsDevil = false;
                        p.m_btDir = (byte)(room.RoomData.Face == 1 ? 1 : 0);
                        p.m_wMagicValue = 0;
                        p.m_dwRandomSeed = 0;
                        p.m_fPosX = room.RoomData.StartPosX;
                        p.m_fPosY = room.RoomData.StartPosY;

                        MsgHandler.Instance.OnMsgServerChangeMap(p);
                        CharacterManager.Instance.OnMyCorpseDemonEnterSight();
                        if (IsPetBossEctype() == false)
                        {
                            CanShowSingleEctypeDrawAwardCardDlg = true;
                        }
                        //加载置顶卡牌
                        DlgAwardCard.singleton.Reset();                        
                        SingleEctype.Instance.OnSingleEctypeEnd(true);
                        return;
                    }
                }
                else if (m_CurrentRoomIndex > -1)
                {
                    Game.Common.Singleton<Local>.singleton.EctypeId = msg.m_wEctypeID;
                    DlgEctypeWorld.singleton.m_EctypeChapter = Data.Chapter;
                    DlgEctypeWorld.singleton.m_SelectedLevel = Data.SelectUIID - 1;
                    DlgEctypeWorld.singleton.m_EctypeDifficulty = Data.Mode - 1;
                }

                RolePetNew.Instance.PreloadFightPet(msg.m_oVecPetAttrList);
                // With the usual -1 index this opens the room just before which the server placed
                // the player; see the decrement in ClientSetSingleEctypeLogicData.
                OnEctypeNextRoomAfterChangeMap((uint)m_RoomIDs[m_CurrentRoomIndex + 1]);

                if (Data != null)
                {
                    // Auto-fight shows on a first clear, or on a repeat clear when the ectype
                    // allows first-time auto battle, and only if AntoBattle is on. Example:
                    // FirstPassFlag true with FirstTimeAntoBattle false gives false.
                    Boolean showAu = ((FirstPassFlag == true) && (Data.FirstTimeAntoBattle == true) || (FirstPassFlag == false)) ? true : false;
                    EctypeFightAssistant.Instance.CanShowAutoFight = (Data.AntoBattle == false) ? false : showAu; 
                }
            }
            else
            {
                // Each known limit result shows its own message or dialog and returns. Any other
                // code falls through to the generic error handler at the end.
                if ((ushort)(EMsgResult.WM_LIMIT_UNLOCKED) == msg.m_wResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorUnLock"));
                    return;
                }

                if ((ushort)(EMsgResult.WM_LIMIT_UNPASSENTYPE) == msg.m_wResult)
                {
                    DlgEctypeLevel.singleton.SetVisible(true);
                    return;
                }

                if ((ushort)(EMsgResult.WM_LIMIT_TEAMMAN_CANENTER) == msg.m_wResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorTeam"));
                    return;
                }

                if ((ushort)(EMsgResult.WM_LIMIT_MYMIN_FIGHTING) == msg.m_wResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") + LocalString.Instance.Get("LocalName_Ectype_ErrorPower"));
                    return;
                }

                if ((ushort)(EMsgResult.WM_LIMIT_MYMIN_VIPLEVEL) == msg.m_wResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") + LocalString.Instance.Get("LocalName_Ectype_ErrorVip"));
                    return;
                }

                if ((ushort)(EMsgResult.WM_LIMIT_MYMIN_ENTERTIMES) == msg.m_wResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") + LocalString.Instance.Get("LocalName_Ectype_ErrorTimes"));
                    return;
                }

                if ((ushort)(EMsgResult.WM_LIMIT_MYMIN_LIMITEDLEVEL) == msg.m_wResult)
                {
                    DlgEctypeCriteria.singleton.ShowEctypeCriteria(false, true, false);
                    return;
                }

                if ((ushort)(EMsgResult.WM_LIMIT_MYMIN_RECOMMENDEDPOWER) == msg.m_wResult)
                {
                    DlgEctypeCriteria.singleton.ShowEctypeCriteria(false, false, true);
                    return;
                }

                if ((ushort)EMsgResult.WM_LIMIT_MYMIN_HAVEANDDESTRINT == msg.m_wResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") + LocalString.Instance.Get("LocalName_Ectype_ErrorItem"));
                    return;
                }

                if ((ushort)EMsgResult.WM_LIMIT_MYMIN_BAGCELL == msg.m_wResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") + LocalString.Instance.Get("LocalName_Ectype_ErrorNotEnoughBag"));
                    return;
                }

                if ((ushort)EMsgResult.ERR_ENTER_QUEST_SINGLE_ECTYPE_FAILED == msg.m_wResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNoTask"));
                    return;
                }

                if ((ushort)(EMsgResult.WM_CLEFT_OPEN_MONSTER) == msg.m_wResult)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Cleft_MonsterRefresh"));
                    return;
                }

                // Fallback for result codes not listed above.
                MsgManager.Instance.ProcessErrorMsg((EMsgResult)msg.m_wResult);
            }
        }

        /// <summary>
        /// Switches to the room with the given ID by building a change-map message locally. It
        /// ignores unknown IDs and repeats of the current room, so a duplicate notification does
        /// nothing.
        /// </summary>
        public void OnEctypeNextRoomAfterChangeMap(uint nextroomid)
        {             
            MyDebuger.Log("NextRoomAfterChangeMap roomid = " + nextroomid);
            if (IsFestivalActivityEctype())
            {
                FestivalActivity.Instance.SetCheckCombo();
            }

            // Clears the per-room state and the pending next-room timestamp. Clearing the
            // timestamp is what stops Update's reconnect timer once the server has answered.
            m_PickupedDropListMonsterID.Clear();
            m_fLastSendSingleNextRoomTime = 0.0f;

            int CurrentRoomIndex = -1;
            int i;
            for (i = 0; i < m_RoomIDs.Count; i++ )
            {
                if (m_RoomIDs[i] == (int)nextroomid)
                {
                    CurrentRoomIndex = i;
                    break;
                }                
            }

            // The ID is not in this ectype's room list. It is logged, and nothing changes.
            if (CurrentRoomIndex == -1)
            {
                MyDebuger.LogError("SingleEctypeNextRoom nextroomid error !! roomid = " + nextroomid);
                return;
            }

            // Already in this room, so rebuilding it again is skipped.
            if (m_CurrentRoomIndex == CurrentRoomIndex)
            {
                return;
            }
            
            DlgJoyStick2Dynamic.singleton.ShowGoIcon(false);
            // The range check skips deactivation when the index is still a negative sentinel.
            if (m_CurrentRoomIndex >= 0 && m_CurrentRoomIndex < m_Rooms.Count)
            {
                m_Rooms[m_CurrentRoomIndex].SetInactive();
            }

            m_CurrentRoomIndex = CurrentRoomIndex;
            // HP and magic are saved before the map change and written back after it, so the
            // player keeps them across the move.
            m_fPlayerRoleEctypeHP = PlayerRole.Instance.Hp;
            m_fPlayerRoleMagicValue = PlayerRole.Instance.MagicValue;


            PtcG2CNtf_ChangeMap p = new PtcG2CNtf_ChangeMap();
            p.m_wTemplateID = (ushort)nextroomid;
            // GetCurrentRoom uses the index just set above, so it returns the new room and is not
            // null here.
            p.m_dwID = (uint)GetCurrentRoom().MapID;
            p.m_bIsDevil = PlayerRole.Instance.m_BeDevil;
            p.m_btDir = (byte)((GetCurrentRoom().RoomData.Face == 1) ? 1 : 0);
            p.m_wMagicValue = (ushort)PlayerRole.Instance.MagicValue;
            // Seed is a whole number from 0 to 1000, taken from Unity's random value between 0 and
            // 1.
            p.m_dwRandomSeed = (uint)(UnityEngine.Random.value * 1000);
            p.m_fPosX = GetCurrentRoom().RoomData.StartPosX;
            p.m_fPosY = GetCurrentRoom().RoomData.StartPosY;
            MsgHandler.Instance.OnMsgServerChangeMap(p);
            RolePetNew.Instance.CreateAllFightPet();
            CharacterManager.Instance.OnMyCorpseDemonEnterSight();
            // The map change may have cleared the ectype's players, so the player role is added
            // again before HP and magic are restored.
            Ectype.Instance.AddPlayer(PlayerRole.Instance);

            PlayerRole.Instance.Hp = m_fPlayerRoleEctypeHP;
            PlayerRole.Instance.MagicValue = m_fPlayerRoleMagicValue;

            // The new room is reset, marked active and then started. Update ticks only the room at
            // m_CurrentRoomIndex.
            m_Rooms[m_CurrentRoomIndex].Reset();
            m_Rooms[m_CurrentRoomIndex].m_bActive = true;
            m_Rooms[m_CurrentRoomIndex].StartSingleRoomLogicStep();
        }

        /// <summary>
        /// Handles the player leaving early. It restores normal game speed, closes the ectype
        /// dialogs, tears down the ectype and moves the player to the city and position the server
        /// gave.
        /// </summary>
        public void OnMsgSingleEctypeLeave(PtcG2CRes_LeaveSingleEctype msg)
        {
            m_Log.DebugFormat("[LossNpc]OnMsgSingleEctypeLeave mapid:{0}", msg.m_dwCityID);


            // Puts Unity's time scale back to 1 and the fixed step back to 0.033 seconds, since
            // the ectype may have changed them.
            Time.timeScale = 1.0f;
            Time.fixedDeltaTime = 0.033f;

            DlgAwardCard.singleton.SetVisible(false);
            DlgEctypeTp.singleton.SetVisible(false);
            DlgEctypeDie.singleton.SetVisible(false);
            DlgEctypeResurgence.singleton.SetVisible(false);
            // Must run before the map change: it calls Release and removes all characters, so the
            // city loads without leftover ectype objects.
            PlayerRoleLeaveSingleEctypeToMainCity();
            Game.Common.Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);

            PtcG2CNtf_ChangeMap p = new PtcG2CNtf_ChangeMap();
            p.m_dwID = msg.m_dwCityID;
            p.m_bIsDevil = false;
            p.m_btDir = (byte)(PlayerRole.Instance.m_bfaceRight ? 1 : 0);
            p.m_wMagicValue = 0;
            p.m_dwRandomSeed = (uint)(UnityEngine.Random.value * 1000);
            p.m_fPosX = msg.m_fPosX;
            p.m_fPosY = msg.m_fPosY;          
            MsgHandler.Instance.OnMsgServerChangeMap(p);
            // A blank leave reply is passed in, so the rest of the return-to-city handling runs
            // the same way as for a normal leave.
            Ectype.Instance.OnReturnMainCityAfterChangeMap(new PtcG2CRes_LeaveEctype());
        }

        /// <summary>
        /// Handles the server ending the ectype. It follows the same teardown and city change as
        /// OnMsgSingleEctypeLeave, and also hides the pattern and pet result dialogs.
        /// </summary>
        public void OnMsgSingleEctypeEnd(PtcG2CRes_EndSingleEctype msg)
        {
            MyDebuger.Log("Retuan to main CityID = " + msg.m_dwCityID);

            DlgAwardCard.singleton.SetVisible(false);
            DlgEctypeTp.singleton.SetVisible(false);
            DlgEctypeDie.singleton.SetVisible(false);
            DlgEctypeResurgence.singleton.SetVisible(false);
            DlgEctypePattern.singleton.SetVisible(false);
            DlgDevilPetResult.singleton.SetVisible(false);
            

            PlayerRoleLeaveSingleEctypeToMainCity();
            Game.Common.Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);

            PtcG2CNtf_ChangeMap p = new PtcG2CNtf_ChangeMap();
            p.m_dwID = msg.m_dwCityID;
            p.m_bIsDevil = false;
            p.m_btDir = (byte)(PlayerRole.Instance.m_bfaceRight ? 1 : 0);
            p.m_wMagicValue = 0;
            p.m_dwRandomSeed = (uint)(UnityEngine.Random.value * 1000);
            p.m_fPosX = msg.m_fPosX;
            p.m_fPosY = msg.m_fPosY; 
            MsgHandler.Instance.OnMsgServerChangeMap(p);
            Ectype.Instance.OnReturnMainCityAfterChangeMap(new PtcG2CRes_LeaveEctype());
        }

        /// <summary>
        /// Shared teardown for leave and end. It turns the player back from devil form, resets the
        /// player's work manager, releases the rooms and packs, removes every character and clears
        /// the ectype ID.
        /// </summary>
        public void PlayerRoleLeaveSingleEctypeToMainCity()
        {                   
            if (PlayerRole.Instance.m_BeDevil)
            {
                PlayerRole.Instance.ChangeBackFromDevil();
            }

            PlayerRole.Instance.WorkMgr.Reset();
            Release();

            Ectype.Instance.ClearAllPlayer();
            CharacterManager.Instance.RemoveAll();
            Game.Common.Singleton<Local>.singleton.EctypeId = 0;
        }

        /// <summary>
        /// Works out which ending screen applies and raises its flag; Update shows it on a later
        /// frame. Checks run in order and the first match returns: festival, cleft, corpse-demon
        /// experience, one-life (only on success or timeout), time-limit, pet boss, then the normal
        /// star and award path.
        /// </summary>
        public void OnSingleEctypeEnd(Boolean bSuccess)
        {
            EctypeFightAssistant.Instance.Stop();
            Ectype.Instance.m_AwardItems.Clear();

            // Stops every room's logic, including rooms the player never reached.
            foreach (SingleRoom room in m_Rooms)
            {
                room.SetInactive();
            }

            if (IsFestivalActivityEctype())
            {
                FestivalActivity.Instance.FestivalEctypeEnd(m_EctypeID, bSuccess);
                CanShowSingleEctypeFailNoticeDlg = false;
                if (bSuccess)
                {
                    SingleEctypeSucceed = true;
                }
                else
                {
                    SingleEctypeFail = true;
                }
                CanShowFestivalModeEnd = true;
                return;
            }

            if (IsCleftEctype())
            {
                DlgCleftResult.singleton.ShowResult(bSuccess);
                CanShowSingleEctypeFailNoticeDlg = false;
                if (bSuccess)
                {
                    SingleEctypeSucceed = true;
                }
                else
                {
                    SingleEctypeFail = true;
                }
                CanShowFestivalModeEnd = true;
                return;
            }

            // A non-zero experience value from the random-ectype table sends this run to the pet
            // result dialog instead of the normal result.
            int LevelUpEctypeExp = GetCorpseDemonLevelUpEctypeExp(m_EctypeID);

            if (LevelUpEctypeExp > 0)
            {
                DlgDevilPetResult.singleton.SetSuccess(bSuccess);
                DlgDevilPetResult.singleton.SetExp(LevelUpEctypeExp);
                CanShowCorpseDemonModeEnd = true;
                return;
            }

            // A one-life run that failed for a reason other than timeout skips this and falls
            // through to the checks below.
            if (SingleEctypeFailReason == EMsgResult.WM_ECTYPE_TIMEOUT || bSuccess)
            {
                if (m_EctypeType == EctypeType.OneLifeSurvival)
                {
                    CanShowOneLifeSurviveModeEnd = true;//一命固定显示结算界面
                    return;
                }
                
            }

            if (m_EctypeType == EctypeType.TimeLimit)
            {
                CanShowTimeLimitModeEnd = true;//限时固定显示结算界面
                return;
            }

            if (IsPetBossEctype())
            {
                RolePetNew.Instance.PetEctypeEnd(this.Data.EctypeID, bSuccess);
                CanShowSingleEctypeFailNoticeDlg = false;
                if (bSuccess)
                {
                    SingleEctypeSucceed = true;
                }
                else
                {
                    SingleEctypeFail = true;
                }
                return;
            }

            // For a normal win, stars and awards are computed only when the mode is neither
            // time-limit nor one-life. Either way the run is marked as succeeded.
            if (bSuccess)
            {
                uint DeadCount;
                uint TemporaryEctypeStar;
                if (m_EctypeType != EctypeType.TimeLimit && m_EctypeType != EctypeType.OneLifeSurvival)
                {
                    // Deaths are revives used: total revive allowance minus what remains, floored
                    // at 0. For example, an allowance of 3 with 1 left gives 2.
                    DeadCount = (uint)Mathf.Max(0, Ectype.Instance.GetEctypeTotalReliveTime() - Ectype.Instance.ReliveTime);
                    TemporaryEctypeStar = 1;
                    // For Data.Type 0 or 1: no deaths and under the 3-star time gives 3 stars,
                    // either one alone gives 2, and neither gives 1. Example: no deaths and 95 s
                    // against a 90 s limit gives 2.
                    if (this.Data.Type == 0 || this.Data.Type == 1) //不是限时模式和单命模式和175话九级及其剧情副本
                    {
                        if (DeadCount == 0 && SingleEctypeTime < this.Data.Star3_Time)
                        {
                            TemporaryEctypeStar = 3;
                        }
                        else if (DeadCount == 0)
                        {
                            TemporaryEctypeStar = 2;
                        }
                        else if (SingleEctypeTime < this.Data.Star3_Time)
                        {
                            TemporaryEctypeStar = 2;
                        }
                    }
                    else //限时模式和单命模式
                    {
                        // Other types go by time only: under Star3_Time gives 3, under Star2_Time
                        // gives 2, and anything else stays at 1.
                        if (SingleEctypeTime < this.Data.Star3_Time)
                        {
                            TemporaryEctypeStar = 3;
                        }
                        else if (SingleEctypeTime < this.Data.Star2_Time)
                        {
                            TemporaryEctypeStar = 2;
                        }
                    }
                    Ectype.Instance.SetEctypeStar(TemporaryEctypeStar);
                    // The elapsed time is truncated to whole seconds.
                    Ectype.Instance.SetEctypeTime((uint)SingleEctypeTime);
                    
                    // Awards depend on the stars just computed, so this has to follow the star
                    // calculation.
                    Ectype.Instance.m_AwardItems = new List<ClientItemBrief>(Ectype.Instance.GetAwardItem(TemporaryEctypeStar).ToArray());      

                    if (FirstPassFlag)
                    {
                        DlgBase<DlgEctypeWin, DlgEctypeWinBehaviour>.singleton.FirstPass = true;
                    }
                    else
                    {
                        DlgBase<DlgEctypeWin, DlgEctypeWinBehaviour>.singleton.FirstPass = false;
                    }

                    // The three-star marker is shown only when the server reported the three-star
                    // pass and this run actually earned 3 stars.
                    if (ThreeStarPassFlag && TemporaryEctypeStar == 3)
                    {
                        DlgBase<DlgEctypeWin, DlgEctypeWinBehaviour>.singleton.ThreeStarPass = true;
                    }
                    else
                    {
                        DlgBase<DlgEctypeWin, DlgEctypeWinBehaviour>.singleton.ThreeStarPass = false;
                    }

                    // Update acts on this flag: it sends the final next-room request and opens the
                    // win dialog.
                    CanShowSingleEctypeAwardDlg = true;

                }
            
                SingleEctypeFail = false;
                SingleEctypeSucceed = true;
            }            
            else
            {
                // Update picks this up to pay the failure awards and show the failure dialog.
                SingleEctypeFail = true;
                CanShowSingleEctypeFail = true;
            }
        }

        /// <summary>
        /// Uses a free restore first, then a VIP restore. The heal is still applied when both
        /// counts are 0.
        /// </summary>
        public void RestoreHpWithItem()
        {        
            if (Ectype.Instance.m_FreeRestoreTimes > 0)
            {
                --Ectype.Instance.m_FreeRestoreTimes;
            } 
            else if(Ectype.Instance.m_VipRestoreTimes > 0)
            {
                --Ectype.Instance.m_VipRestoreTimes;
            }

   
            DlgJoyStick2.singleton.ResetItemCount();

            // The heal is the VIP percentage of max HP. Example: 30% of 1000 gives 300; at 900 HP
            // it is clamped to 100 so HP stops at the maximum.
            float RestoreHP = VipData.RestoreHP * 0.01f * PlayerRole.Instance.HpMax;  
            if (RestoreHP > 0)
            {
                uint Hp = (uint)RestoreHP;
                if (PlayerRole.Instance.Hp + Hp > PlayerRole.Instance.HpMax)
                {
                    Hp = PlayerRole.Instance.HpMax - PlayerRole.Instance.Hp;
                }
                PlayerRole.Instance.Hp = PlayerRole.Instance.Hp + Hp;
                // A heal clamped to 0 at full HP shows no floating text.
                if (Hp > 0)
                {
                    DlgFlyText.singleton.AddFlyText(Hp.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Cure);
                }
            }        
        }

        /// <summary>
        /// Each call moves the next award card into the draw dialog, with the card ID set to its
        /// index. With 3 cards, the calls give IDs 0, 1 and 2; a fourth call does nothing.
        /// </summary>
        public void ClientDrawOneCard()
        {
            if (m_SingleEctypeCard.Count > 0 && m_DrawedCardNum >= 0 && m_DrawedCardNum < m_SingleEctypeCard.Count)
            {
                ClientDrawCard tempClientDrawCard = new ClientDrawCard();
                tempClientDrawCard.m_dwCardID = (uint)(m_DrawedCardNum);
                tempClientDrawCard.m_dwGold = m_SingleEctypeCard[m_DrawedCardNum].m_dwGold;
                tempClientDrawCard.m_dwItemID = m_SingleEctypeCard[m_DrawedCardNum].m_dwItemID;
                tempClientDrawCard.m_dwItemNum = m_SingleEctypeCard[m_DrawedCardNum].m_dwItemNum;
                tempClientDrawCard.m_dwMoney = m_SingleEctypeCard[m_DrawedCardNum].m_dwMoney;
                tempClientDrawCard.m_dwExp = m_SingleEctypeCard[m_DrawedCardNum].m_dwExp;
                DlgAwardCard.singleton.m_ServerDrawCardInfo.Add(tempClientDrawCard);               
                ++m_DrawedCardNum;
            }
        }

        /// <summary>
        /// Runs once per frame while in an ectype. Each CanShow flag is checked and cleared here,
        /// so setting a flag elsewhere causes at most one action per frame.
        /// </summary>
        public void Update()
        {
            // Time spent on the loading screen is left out of the ectype timer, which feeds the
            // star rating and the next-room requests.
            if (DlgMapLoading.singleton.GetVisible == false)
            {
                SingleEctypeTime += Time.deltaTime;
            }

            if (DlgMapLoading.singleton.GetVisible == false && PlayerRole.Instance.IsDead() == false)
            {
                m_SurviveTime += Time.deltaTime;
            }
 
            // Negative sentinels and out-of-range indices leave every room idle.
            if (m_CurrentRoomIndex > -1 && m_CurrentRoomIndex < m_Rooms.Count)
            {
                m_Rooms[m_CurrentRoomIndex].Update();
            }

            // Packs marked for release are removed in place. Stepping i back keeps the pack that
            // shifts into slot i from being skipped.
            for (int i = 0; i < m_PickedPacks.Count; i++)
            {
                if (m_PickedPacks[i].WillRelease)
                {
                    m_PickedPacks[i].Release();
                    m_PickedPacks.RemoveAt(i);
                    i--;
                }
                else
                {
                    m_PickedPacks[i].Update();
                }
            }

            // The end-of-failure notice waits until the main-city UI is active. It is shown once,
            // because the flag is cleared first.
            if (Game.Common.Singleton<UIManager>.singleton.IsInMainCity() && CanShowSingleEctypeFailNoticeDlg)
            {
                CanShowSingleEctypeFailNoticeDlg = false;
                DlgEctypeEnd.singleton.SetVisible(true);
            }
            
            // Failure handling: silences the joystick, pays the failure awards, shows the timeout
            // or death dialog, then clears the fight characters and queues the city notice.
            if (CanShowSingleEctypeFail)
            {                               
                JoyStickManager.singleton.SetActive(false);
                EffectManager.Instance.PlayFightFailedVoiceEffect();

                // Ectype 99 skips the failure screens and switches account instead, returning
                // before the rest of this frame's handling.
                if (99 == this.EctypeID)
                {
                    Login.Instance.ChangeAccount();        
                    return;   
                }
              
           
                //如果玩家死亡状态，先移除滑屏复活请求
                if (PlayerRole.Instance.IsDead())
                {
                    // Removes any pending revive prompt so it does not sit over the failure
                    // screen.
                    Dlg_MessageBox.singleton.RemoveAllMessage();
                }

                // Failure awards use star value 0.
                int AwardMoney = Ectype.Instance.GetAwardMoney(0);
                int AwardExp = Ectype.Instance.GetAwardExp(0);

                if (this.Data != null && this.Data.Chapter > 0 && this.Data.Mode > 1)//普通副本的困难、噩梦level的经验计算特殊处理
                {
                    AwardExp = Ectype.Instance.GetLevelAwardExp(this.Data.CostFatigue);
                }

                if (SingleEctypeFailReason == EMsgResult.WM_ECTYPE_TIMEOUT)
                {
                    DlgEctypeTp.singleton.SetEctypeResult(EctypeID, false, string.Format(LocalString.Instance.Get("LocalName_Ectype_FailTimeOutAward"), AwardMoney, AwardExp));
                    DlgEctypeTp.singleton.SetVisible(true);
                }

                else if (SingleEctypeFailReason == EMsgResult.WM_ECTYPE_FAILED_DEADLIMIT)
                {
                    // For a death-limit failure, this compares the player's fight power with the
                    // recommended power, next to a countdown.
                    DlgEctypeDie.singleton.SetFightPower(PlayerRole.Instance.GetAttr(
                        (short)Player.Attribute.OffsetFightPower),
                        this.Data.RecommendedPower,
                        GameConfig.Instance.CountDownTime);
                    DlgEctypeDie.singleton.SetVisible(true);
                }



                //如果奖励不为空，金钱金钱、经验奖励
                if (AwardMoney > 0)
                {
                    // Awards are added on the client and shown as floating text; zero or negative
                    // amounts are skipped.
                    RoleBag.Instance.Money += (ulong)AwardMoney;
                    DlgFlyText.singleton.AddFlyText( Convert.ToString(AwardMoney), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Money);
                }

                if (AwardExp > 0)
                {
                    PlayerRole.Instance.Exp += (ulong)AwardExp;
                    DlgFlyText.singleton.AddFlyText( Convert.ToString(AwardExp), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Exp);
                }

                // Hands over to the main-city notice check at the top of Update, which fires once
                // the city UI is active.
                CanShowSingleEctypeFail = false;
                CanShowSingleEctypeFailNoticeDlg = true;

                    
                // Removes every character except the player, so the player stays visible behind
                // the failure dialogs.
                Ectype.Instance.ClearAllPlayer(); 
                CharacterManager.Instance.RemoveAllExceptMe();
            }
            
            // Asks the server for the next room, sending the elapsed time and death count.
            // Recording Time.time arms the reconnect timer below until
            // OnEctypeNextRoomAfterChangeMap clears it.
            if (CanShowSingleEctypeRoomPass)
            {
                PtcC2GReq_SingleNextRoom p = new PtcC2GReq_SingleNextRoom();
                p.m_oVecRestPets = RolePetNew.Instance.m_SkilledPetList;
                p.m_dwEctypeTime = (uint)SingleEctypeTime;
                p.m_dwDeadCount = (uint)Mathf.Max(0, Ectype.Instance.GetEctypeTotalReliveTime() - Ectype.Instance.ReliveTime);
                // Always asks for the room after the current one in configured order.
                p.m_dwNextID = (uint)m_RoomIDs[m_CurrentRoomIndex + 1];
                Client.Instance.Network.Send(p);
                m_fLastSendSingleNextRoomTime = Time.time;
                CanShowSingleEctypeRoomPass = false;

                if (IsFestivalActivityEctype())
                {
                    FestivalActivity.Instance.ClearCheckCombo();
                }
            }


            // Final request for a won run. A next ID of 0 marks the end instead of a room, and the
            // win dialog opens in the same frame.
            if (CanShowSingleEctypeAwardDlg)
            {
                PtcC2GReq_SingleNextRoom p = new PtcC2GReq_SingleNextRoom();
                p.m_oVecRestPets = RolePetNew.Instance.m_SkilledPetList;
                p.m_dwEctypeTime = (uint)SingleEctypeTime;
                p.m_dwDeadCount = (uint)Mathf.Max(0, Ectype.Instance.GetEctypeTotalReliveTime() - Ectype.Instance.ReliveTime);
                p.m_dwNextID = 0;
                Client.Instance.Network.Send(p);

                JoyStickManager.singleton.SetActive(false);
                DlgAwardCard.singleton.Reset();

                //如果玩家死亡状态，先移除滑屏复活请求
                if (PlayerRole.Instance.IsDead())
                {
                    Dlg_MessageBox.singleton.RemoveAllMessage();
                }
                
                DlgJoyStick2.singleton.ClearSkillPress();               
                //接下来的界面为剧情界面，将UIState设置为Story消除体验服因主界面剩余UI残留阻挡触摸的问题
                UIManager.singleton.SetUIState(UIManager.UIState.Story);
                DlgEctypeWin.singleton.SetVisible(true);

                // Chapter 1 with selected level index 5 plays a different victory voice from every
                // other level.
                if (DlgEctypeWorld.singleton.m_EctypeChapter == 1 && DlgEctypeWorld.singleton.m_SelectedLevel == 5)
                {
                    EffectManager.Instance.PlaySpecialFightSucceedVoiceEffect();
                }
                else
                {
                     EffectManager.Instance.PlayFightSucceedVoiceEffect();
                }
                CanShowSingleEctypeAwardDlg = false;


            }

            // The card dialog waits until the loading screen has closed, so it does not open
            // behind it.
            if (CanShowSingleEctypeDrawAwardCardDlg && DlgMapLoading.singleton.GetVisible == false)
            {
                //如果玩家死亡状态，先移除滑屏复活请求
                if (PlayerRole.Instance.IsDead())
                {
                    Dlg_MessageBox.singleton.RemoveAllMessage();
                }
                
                DlgAwardCard.singleton.SetEctypeInfo(this.EctypeID);
                DlgAwardCard.singleton.SetVisible(true);
                CanShowSingleEctypeDrawAwardCardDlg = false;
            }

            // If the next-room request is still unanswered after the configured period, this shows
            // a reconnect notice, reconnects only when disconnected, and restarts the timer.
            if (m_fLastSendSingleNextRoomTime != 0.0f && (Time.time - m_fLastSendSingleNextRoomTime) > GameConfig.Instance.SingleEctypeReconnectPeriod)
            {                
                
                DlgFlyText.singleton.AddSystemInfo( Client.Instance.GetString("Network_Reconnect"));
                if (Client.Instance.Network.IsConnected() == false)
                {
                    Client.Instance.Network.ManuallyReconnect();                    
                }
                m_fLastSendSingleNextRoomTime = Time.time;


                // Raising the room-pass flag resends the next-room request on the next frame,
                // because that check runs earlier in Update.
                CanShowSingleEctypeRoomPass = true;
            }

            // Time-limit and one-life endings share the pattern result dialog and clear both flags
            // together.
            if (CanShowOneLifeSurviveModeEnd || CanShowTimeLimitModeEnd)
            {
                DlgEctypePattern.singleton.SetVisible(true);
                Ectype.Instance.ClearAllPlayer();
                CharacterManager.Instance.RemoveAllExceptMe();

                CanShowOneLifeSurviveModeEnd = false;
                CanShowTimeLimitModeEnd = false;
            }

            // Shows the pet result dialog filled in by OnSingleEctypeEnd and clears the fight
            // characters, keeping the player.
            if (CanShowCorpseDemonModeEnd)
            {
                DlgDevilPetResult.singleton.SetVisible(true);
                Ectype.Instance.ClearAllPlayer();
                CharacterManager.Instance.RemoveAllExceptMe();
                CanShowCorpseDemonModeEnd = false;
            }

            // Festival and cleft endings show their results elsewhere, so only the character
            // cleanup happens here.
            if (CanShowFestivalModeEnd)
            {
                Ectype.Instance.ClearAllPlayer();
                CharacterManager.Instance.RemoveAllExceptMe();
                CanShowFestivalModeEnd = false;
            }

        }
    }
}
