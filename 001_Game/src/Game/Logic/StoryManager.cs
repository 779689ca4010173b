/*
 * Drives a scripted story scene using the dialog, camera and UI singletons. OnMsgServerStartStory
 * loads one story's rows into m_StoryInfos by step. OnStoryBegin then switches the UI to its Story
 * state and either shows the dialog at once or first pans the camera toward a target X.
 * MoveNextStep walks the steps, and past the last one TryStopStory ends the story through the
 * server's reply or directly. EndStory or ForceEndStory pan back to the player before restoring
 * the UI. A null m_StoryInfos means no story is running, and Update must run every frame for a pan
 * to finish and fire its callback.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Game.UI;
using Game.Common;
using client;
using client.protocol;
using log4net;
namespace Game.Logic
{
    /// <summary>
    /// There is one shared instance, created eagerly in the static field below, and the private
    /// constructor keeps all access going through Instance.
    /// </summary>
    public class StoryManager
    {
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(StoryManager));
        /// <summary>
        /// Moves a single X value in a straight line toward a target at a fixed speed per second.
        /// It snaps onto the target instead of overshooting and calls its callback once, on the
        /// frame it arrives.
        /// </summary>
        public class CameraMoveAction
        {
            /// <summary>
            /// Records which side of the target the value starts on, fixed once by Start. Right
            /// means it starts at a larger X and must decrease; Left covers every other case,
            /// including starting exactly on the target.
            /// </summary>
            private enum CameraPosToDest
            {
                Left,
                Right,
            }
            private float m_fDestX;
            private float m_fSpeed;
            /// <summary>
            /// Current position. It keeps the target value after a move ends and is what
            /// StoryManager.GetCameraX reports.
            /// </summary>
            public float m_fX;
            private CameraPosToDest posType;
            private DataStory m_StoryData;
            /// <summary>
            /// Starts true, so Update does nothing until Start has been called.
            /// </summary>
            private bool m_bFinished = true;
            public delegate void FinishCallBack(DataStory storyInfo);
            public FinishCallBack m_callBack;
            /// <summary>
            /// Calling Start while a move is running replaces the target, speed and callback, so
            /// the earlier callback never fires. Example: camera at 10 with target 4 picks Right
            /// and counts down.
            /// </summary>
            public void Start(float fCameraX, float fDestX, float fSpeed,FinishCallBack callBack,DataStory storyData)
            {
                m_bFinished = false;
                m_fSpeed = fSpeed;
                m_fDestX = fDestX;
                m_fX = fCameraX;
                if(m_fX > m_fDestX )
                {
                    posType = CameraPosToDest.Right;
                }
                else
                {
                    posType = CameraPosToDest.Left;
                }
                m_callBack = callBack;
                m_StoryData = storyData;
            }
            //Update
            public void Update()
            {
                if (m_bFinished)
                    return;

				// Distance for this frame; speed 5 with a 0.02 s frame gives 0.1. With a speed of
				// 0, a stays 0, neither overshoot test passes, and the move never finishes.
				float a = m_fSpeed * UnityEngine.Time.deltaTime;

                if (posType == CameraPosToDest.Right)
                {
					// Overshoot test: moving from 4.05 toward 4 with a = 0.1 would land on 3.95,
					// past the target, so X snaps to exactly 4 and the move ends.
					if (m_fX - a < m_fDestX)
					{
						m_fX = m_fDestX;
						m_bFinished = true;
					}
					else
						m_fX -= a;
                }

                if(posType == CameraPosToDest.Left)
                {
					if (m_fX + a > m_fDestX)
					{
						m_fX = m_fDestX;
						m_bFinished = true;
					}
					else
						m_fX += a;
                }

                // Runs on the same Update call that finished the move. Later calls return early,
                // so the callback fires once per Start.
                if (m_bFinished && m_callBack != null)
                {
                    m_callBack(m_StoryData);
                }
            }

            private bool isFinished()
            {
                return m_bFinished;
            }
        }

        /// <summary>
        /// One action serves both the pan to the NPC and the pan back to the player, so starting
        /// one replaces any pan still running.
        /// </summary>
        private CameraMoveAction m_action    = new CameraMoveAction();
        private static StoryManager m_Instance = new StoryManager();

        /// <summary>
        /// Holds -1 while no step is active; otherwise it is an index into m_StoryInfos.
        /// </summary>
        private int m_iStep = -1;
        private UInt32 m_uStoryId = 0;

        public const int LeftPos = 1;
        public const int RightPos = 2;
        public const int NpcType = 2;
        public const int MeType = 1;

        // 故事详细数据
        public DataStory[] m_StoryInfos = null;

        /// <summary>
        /// Reports the pan's last position even when no pan is running, and 0 before the first
        /// Start.
        /// </summary>
        public float GetCameraX()
        {
            return m_action.m_fX;
        }

        public void Release()
        {
            Reset();
        }

        /// <summary>
        /// Clears only story data. A pan already started keeps running and still calls its
        /// callback, and the UI state and camera mode are left as they are.
        /// </summary>
        public void Reset()
        {
            m_StoryInfos = null;
            m_iStep = -1;
            m_uStoryId = 0;
        }

        // ReSharper disable once UnusedMember.Local
        private StoryManager()
        {
        }

        public static StoryManager Instance
        {
            get
            {
                return m_Instance;
            }
        }

        public int Step
        {
            get
            {
                return m_iStep;
            }
        }

        public UInt32 CurrentStoryId
        {
            get
            {
                return m_uStoryId;
            }
        }

        // 故事开始执行
        public void OnStoryBegin()
        {
            m_iStep = 0;

            if (m_StoryInfos.Length < 1)
                return;

            DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton.ClearSkillPress();

            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Story);

            // Only the first row's CameraMove flag decides whether to pan. EndStory and
            // ForceEndStory read the same row to decide whether to pan back and at what speed.
            if (m_StoryInfos[m_iStep] != null && m_StoryInfos[m_iStep].CameraMove == 1)
            {
                float fCameraX = CameraManager.Instance.CameraX;
                var data = m_StoryInfos[m_iStep];
                if (data != null)
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                    // The dialog stays hidden during the pan, and OnCameraMoveToNpc shows it on
                    // arrival.
                    m_action.Start(fCameraX, data.CameraTargetPosX, data.CameraSpeed, OnCameraMoveToNpc, data);
                    
                    // Mode is set to 2 for the pan here and put back to 0 by OnCameraMoveToRole
                    // and OnCameraMoveToRoleForced.
                    CameraManager.Instance.Mode = 2;
                }
            }
            else
            {
                DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.ShowStoryDialog();
            }
        }

        /// <summary>
        /// 服务器开始故事
        /// </summary>
        public void OnMsgServerStartStory(PtcG2CNtf_BeginStory msg)
        {
            // Each row goes to slot Step minus one in an array sized to the row count, so steps
            // 1,2,3 fill slots 0,1,2. Steps 1,2,4 log a warning for step 4 and leave slot 2 null.
            // A repeated step, as in 1,2,2, overwrites the earlier row and also leaves the last
            // slot null.
            var storyDatas = DataStoryManager.Instance.GetDataListByStoryID((int)msg.m_dwID);
            // Only one story runs at a time. A start message that arrives while m_StoryInfos is
            // set is rejected, and both warnings below can fire for the same message.
            if (storyDatas.Count > 0 && m_StoryInfos == null)
            {
                m_uStoryId = msg.m_dwID;
                m_StoryInfos = new DataStory[storyDatas.Count];
                foreach (var storyInfo in storyDatas)
                {
                    int index = storyInfo.Step - 1;
                    if (index >= 0 && index < m_StoryInfos.Length)
                    {
                        m_StoryInfos[index] = storyInfo;
                    }
                    else
                    {
                        m_Log.WarnFormat("Begin Story{0} but Story info Index error{1}-{2}", m_uStoryId, index, storyInfo.Step);
                    }
                }

                OnStoryBegin();
            }
            else
            {
                if (storyDatas.Count == 0)
                {
                    m_Log.WarnFormat("Invalid Story{0}", msg.m_dwID);
                }

                if (m_StoryInfos != null)
                {
                    m_Log.WarnFormat(" Story{0} is no finished, but story{1} started", m_uStoryId, msg.m_dwID);
                }
            }
        }

        public void Update()
        {
            m_action.Update();
        }

         /// <summary>
         /// Arrival callback for the pan started in OnStoryBegin; the row passed in is not used.
         /// </summary>
         public void OnCameraMoveToNpc(DataStory storyInfo)
        {            
            // 摄像机移动到NPC位置之后开始对话显示
            DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.ShowStoryDialog();
        }

        /// <summary>
        /// Plays the death animation with ClampForever so the final pose holds, and returns true so
        /// callers skip putting the UI back into its Ectype state. A null row, or a PlayerDead
        /// value other than 1, returns false.
        /// </summary>
        public bool TryDeadAction(DataStory storyInf)
        {
            if (storyInf != null && storyInf.PlayerDead == 1)
            {
                PlayerRole.Instance.AnimationMgr.PlayAnimation(AnimationManager.AnimationType.Dead, AnimationManager.AnimationPriority.Highest, WrapMode.ClampForever, false, 1.0f, 1.0f);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Arrival callback for ForceEndStory's pan. ForceEndStory has already cleared the story
        /// and restored the UI, so this mainly restores input and camera mode. The null check skips
        /// the teardown when a new story was loaded during the pan, leaving that story intact.
        /// </summary>
        public void OnCameraMoveToRoleForced(DataStory storyInf)
        {
            JoyStickManager.singleton.SetActive(true);
            CameraManager.Instance.Mode = 0;
            if (m_StoryInfos == null)
            {
                m_iStep = -1;

                OnStoryEnd((int)m_uStoryId);
                m_uStoryId = 0;
            }
        }

        /// <summary>
        /// Arrival callback for EndStory's pan. Story data stays set until this runs, so for the
        /// whole pan IsStoryEnd reports false and new start messages are rejected.
        /// </summary>
        public void OnCameraMoveToRole(DataStory storyInf)
        {
            JoyStickManager.singleton.SetActive(true);
            CameraManager.Instance.Mode = 0;

            if (!TryDeadAction(storyInf))
            {
                Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);
            }
            m_iStep = -1;
            m_StoryInfos = null;

            OnStoryEnd((int)m_uStoryId);            
            m_uStoryId = 0;
        }

        public void OnStoryEnd(int id)
        {
        }
       
        // 强制结束故事
        public void ForceEndStory()
        {
            if (m_StoryInfos != null && m_StoryInfos.Length >= 1)
            {
                // The last row decides whether the player plays the death animation; the first row
                // decides the pan and its speed.
                var lastInfo = m_StoryInfos[m_StoryInfos.Length - 1];
                if (m_StoryInfos[0].CameraMove == 1)
                {
                    float fDestX = PlayerRole.Instance.Pos.x;
                    float fCameraX = CameraManager.Instance.CameraX;

                    if (!TryDeadAction(lastInfo))
                    {
                        Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);
                    }
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                    // Uses OnCameraMoveToRoleForced rather than OnCameraMoveToRole because the
                    // state below is cleared before the pan arrives.
                    m_action.Start(fCameraX, fDestX, m_StoryInfos[0].CameraSpeed, OnCameraMoveToRoleForced,lastInfo);
                    m_iStep = -1;
                    m_StoryInfos = null;
                    m_uStoryId = 0;
                }
                else
                {
                    if (!TryDeadAction(lastInfo))
                    {
                        Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);
                    }
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                    m_iStep = -1;
                    m_StoryInfos = null;
                    OnStoryEnd((int)m_uStoryId);
                    m_uStoryId = 0;
                }
            }
        }
        // 结束故事
        public void EndStory()
        {
            if(m_StoryInfos != null && m_StoryInfos.Length >= 1)
            {
                var lastInfo = m_StoryInfos[m_StoryInfos.Length - 1];
                if (m_StoryInfos[0].CameraMove == 1)
                {
                    // The target is the player's X read once here, so if the player moves during
                    // the pan the camera still stops at this value.
                    float fDestX = PlayerRole.Instance.Pos.x;
                    float fCameraX = CameraManager.Instance.CameraX;
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                    m_action.Start(fCameraX, fDestX, m_StoryInfos[0].CameraSpeed, OnCameraMoveToRole,lastInfo);
                }
                else
                {
                    if (!TryDeadAction(lastInfo)) 
                    {
                        Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);
                    }
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
                    m_iStep = -1;
                    m_StoryInfos = null;
                    OnStoryEnd((int)m_uStoryId);
                    m_uStoryId = 0;
                }
            }
        }

        // 服务器结束故事剧情
        public void OnMsgServerEndStory(PtcG2CRes_StoryEnd msg)
        {
            // The message's fields are not read; receiving it just runs EndStory.
            EndStory();
        }

        // 播放NPC动作和特效
        public bool ShowNpcAnimAndEffect()
        {
            if (m_StoryInfos == null 
                || (m_iStep < 0 || m_iStep >= m_StoryInfos.Length) 
                || (m_StoryInfos[m_iStep] == null))
            {
                return false;
            }


            var info = m_StoryInfos[m_iStep];
            var npcids = info.NPCID;
            var actions = info.Action;
            var effectids = info.Effect;

            var AllCharsMap = new Dictionary<int, Character>();

            //同时有值
            if (npcids.Count == actions.Count && actions.Count == effectids.Count)
            {
                // 按CsvId建立NPC映射
                var npcs = CharacterManager.Instance.GetCharacters(ECharType.eNpc);
                foreach (var character in npcs)
                {
                    // Keyed by CsvId. If two NPCs share one, the later one in the list wins.
                    AllCharsMap[character.CsvId]  = character;
                }

                for (int i = 0; i < npcids.Count; i++)
                {
                    int npcId = npcids[i];
                    string npcAction = actions[i];
                    int npcEffect = effectids[i];

                    if (AllCharsMap.ContainsKey(npcId))
                    {
                        Character character = AllCharsMap[npcId];
                        if (character != null)
                        {
                            character.AnimationMgr.PlayAnimation(npcAction, AnimationManager.AnimationPriority.High, WrapMode.Once, false);
                            if (npcEffect != 0)
                            {
                                EffectManager.Instance.PlayEffect(npcEffect, character.Id,0);
                            }
                        }
                    }
                }
            }

            return true;
        }
        
        // 尝试停止当前的故事
        public void TryStopStory()
        {
            // Networked play sends a request and waits for the server's end message to reach
            // OnMsgServerEndStory. Single-player ectypes skip the round trip and end the story
            // locally with an empty message.
            if (!Ectype.Instance.m_bSingleEctype)
            {
                PtcC2GReq_StoryEnd req = new PtcC2GReq_StoryEnd();
                Client.Instance.Network.Send(req);
            }
            else
                OnMsgServerEndStory(new PtcG2CRes_StoryEnd());
        }

        // 故事是否结束
        public bool IsStoryEnd()
        {
            // Stays false during EndStory's pan until it arrives, while ForceEndStory makes it
            // true at once.
            return m_StoryInfos == null;
        }

        // 跳过当前所有的故事
        public void SkipStory()
        {
            TryStopStory();            
        }

        public bool MoveNextStep()
        {
            // With three rows, calls at steps 0 and 1 move to steps 1 and 2 and refresh the
            // dialog. The call at step 2 fails the test and asks to stop.
            if (m_StoryInfos != null && m_iStep < m_StoryInfos.Length - 1)
            {
                m_iStep++;
                DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.Refresh();
                return true;
            }
            else
            {
                // End story
                if (m_iStep != -1)
                {
                    // A stop is requested only when a step was active, so a call with no story
                    // loaded and step -1 sends nothing.
                    TryStopStory();
                    m_iStep = -1;
                }
                return false;
            }           
        }

        public DataStory GetCurrentStory()
        {
            // Returns null for step -1 or an index past the end; a slot left empty during loading
            // also comes back as null.
            if(m_iStep >= 0 && m_iStep < m_StoryInfos.Length)
            {
                return m_StoryInfos[m_iStep];
            }
            return null;
        }

        /// <summary>
        /// 处理剧情消息
        /// </summary>
        /// <returns>如果返回false,则不处理消息</returns>
        public bool Forward()
        {
            // Both checks matter because the same dialog is also shown with other TalkType values,
            // and those are not skipped from here. A match calls the dialog's skip handler as if
            // its button had been clicked, with a null sender.
            if (DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible()
                && DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.TalkType ==
                   DlgNpcTalk.DialogType.Story)
            {
                DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.OnSkipClick(null);
                return true;
            }
            return false;
        }
    }    
}
