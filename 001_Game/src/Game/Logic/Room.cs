/*
 * Tracks one room of a dungeon instance (Ectype). ClientCreateRoom loads its table row and starts
 * it inactive. While active, Update counts down the remaining time, finds and places the exit
 * object, and handles the waypoint. OnMsgServerAllMonstersDead shows the exit and starts the
 * waypoint countdown. Update then marks the room passed once the player stands in the waypoint
 * area, and sends timed prompts when a two-member team is split across it. SetInactive clears the
 * per-room flags when moving on.
 */
using UnityEngine;
using Game.UI;
using Client_Data;

namespace Game.Logic
{
    sealed class Room
    {
        /// <summary>
        /// Table row for the room; null until ClientCreateRoom finds one, and every waypoint
        /// position and size is read from it.
        /// </summary>
        private DataRoom   Data        = null;

        private Ectype     m_Ectype    = null;
        private int        m_MapID     = 0;

        /// <summary>
        /// Set by OnMsgServerAllMonstersDead; cleared once the player reaches a waypoint room's
        /// area, or by Reset and SetInactive.
        /// </summary>
        private bool       m_AllMonsterDead = false;
        //保存出口物品
        private GameObject m_ExitObject     = null;

        /// <summary>
        /// Seconds left on the waypoint countdown, started from GameConfig; it goes down only while
        /// the countdown flag is set, and the team prompt shows it truncated to int.
        /// </summary>
        public  float      m_WayPointCountDownTime = 0;
        private bool       m_bShowPointCountDownTime = false;

        /// <summary>
        /// Keeps the waiting-teammate prompt to one showing until Reset or SetInactive.
        /// </summary>
        private bool       m_TipShow = false;//是否弹出了对话框说必须回到传送点
        /// <summary>
        /// When true, both teammate prompts in Update are skipped.
        /// </summary>
        public  bool       m_LastRoom = false;

        /// <summary>
        /// Update does nothing while this is false; ClientCreateRoom and SetInactive set it false.
        /// </summary>
        public bool m_bActive = false;

        /// <summary>
        /// Seconds left in the room, taken from the row's FailTime and lowered each active frame
        /// with no clamp, so it can go below zero.
        /// </summary>
        public float RemainTime
        {
            get;
            set;
        }

        public int MapID
        {
            get
            {
                return m_MapID;
            }
        }

        public DataRoom RoomData
        {
            get
            {
                return Data;
            }
        }

        public Room(Ectype ectype)
        {
            m_Ectype = ectype;
        }

        public void Init()
        {
            m_MapID         = 0;
            RemainTime      = 0;
            Data            = null;
            m_ExitObject    = null;
        }

        public void Release()
        {
            Data            = null;
            m_ExitObject    = null;
        }

        public void Reset()
        {
            m_AllMonsterDead   = false;
            m_TipShow = false;
            
            // Without a row the remaining time is 0.
            RemainTime = Data == null ? 0 : Data.FailTime;
        }

