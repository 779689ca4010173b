using UnityEngine;
using System.Collections.Generic;
using Game.UI;
using Game.Platform;
using Game.Logic;
using Game;
using client.protocol;

#if UNITY_EDITOR
using UnityEditor;
#endif

namespace Game
{
    // 接收输入事件，分发给各个子系统
    public sealed class InputManager
    {
        public static InputManager Instance
        {
            get { return m_Instance; }
        }

        private InputManager()
        {
        }

        static InputManager()
        {
            m_Instance = new InputManager();
        }

        // 捏合最小距离，小于该距离不进行处理
        const int MinPinchDistance = 10;

        // 双指缩放参数
        const float PinchParam = 0.01f;

        // 日志对象
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(InputManager));
        private static readonly InputManager m_Instance;
        private TouchList m_TouchList = new TouchList();
        private List<GestureRecognizer> m_GestureRecognizers = new List<GestureRecognizer>();

        private Vector2 m_JoyKeyDir = Vector2.zero;
        private Vector2 m_JoyLStickDir = Vector2.zero;
        private Vector2 m_JoyRStickDir = Vector2.zero;

        #region gestures callback
        void OnDirectionStart(DirectionControlGestureRecognizer direction)
        {
        }

        void OnDirectionControling(DirectionControlGestureRecognizer direction)
        {
        }

        void OnDirectionEnd(DirectionControlGestureRecognizer direction)
        {
        }
        #endregion

        void OnTap(TapGestureRecognizer tap)
        {
            m_Log.InfoFormat("OnTap Active!");
            this.ProcessSrceenClick(tap.StartPos);
        }

        void OnDoubleTap(DoubleTapGestureRecognizer doubleTap)
        {
        }

        void OnLongPress(LongPressGestureRecognizer longPress)
        {
        }

        void OnLongPressing(LongPressGestureRecognizer longPress)
        {
        }

        void OnSwipe(SwipeGestureRecognizer swipe)
        {
        }

        void OnPinch(PinchGestureRecognizer pinch)
        {
            if (System.Math.Abs(pinch.DeltaDistance) > MinPinchDistance)
            {
                CameraManager.Instance.Distance -= pinch.DeltaDistance * PinchParam;
                CameraManager.Instance.PlayerSetDistance = CameraManager.Instance.Distance;
				DlgJoyStick1Dynamic.singleton.SetJoyEnable(false);
            }
        }

        public void Init()
        {
        // 创建系列手势操作
            {
                GestureRecognizer gr = new DirectionControlGestureRecognizer();
                ((DirectionControlGestureRecognizer)gr).OnDirection += OnDirectionStart;
                ((DirectionControlGestureRecognizer)gr).OnControling += OnDirectionControling;
                ((DirectionControlGestureRecognizer)gr).OnDirectionEnd += OnDirectionEnd;
                m_GestureRecognizers.Add(gr);
            }

            {
                GestureRecognizer gr = new TapGestureRecognizer();
                ((TapGestureRecognizer)gr).OnTap += OnTap;
                m_GestureRecognizers.Add(gr);
            }

            {
                GestureRecognizer gr = new DoubleTapGestureRecognizer();
                ((DoubleTapGestureRecognizer)gr).OnDoubleTap += OnDoubleTap;
                m_GestureRecognizers.Add(gr);
            }

            {
                GestureRecognizer gr = new LongPressGestureRecognizer();
                ((LongPressGestureRecognizer)gr).OnLongPress += OnLongPress;
                ((LongPressGestureRecognizer)gr).OnLongPressing += OnLongPressing;
                m_GestureRecognizers.Add(gr);
            }

            {
                GestureRecognizer gr = new SwipeGestureRecognizer();
                ((SwipeGestureRecognizer)gr).OnSwipe += OnSwipe;
                m_GestureRecognizers.Add(gr);
            }

            {
                GestureRecognizer gr = new PinchGestureRecognizer();
                ((PinchGestureRecognizer)gr).OnPinch += OnPinch;
                m_GestureRecognizers.Add(gr);
            }
        }

        public void UpdateIgnoreUI()
        {
        }