        public void Update()
        {
            if (false == m_bActive)
            {
                return;
            }

            // Time.deltaTime follows timeScale, so a paused game stops this countdown.
            RemainTime -= Time.deltaTime;

            // The lookup by name repeats each active frame until the object is found; it is then
            // hidden and moved to the waypoint, with WayPointPosY used as the world Z and the
            // current height kept.
            if (null == m_ExitObject && RoomData != null)
            {
                m_ExitObject = GameObject.Find("chuansongdian");
                if (m_ExitObject != null)
                {
                    m_ExitObject.SetActive(false);
                    m_ExitObject.transform.position = new Vector3(Data.WayPointPosX, m_ExitObject.transform.position.y, Data.WayPointPosY);
                }
            }

            if (m_bShowPointCountDownTime && m_WayPointCountDownTime > 0)
            {
                m_WayPointCountDownTime -= Time.deltaTime;
            }

            // With a length of 4 the player must be within 2 units of the waypoint on the XZ
            // plane, height ignored.
            if (m_AllMonsterDead)
            {
                Vector2 pos1 = new Vector2(PlayerRole.Instance.Pos.x, PlayerRole.Instance.Pos.z);
                Vector2 pos2 = new Vector2(Data.WayPointPosX, Data.WayPointPosY);
                if (Vector2.Distance(pos1, pos2) <= Data.WayPointAreaLength * 0.5f)
                    {
                    // The joystick is disabled whenever the player is in the area, even for a row
                    // without HaveWayPoint.
                    JoyStickManager.singleton.SetActive(false);
                    if (null != RoomData && RoomData.HaveWayPoint)
                        {
                        m_Ectype.CanShowRoomPass = true;
                        // Clearing the flag handles the pass once; the area check stops until the
                        // next all-dead message.
                        m_AllMonsterDead     = false;
                        DlgJoyStick2Dynamic.singleton.ShowGoIcon(false);
                        //副本传达后 判断另一玩家是否已经到达传送点 如果没有则提示另一玩家
                        if(Team.Instnace.Full)
                        {
                            // The only teammate check reads the other member's position; it runs
                            // only when the team is full.
                            Character otherPlay = CharacterManager.Instance.GetCharacter(Team.Instnace.GetMemberExceptMe().PlayerID);
                            if(!m_LastRoom)
                            {
                                // If the teammate is still outside the area, a 2-second prompt
                                // shows the countdown; if inside, Update returns with nothing more
                                // to do.
                                if(Vector2.Distance(new Vector2(otherPlay.Pos.x, otherPlay.Pos.z), pos2) > Data.WayPointAreaLength * 0.5f)
                                {
                                    string strSynWaitOther = string.Format(LocalString.Instance.Get("LocalName_Ectype_RoomPassTeamYour"),(int)m_WayPointCountDownTime);
                                    DlgSweepMessageBox.singleton.ShowTimerSystemMessage(strSynWaitOther, 2);
                                }
                                else
                                {
                                    return;
                                } 
                            }
                        }
                    }                
                }
                else
                {
                    // While the player is outside the area, a teammate already inside triggers a
                    // one-time prompt that the other player is waiting.
                    if(!m_TipShow && Team.Instnace.Full && !m_LastRoom)
                    {
                        Character otherPlay = CharacterManager.Instance.GetCharacter(Team.Instnace.GetMemberExceptMe().PlayerID);
                        if (Vector2.Distance(new Vector2(otherPlay.Pos.x, otherPlay.Pos.z), pos2) <= Data.WayPointAreaLength * 0.5f)
                        {
                            string strSynWaitOther = LocalString.Instance.Get("LocalName_Ectype_RoomPassTeamOther");
                            DlgSweepMessageBox.singleton.ShowTimerSystemMessage(strSynWaitOther, 2);
                            m_TipShow = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Non-positive IDs and IDs with no table row leave the previous row and map unchanged; a
        /// found row resets the timer and leaves the room inactive.
        /// </summary>
        public void ClientCreateRoom(int RoomID)
        {
            if (RoomID <= 0)
            {
                return;
            }
            Data = DataRoomManager.Instance.GetDataByRoomID(RoomID);
            if (null != Data)
            {
                m_MapID = Data.MapID;
                RemainTime    = Data.FailTime;
                m_bActive     = false;
            }
        }

       /// <summary>
       /// Shows the go icon, reveals the exit and starts the countdown only if Update has already
       /// found the exit object; otherwise just the flag is set.
       /// </summary>
       public void OnMsgServerAllMonstersDead()
        {
            m_AllMonsterDead = true;

            if (null != m_ExitObject && null != RoomData && RoomData.HaveWayPoint)
            {
                DlgJoyStick2Dynamic.singleton.ShowGoIcon(true);
                m_ExitObject.SetActive(true);
                m_WayPointCountDownTime = GameConfig.Instance.WayPointCountDownTime;
                m_bShowPointCountDownTime = true;
            }

        }

       /// <summary>
       /// 切换到另外的地图中去
       /// </summary>
       public void SetInactive()
       {    
            // Also drops the exit object, so the next active room's Update looks it up again; Data
            // and RemainTime are kept.
            StoryManager.Instance.ForceEndStory();//关闭剧情

            DlgJoyStick2Dynamic.singleton.ShowGoIcon(false);

            m_AllMonsterDead    = false;
            m_bActive           = false;
            m_ExitObject        = null;
            m_bShowPointCountDownTime = false;
            m_TipShow = false;
        }
    }
}