        /// <summary>
        /// 根据用户输入，更新各系统
        /// </summary>
        public void Update()
        {
            try
            {
                UpdateTouchs();
                UpdateJoyStick();
                UpdateBackKey();
            }
            catch (System.Exception e)
            {
                m_Log.ErrorFormat("InputManager Update Exception: {0}", e.ToString());
            }
        }

        void UpdateBackKey()
        {
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
            {
                m_Log.Debug("Esc Down");

                if (Client.Instance.GameClientStarted())
                {
                    if (!(Interface.Instance.GetSDKPlatform() == (ushort)IDSeg.PlatformDef.BDWD ||
                        Interface.Instance.GetSDKPlatform() == (ushort)IDSeg.PlatformDef.Taiwan ||
                        Interface.Instance.GetSDKPlatform() == (ushort)IDSeg.PlatformDef.AIKA ||
                        Interface.Instance.GetSDKPlatform() == (ushort)IDSeg.PlatformDef.Korea ||
                        Interface.Instance.GetSDKPlatform() == (ushort)IDSeg.PlatformDef.ALBUMNPP ||
                        Interface.Instance.GetSDKPlatform() == (ushort)IDSeg.PlatformDef.STEAM ||
                        Interface.Instance.GetSDKPlatform() == (ushort)IDSeg.PlatformDef.VIT))
                    {
                        DlgLogout.singleton.ShowSystemExit();
                    }
                    else
                    {
                        Interface.Instance.OnExitApp();
                    }
                }
            }
        }

        void UpdateTouchs()
        {
			if (DlgJoyStick1Dynamic.singleton.Enable)
            {
                if (m_TouchList.Count > 0)
                {
                    m_TouchList.Clear();
                    foreach (GestureRecognizer gr in m_GestureRecognizers)
                        gr.Reset();
                }
            }
            else
            {
                m_TouchList.Add(Input.touches);

                foreach (GestureRecognizer gr in m_GestureRecognizers)
                    gr.Update(m_TouchList);

                m_TouchList.UpdateEnd();
            }
        }

        public void ProcessSrceenClick(Vector2 point)
        {
        }

        void UpdateMouse()
        {
            if (Input.GetMouseButtonUp(0))
            {
                this.ProcessSrceenClick(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            }
        }

        /// <summary>
        /// 键盘输入，仅供调试
        /// </summary>
        void UpdateKeyIgnoreUI()
        {
            if (Input.GetKeyUp(KeyCode.F1))
            {
                Login.Instance.m_bAutoNeedRestart = true;
                GameConfig.Instance.AutoRestartInterval = 0;
            }
        }

        void UpdateKey()
        {
            bool moveByJoyStick = false;
            Vector2 joyDir = Vector2.zero;
            if (Input.GetKeyDown(KeyCode.Keypad0))
            {
                RoleSkillData skill5 = RoleSkill.Instance.GetRoleSkillByIndex(0);
                if (skill5 != null)
                {
                    if (RoleSkillLogic.Instance.CanAttack(skill5.Id))
                    {
                        RoleSkillLogic.Instance.CastSkill(skill5.Id, skill5.Level);
                    }
                }
            }
            else if (Input.GetKeyDown(KeyCode.Keypad1))
            {
                RoleSkillData skill6 = RoleSkill.Instance.GetRoleSkillByIndex(1);
                if (skill6 != null)
                {
                    if (RoleSkillLogic.Instance.CanAttack(skill6.Id))
                    {
                        RoleSkillLogic.Instance.CastSkill(skill6.Id, skill6.Level);
                    }
                }
            }
            else if (Input.GetKeyDown(KeyCode.Keypad2))
            {
                RoleSkillData skill7 = RoleSkill.Instance.GetRoleSkillByIndex(2);
                if (skill7 != null)
                {
                    if (RoleSkillLogic.Instance.CanAttack(skill7.Id))
                    {
                        RoleSkillLogic.Instance.CastSkill(skill7.Id, skill7.Level);
                    }
                }
            }
            else if (Input.GetKeyDown(KeyCode.Keypad3))
            {
                RoleSkillData skill8 = RoleSkill.Instance.GetRoleSkillByIndex(3);
                if (skill8 != null)
                {
                    if (RoleSkillLogic.Instance.CanAttack(skill8.Id))
                    {
                        RoleSkillLogic.Instance.CastSkill(skill8.Id, skill8.Level);
                    }
                }
            }
            else if (Input.GetKeyDown(KeyCode.Keypad4))
            {
                RoleSkillData skill9 = RoleSkill.Instance.GetRoleSkillByIndex(4);
                if (skill9 != null)
                {
                    if (RoleSkillLogic.Instance.CanAttack(skill9.Id))
                    {
                        RoleSkillLogic.Instance.CastSkill(skill9.Id, skill9.Level);
                    }
                }
            }
            else if (Input.GetKeyDown(KeyCode.Keypad5))
            {
                if (PlayerRole.Instance.m_BeDevil)
                    return;

                if (PlayerRole.Instance.MagicValue < 1000f)
                    return;

                if (OnlineArena.Instance.m_bInOnlineArena)
                {
                    PtcC2XGReq_DevilChange ptc = new PtcC2XGReq_DevilChange();
                    ptc.m_bIsDevil = true;
                    Client.Instance.Network.Send(ptc);
                }
                else
                {
                    PtcC2GReq_DevilChange ptc = new PtcC2GReq_DevilChange();
                    ptc.m_bIsDevil = true;
                    Client.Instance.Network.Send(ptc);
                }
                PlayerRole.Instance.ChangeToDevil();
            }
            else if (Input.GetKeyDown(KeyCode.Space))
            {
                if (PlayerRole.Instance.CanJump())
                {
                    JumpEvent evt = new JumpEvent();
                    PlayerRole.Instance.PushEvent(evt);
                }
            }
            else if (Input.GetKey(KeyCode.W))
            {
                if (PlayerRole.Instance.m_BeAttackedActionFSM != null &&
                    PlayerRole.Instance.m_BeAttackedActionFSM.m_currentState == BeAttackedActionFSM.FSMState.None)
                {
                    moveByJoyStick = true;
                    joyDir = new Vector2(0, 1f);
                }
            }
            else if (Input.GetKeyUp(KeyCode.W))
            {
                PlayerRole.Instance.MoveTo(PlayerRole.Instance.Pos);
            }
            else if (Input.GetKey(KeyCode.A))
            {
                if (PlayerRole.Instance.m_BeAttackedActionFSM != null &&
                    PlayerRole.Instance.m_BeAttackedActionFSM.m_currentState == BeAttackedActionFSM.FSMState.None)
                {
                    moveByJoyStick = true;
                    joyDir = new Vector2(-1f, 0);
                }
            }
            else if (Input.GetKeyUp(KeyCode.A))
            {
                PlayerRole.Instance.MoveTo(PlayerRole.Instance.Pos);
            }
            else if (Input.GetKey(KeyCode.S))
            {
                if (PlayerRole.Instance.m_BeAttackedActionFSM != null &&
                    PlayerRole.Instance.m_BeAttackedActionFSM.m_currentState == BeAttackedActionFSM.FSMState.None)
                {
                    moveByJoyStick = true;
                    joyDir = new Vector2(0, -1f);
                }
            }
            else if (Input.GetKeyUp(KeyCode.S))
            {
                PlayerRole.Instance.MoveTo(PlayerRole.Instance.Pos);
            }
            else if (Input.GetKey(KeyCode.D))
            {
                if (PlayerRole.Instance.m_BeAttackedActionFSM != null &&
                    PlayerRole.Instance.m_BeAttackedActionFSM.m_currentState == BeAttackedActionFSM.FSMState.None)
                {
                    moveByJoyStick = true;
                    joyDir = new Vector2(1f, 0);
                }
            }
            else if (Input.GetKeyUp(KeyCode.D))
            {
                PlayerRole.Instance.MoveTo(PlayerRole.Instance.Pos);
            }
            else if (Input.GetKeyUp(KeyCode.L))
            {
                string str = "";
                string sta = "";

                for (int i = 0; i < 20; ++i)
                {
                    float x = Random.Range(9.3f, 13);
                    float z = Random.Range(10f, 23f);

                    str += x.ToString() + "f, ";
                    sta += z.ToString() + "f, ";
                }
            }
            else if (Input.GetKeyUp(KeyCode.F5))//签到副本
            {
                PtcC2GReq_EnterEctypeWorld proto = new PtcC2GReq_EnterEctypeWorld();
                proto.m_wChapterID = (ushort)PlayerRole.Instance.TopChapterID;
                Ectype.Instance.m_SignChapterID = -1;
                Ectype.Instance.m_SignLevelID = -1;
                Ectype.Instance.m_SignModeID = -1;
                Client.Instance.Network.Send(proto);
                DlgEctypeWorld.singleton.DefaultOpenLevelEntryEctypeID = 0;
            }
            else if (Input.GetKeyUp(KeyCode.F6))
			{
				DlgChat.singleton.SetVisible(true);
            }
            else if (Input.GetKeyUp(KeyCode.F7))
            {
                PtcG2CNtf_BeginStory proto = new PtcG2CNtf_BeginStory();
                proto.m_dwID = 1;
                StoryManager.Instance.OnMsgServerStartStory(proto);
            }
            else if (Input.GetKeyUp(KeyCode.F8))
            {
                PtcG2CRes_StoryEnd proto = new PtcG2CRes_StoryEnd();
                StoryManager.Instance.OnMsgServerEndStory(proto);
            }
            else if (Input.GetKeyUp(KeyCode.F9))
            {
                Client.Instance.Network.CloseSocket();
            }
            else if (Input.GetKeyUp(KeyCode.F10) || Input.GetKeyUp(KeyCode.F11) || Input.GetKeyUp(KeyCode.F12))
            {
            }
            else if (Input.GetKey(KeyCode.UpArrow))
            {
                CameraManager.Instance.Distance -= 0.1f;
                CameraManager.Instance.PlayerSetDistance = CameraManager.Instance.Distance;
            }
            else if (Input.GetKey(KeyCode.DownArrow))
            {
                CameraManager.Instance.Distance += 0.1f;
                CameraManager.Instance.PlayerSetDistance = CameraManager.Instance.Distance;
            }

            if (moveByJoyStick)
            {
                MoveByJoyStick(joyDir);
            }
        }

        void UpdateJoyStick()
        {
            if (m_JoyLStickDir != Vector2.zero)
            {
                this.MoveByJoyStick(m_JoyLStickDir);
            }

            if (m_JoyKeyDir != Vector2.zero)
            {
                this.MoveByJoyStick(m_JoyKeyDir);
            }

            if (m_JoyRStickDir != Vector2.zero)
            {
                if (m_JoyRStickDir.y > 0)
                {
                    CameraManager.Instance.Distance -= 0.1f;
                }
                else if (m_JoyRStickDir.y < 0)
                {
                    CameraManager.Instance.Distance += 0.1f;
                }

                CameraManager.Instance.PlayerSetDistance = CameraManager.Instance.Distance;
            }
        }

        public void ProcessJoyStickMsg(string str)
        {
            string strKey = str.Substring("nibiru_".Length);
            m_bJoyStickUsed = true;
            if (string.IsNullOrEmpty(strKey) || strKey == "")
            {
                return;
            }

            if (strKey == "A")
            {
                DlgJoyStick2Dynamic.singleton.JoyButtonA();
            }
            else if (strKey == "B")
            {
                DlgJoyStick2Dynamic.singleton.JoyButtonB();
            }
            else if (strKey == "X")
            {
                DlgJoyStick2Dynamic.singleton.JoyButtonX();
            }
            else if (strKey == "Y")
            {
                DlgJoyStick2Dynamic.singleton.JoyButtonY();
            }
            else if (strKey == "AX")
            {
                DlgJoyStick2Dynamic.singleton.JoyButtonAX();
            }
            else if (strKey == "R1")
            {
                DlgJoyStick2Dynamic.singleton.JoyButtonR1();
            }
            else if (strKey == "L1")
            {
            }
            else if (strKey == "L1R1")
            {
            }
            else if (strKey == "U")
            {
                m_JoyKeyDir = Vector2.up;
            }
            else if (strKey == "D")
            {
                m_JoyKeyDir = -Vector2.up;
            }
            else if (strKey == "L")
            {
                m_JoyKeyDir = -Vector2.right;
            }
            else if (strKey == "R")
            {
                m_JoyKeyDir = Vector2.right;
            }
            else if (strKey == "LU")
            {
                m_JoyKeyDir = new Vector2(-1, 1);
            }
            else if (strKey == "RU")
            {
                m_JoyKeyDir = new Vector2(1, 1);
            }
            else if (strKey == "LD")
            {
                m_JoyKeyDir = new Vector2(-1, -1);
            }
            else if (strKey == "RD")
            {
                m_JoyKeyDir = new Vector2(1, -1);
            }
            else if (strKey == "DirUp")
            {
                m_JoyKeyDir = Vector2.zero;
            }
            else if (strKey.IndexOf("LStick:") == 0)
            {
                m_JoyLStickDir = GetPoint(strKey);
            }
            else if (strKey.IndexOf("RStick:") == 0)
            {
                m_JoyRStickDir = GetPoint(strKey);
            }
        }

        Vector2 GetPoint(string str)
        {
            Vector2 point = Vector2.zero;

            string strTemp = str.Substring("RStick:".Length);
            if (string.IsNullOrEmpty(strTemp))
            {
                return point;
            }

            int pos = strTemp.IndexOf(',');
            if (pos <= 0)
            {
                return point;
            }

            string strX = strTemp.Substring(0, pos);
            string strY = strTemp.Substring(pos + 1);

            try
            {
                point = new Vector2(System.Convert.ToSingle(strX, System.Globalization.CultureInfo.InvariantCulture), -System.Convert.ToSingle(strY, System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (System.Exception e)
            {
                m_Log.ErrorFormat("InputManager GetPoint Exception: {0}", e.ToString());
            }
            return point;
        }

        // Set by the first gamepad message; the focus frame runs only once a gamepad is in use.
        private bool m_bJoyStickUsed = false;

        public bool NeedProgress()
        {
            return m_bJoyStickUsed;
        }

        // Left stick, else the d-pad, as UpdateJoyStick moves by them.
        public Vector2 GetJoyStickDir()
        {
            return m_JoyLStickDir != Vector2.zero ? m_JoyLStickDir : m_JoyKeyDir;
        }

        // Right stick as the gamepad last sent it.
        public Vector2 ReadMotionIntentionRaw()
        {
            return m_JoyRStickDir;
        }

        /// <summary>
        /// 根据虚拟摇杆方向逻辑
        /// </summary>
        /// <param name="dir">摇杆方向</param>
        public void MoveByJoyStick(Vector2 dir)
        {
            Vector2 normalizedDir = dir.normalized;
            float ang = Vector2.Angle(Vector2.up, normalizedDir);
            if (normalizedDir.x > 0)
            {
                ang = 360 - ang;
            }

            float ang2 = ang;
            if ((ang2 < 22.5f) || (ang2 >= 337.5f))
            {
                ang = 0;
            }
            else if ((ang2 >= 22.5f) && (ang2 < 67.5f))
            {
                ang = 45;
            }
            else if ((ang2 >= 67.5f) && (ang2 < 112.5f))
            {
                ang = 90;
            }
            else if ((ang2 >= 112.5f) && (ang2 < 157.5f))
            {
                ang = 135;
            }
            else if ((ang2 >= 157.5f) && (ang2 < 202.5f))
            {
                ang = 180;
            }
            else if ((ang2 >= 202.5f) && (ang2 < 247.5f))
            {
                ang = 225;
            }
            else if ((ang2 >= 247.5f) && (ang2 < 292.5f))
            {
                ang = 270;
            }
            else if ((ang2 >= 292.5f) && (ang2 < 337.5f))
            {
                ang = 315;
            }

            Vector2 forwardOfCamera = new Vector2(Camera.mainCamera.transform.forward.x, Camera.mainCamera.transform.forward.z);
            forwardOfCamera.Normalize();
            float cos = (float)System.Math.Cos(ang * System.Math.PI / 180.0f);
            float sin = (float)System.Math.Sin(ang * System.Math.PI / 180.0f);
            Vector2 realDir;
            realDir.x = forwardOfCamera.x * cos - forwardOfCamera.y * sin;
            realDir.y = forwardOfCamera.x * sin + forwardOfCamera.y * cos;
            realDir.Normalize();

            Vector3 targetPos = PlayerRole.Instance.Pos;
            targetPos.x += realDir.x;
            targetPos.z += realDir.y;

            PlayerRole.Instance.JoyStickMove(targetPos);
        }
    }
}
