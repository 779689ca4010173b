/*
 * Turns raw player input into game actions once per frame, with ProcessInput running touch
 * gestures, then stick and button axes, then the Android back key. Touch gestures sit in a list
 * built by RegisterGestures and all read one shared TouchTracker. Stick, gamepad and remote
 * commands set Vector2 fields that UpdateAxes reads later to step the character relative to the
 * camera or change the camera distance. Gamepad buttons and remote strings show or hide the
 * on-screen action buttons, move dialogs along, toggle auto mode or open menus. The back key and
 * one trigger ask for confirmation before quitting through a shared message-box callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using App.Configuration;
using App.Tiles;
using Core;
using Flags;
using Game;
using Game.UI;
using Gameplay;
using Localization;
using Platform;
using UnityEngine;
using log4net;

namespace Catalog
{
    /// <summary>
    /// 玩家输入管理
    /// </summary>
    public sealed class InputManager
    {
        /// <summary>
        /// 触发镜头缩放的最小偏移
        /// </summary>
        const int CAMERA_ZOOM_THRESHOLD = 10;

        /// <summary>
        /// 镜头拉伸距离乘法系数
        /// </summary>
        const float CAMERA_DISTANCE_FACTOR = 0.01f;

        /// <summary>
        /// 日志输出
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(InputManager));

        /// <summary>
        /// 单间实例
        /// </summary>
        private static readonly InputManager singleton = new InputManager();

        /// <summary>
        /// 触摸点
        /// </summary>
        private TouchTracker touch_info = new TouchTracker();
        /// <summary>
        /// 触发点
        /// </summary>
        private List<Touch_Base> touchs = new List<Touch_Base>();

        /// <summary>
        /// Only y is ever written, from an input axis; UpdateAxes reads its sign to step the camera
        /// distance.
        /// </summary>
        private Vector2 axisClod = Vector2.zero;		            // 镜头远近控制
        /// <summary>
        /// Read fresh from two input axes every frame in UpdateAxes, and takes priority over
        /// axisNewJoyStick when nonzero.
        /// </summary>
        private Vector2 axisMoveControlJoystick = Vector2.zero;		// 摇杆操作方向
        private Vector2 axisMoveControlKeyboard = Vector2.zero;		// 键盘操作方向
        /// <summary>
        /// Set only by OnRemoteCommand and kept across frames, so a camera command goes on acting
        /// every frame until the remote sends the command that resets it to zero.
        /// </summary>
        private Vector2 axisCameraMoveJoystick = Vector2.zero;		// 遥控按键控制方向
        /// <summary>
        /// Parsed from a remote command in OnRemoteCommand and kept until the next such command;
        /// used for movement only when the physical stick reads exactly zero.
        /// </summary>
        private Vector2 axisNewJoyStick = Vector2.zero;				// 遥控摇杆控制方向
        private Vector2 axisTouchPanel = Vector2.zero;				// 遥控触摸板控制方向

        /// <summary>
        /// Edge latch shared by the three per-mode handlers: once the axis fires at +1 or -1 it
        /// stays false until the axis reads exactly 0, so holding it fires once.
        /// </summary>
        private bool m_bAxisReleased = true;
        /// <summary>
        /// Toggled by a gamepad or keypad key in PollKeyboard and exposed through InputEnabled;
        /// nothing in this class reads it before acting.
        /// </summary>
        private bool m_bInputEnabled = true;
        /// <summary>
        /// Earliest real time at which ReadFirstTrigger may fire again; starts at 0 so the first
        /// press always passes.
        /// </summary>
        private float nBtnTimeN;
        private float nBtnTimeR;

        public bool InputEnabled
        {
            get { return m_bInputEnabled; }
            set { m_bInputEnabled = value; }
        }
        /// <summary>
        /// Private so the single static instance returned by GetInstance is the only one.
        /// </summary>
        private InputManager()
        {
        }

        /// <summary>
        /// Returns whichever of PollKeyboard or UpdateAxes wrote the keyboard axes last.
        /// </summary>
        public Vector2 MoveInput
        {
            get { return axisMoveControlKeyboard; }
        }

        /// <summary>
        /// 单间实例地址
        /// </summary>
        /// <returns></returns>
        public static InputManager GetInstance()
        {
            return singleton;
        }

        private void OnMoveBegin(TouchMove1 touch)
        {
        }

        private void OnMove(TouchMove1 touch)
        {
        }

        private void OnMoveEnd(TouchMove1 touch)
        {
        }

        /// <summary>
        /// Handles a camera-move gesture start as a screen tap, sending its position through the
        /// same raycast path as HandleScreenClick.
        /// </summary>
        private void OnCamMoveBegin(TouchCamMove touch)
        {
            logger.InfoFormat(StringTable.CachedText409(), new object[0]);
            HandleScreenClick(touch.GetPosition());
        }

        private void OnCamRotateBegin(TouchCamRot1 touch)
        {
        }

        private void OnCamFovBegin(TouchCamFOV touch)
        {
        }

        private void OnCamFovEnd(TouchCamFOV touch)
        {
        }

        private void OnClickBegin(TouchClick3 touch)
        {
        }

        /// <summary>
        /// Changes the camera distance factor in proportion to the gesture delta. Example: delta 20
        /// with factor 1.0 gives 1.0 - 20 * 0.01 = 0.8, and delta -20 gives 1.2. A delta of exactly
        /// 10 or less in size is ignored.
        /// </summary>
        private void OnCampleBegin(TouchCample touch)
        {
            if (Math.Abs(touch.GetDelta()) > CAMERA_ZOOM_THRESHOLD)
            {
                HeadingProvider provider = HeadingProvider.Instance();
                // The new factor is set first and then read back, so ApplyDistance receives the
                // value the provider actually holds.
                provider.SetDistanceFactor(provider.GetDistanceFactor() - touch.GetDelta() * CAMERA_DISTANCE_FACTOR);
                HeadingProvider.Instance().ApplyDistance(HeadingProvider.Instance().GetDistanceFactor());
                // Turns off the on-screen joystick dialog; while it is enabled UpdateTouches would
                // cancel every gesture.
                DlgDynamicBase<DlgJoyStick1Dynamic, IDlgJoyStick1Dynamic>.Instance.SetJoyEnable(false);
            }
        }

        /// <summary>
        /// 注册
        /// </summary>
        public void RegisterGestures()
        {
            // Gestures run in the order they are added here, each against the same tracker. Only
            // the camera-move start and OnCampleBegin do work, and the other handlers are empty.
            // Calling this twice adds every gesture again, so each would be processed twice per
            // frame.
            TouchMove1 t0 = new TouchMove1();
            t0.AddTouchBeginEvent(new Touch_Base.GestureCallback<TouchMove1>(OnMoveBegin));
            t0.AddTouchEvent(new Touch_Base.GestureCallback<TouchMove1>(OnMove));
            t0.AddTouchEndEvent(new Touch_Base.GestureCallback<TouchMove1>(OnMoveEnd));
            touchs.Add(t0);

            TouchCamMove m0 = new TouchCamMove();
            m0.AddTouchBeginEvent(new Touch_Base.GestureCallback<TouchCamMove>(OnCamMoveBegin));
            touchs.Add(m0);

            TouchCamRot1 m1 = new TouchCamRot1();
            m1.AddTouchBeginEvent(new Touch_Base.GestureCallback<TouchCamRot1>(OnCamRotateBegin));
            touchs.Add(m1);

            TouchCamFOV m2 = new TouchCamFOV();
            m2.AddTouchBeginEvent(new Touch_Base.GestureCallback<TouchCamFOV>(OnCamFovBegin));
            m2.AddTouchEndEvent(new Touch_Base.GestureCallback<TouchCamFOV>(OnCamFovEnd));
            touchs.Add(m2);

            TouchClick3 c0 = new TouchClick3();
            c0.AddTouchBeginEvent(new Touch_Base.GestureCallback<TouchClick3>(OnClickBegin));
            touchs.Add(c0);

            TouchCample c1 = new TouchCample();
            c1.AddTouchBeginEvent(new Touch_Base.GestureCallback<TouchCample>(OnCampleBegin));
            touchs.Add(c1);
        }

        /// <summary>
        /// 输入处理
        /// </summary>
        public void ProcessInput()
        {
            // One try covers all three steps, so an exception in touches skips axes and the back
            // key for that frame and is only logged. The next frame runs again from the start.
            try
            {
                UpdateTouches();
                UpdateAxes();
                HandleBackKey();
            }
            catch (Exception err)
            {
                logger.ErrorFormat(StringTable.CachedText410(), err.ToString());
            }
        }

        /// <summary>
        /// 键盘控制输入
        /// </summary>
        public void PollKeyboard()
        {
            // With controller mode off, the keypad and menu keys below are ignored and only the
            // two named axes set the keyboard direction.
            axisMoveControlKeyboard.x = Input.GetAxis(StringTable.CachedText411());
            axisMoveControlKeyboard.y = Input.GetAxis(StringTable.CachedText412());
            if (!ServiceLocator<UIFactory>.Get().IsControllerMode())
            {
                return;
            }
            // Keypad directions override the axis values: 2 gives y = 1 and 8 gives y = -1, 4
            // gives x = -1 and 6 gives x = 1, and when both keys of a pair are held the first one
            // checked wins.
            if (Input.GetKey(KeyCode.Keypad2))
            {
                axisMoveControlKeyboard.y = 1f;
            }
            else if (Input.GetKey(KeyCode.Keypad8))
            {
                axisMoveControlKeyboard.y = -1f;
            }
            if (Input.GetKey(KeyCode.Keypad4))
            {
                axisMoveControlKeyboard.x = -1f;
            }
            else if (Input.GetKey(KeyCode.Keypad6))
            {
                axisMoveControlKeyboard.x = 1f;
            }
            // Reacts on key down for the gamepad button but on key up for Keypad1, so each toggles
            // the flag once per press.
            if (Input.GetKeyDown(KeyCode.JoystickButton9) || Input.GetKeyUp(KeyCode.Keypad1))
            {
                m_bInputEnabled = !m_bInputEnabled;
            }
            // Opens or closes the quick menu unless UI input is blocked, and hides the focus frame
            // when the menu opens.
            if (Input.GetKeyDown(KeyCode.Keypad3) || Input.GetKeyDown(KeyCode.Menu))
            {
                if (!ServiceLocator<UIFactory>.Get().IsInputBlocked())
                {
                    bool show = !DlgBase<DlgQuickMenuBox, DlgQuickMenuBoxBehaviour>.singleton.IsVisible();
                    DlgBase<DlgQuickMenuBox, DlgQuickMenuBoxBehaviour>.singleton.SetVisible(show);
                    if (show)
                    {
                        DlgBase<DlgUIFocus, DlgUIFocusBehaviour>.singleton.HideFocusFrame();
                    }
                }
            }
        }

        /// <summary>
        /// 返回键处理
        /// </summary>
        private void HandleBackKey()
        {
            // Acts only on Android and on key release. In the two game states 106 and 101 the key
            // returns to the previous state and no quit prompt is shown.
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
            {
                if (GameState.Instance().GetStateId() == 106 || GameState.Instance().GetStateId() == 101)
                {
                    GameState.Instance().ReturnToPrevious();
                    return;
                }
                // Checking visibility first means holding or repeating the key does not stack a
                // second prompt.
                if (!DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.IsVisible())
                {
                    string text = NetworkManager.GetInstance().GetString(StringTable.CachedText413());
                    // The prompt is OK/Cancel and passes Cancel as the default return;
                    // OnQuitConfirm gets the result.
                    DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMessageBox(text, string.Empty, Dlg_MessageBox.MessageBoxType.OkCancel, null, null, null, null, new Dlg_MessageBox.CallBackEventHandler(OnQuitConfirm), 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, null);
                }
            }
        }

        /// <summary>
        /// Shared by the back key and the controller's second trigger; only OK quits and any other
        /// result does nothing.
        /// </summary>
        private void OnQuitConfirm(Dlg_MessageBox.MessageBoxReturn result, object param)
        {
            if (result == Dlg_MessageBox.MessageBoxReturn.OK)
            {
                Application.Quit();
            }
        }

        /// <summary>
        /// 触摸事件输入
        /// </summary>
        private void UpdateTouches()
        {
            // While the on-screen joystick dialog is enabled touches are not tracked. The first
            // frame it sees fingers it clears the tracker and cancels every gesture, so no gesture
            // can finish mid-drag, and later frames return at once because the tracker is empty.
            if (DlgDynamicBase<DlgJoyStick1Dynamic, IDlgJoyStick1Dynamic>.Instance.Enable)
            {
                if (touch_info.GetFingerCount() > 0)
                {
                    touch_info.Clear();
                    foreach (Touch_Base touch in touchs)
                    {
                        touch.Cancel();
                    }
                }
                return;
            }
            // Each frame loads the current touches, lets every gesture read the same tracker, then
            // calls EndFrame; EndFrame has to come last so every gesture sees the same frame
            // state.
            touch_info.SetTouches(Input.touches);
            foreach (Touch_Base touch in touchs)
            {
                touch.Process(touch_info);
            }
            touch_info.EndFrame();
        }

        /// <summary>
        /// 处理触摸点
        /// </summary>
        /// <param name="touch"></param>
        public void HandleScreenClick(Vector2 touch)
        {
            RaycastHit hit;
            // Casts from the main camera through the screen point up to 1000 units, hitting only
            // colliders in the LAYER_MOUSE mask.
            Ray ray = Camera.mainCamera.ScreenPointToRay(new Vector3(touch.x, touch.y, 0f));
            if (Physics.Raycast(ray, out hit, 1000, AttributeFormatter.LAYER_MOUSE))
            {
                EntityBase tar = ActorRegistry.Instance.FindByGameObject(hit.collider.gameObject);
                // A hit that is no actor, or is the local player, falls to the ground-move branch
                // below.
                if (null != tar && tar.GetId() != GameContext.GetInstance().GetId())
                {
                    // Selects a new target only when it differs from the current one. Monsters
                    // whose definition has element type Types[2], or that report friendly, are not
                    // selected, but the gather and monster handling below still runs.
                    if (tar.GetId() != ActorRegistry.Instance.SelectedId)
                    {
                        bool flag = true;
                        if (tar.IsMonster())
                        {
                            NpcEntity monster = tar as NpcEntity;
                            if (monster != null && monster.Definition() != null && monster.Definition().GetElementType() == ElementTypes.Types[2])
                            {
                                flag = false;
                            }
                            if (monster.IsFriendly())
                            {
                                flag = false;
                            }
                        }
                        if (flag)
                        {
                            ActorRegistry.Instance.SelectTarget(tar.GetId());
                        }
                    }
                    // 采集物
                    if (tar.IsGather())
                    {
                        // Distance is measured in the ground plane from x and z only, so height is
                        // ignored. Example: player at (0, 0) and gather object at (1.5, 2) are 2.5
                        // apart, over 2, so the player is sent toward it; at (1, 1) the distance
                        // is about 1.41 and it is collected at once.
                        Vector2 nVec = new Vector2(GameContext.GetInstance().GetPosition().x, GameContext.GetInstance().GetPosition().z);
                        Vector2 tVec = new Vector2(tar.GetPosition().x, tar.GetPosition().z);
                        if (Vector2.Distance(nVec, tVec) > 2)
                        {
                            GameContext.GetInstance().SetTarget(tar.GetId(), 0);
                        }
                        else
                        {
                            App.Tiles.ItemManager.Instance().Collect(tar.GetId());
                        }
                    }
                    // 怪物
                    else if (tar.IsMonster())
                    {
                        NpcEntity monster = tar as NpcEntity;
                        // A missing definition or element type Types[0], Types[5], Types[1] or
                        // Types[4] attacks. When ApproachTarget returns false the skill in slot 0
                        // is cast on the target.
                        if (monster.Definition() == null ||
                            monster.Definition().GetElementType() == ElementTypes.Types[0] ||
                            monster.Definition().GetElementType() == ElementTypes.Types[5] ||
                            monster.Definition().GetElementType() == ElementTypes.Types[1] ||
                            monster.Definition().GetElementType() == ElementTypes.Types[4])
                        {
                            if (!GameContext.GetInstance().ApproachTarget(monster))
                            {
                                App.Tiles.SkillManager.Instance().CastSlotOnEntity(tar.GetId(), 0);
                            }
                        }
                        // Element type Types[3] instead casts the definition's own skill on the
                        // target and stops auto fight.
                        if (monster.Definition() != null && monster.Definition().GetElementType() == ElementTypes.Types[3])
                        {
                            App.Tiles.SkillManager.Instance().CastOnEntity(tar.GetId(), monster.Definition().GetSkillId());
                            AutoFightManager.Instance().Stop();
                        }
                    }
                }
                else if ((UserConfig.Instance.TypeMask & 2) > 0 && global::Session.GameContext.Instance().GetAutoFightState() != 1000)
                {
                    // Ground move needs bit value 2 set in TypeMask (mask 3 passes, mask 1 gives 0
                    // and fails) and an auto-fight state other than 1000. It walks to the hit
                    // point and requests sound 10001 there.
                    GameContext.GetInstance().MoveTo(hit.point);
                    SoundManager.GetInstance().Request(10001, 0u, hit.point);
                }
            }
            else
            {
                // A raycast that hits nothing is only logged; the debug ray below is drawn either
                // way and stays for 10 seconds.
                logger.ErrorFormat(StringTable.CachedText414(), ray.ToString());
            }
            // 绘制射线
            Debug.DrawRay(ray.origin, ray.direction * 1000, Color.red, 10);
        }

        /// <summary>
        /// 摇杆与镜头输入
        /// </summary>
        private void UpdateAxes()
        {
            // Both movement vectors and the camera axis are sampled again every frame before the
            // mode handlers run, so a handler sees this frame's values.
            axisMoveControlJoystick.x = Input.GetAxis(StringTable.CachedText390());
            axisMoveControlJoystick.y = Input.GetAxis(StringTable.CachedText392());
            axisMoveControlKeyboard.x = Input.GetAxis(StringTable.CachedText411());
            axisMoveControlKeyboard.y = Input.GetAxis(StringTable.CachedText412());
            axisClod.y = Input.GetAxis(StringTable.CachedText415());

            // Exactly one handler runs per frame: controller mode first, then map 94, then the
            // default gamepad layout. Each maps the same buttons to different actions.
            if (ServiceLocator<UIFactory>.Get().IsControllerMode())
            {
                OnInputFromController();
            }
            else if (GameState.Instance().GetMapId() == 94)
            {
                OnInputFromSpecialScene();
            }
            else
            {
                OnInputFromNewPlayer();
            }

            // The physical stick wins whenever it is nonzero, and the remote stick is used
            // otherwise. Movement happens every frame the chosen vector is nonzero.
            Vector2 move = axisMoveControlJoystick != Vector2.zero ? axisMoveControlJoystick : axisNewJoyStick;
            if (move != Vector2.zero)
            {
                MovePlayerRelativeToCamera(move);
            }

            // Only the sign of y matters and the step is a fixed 0.1 per frame: positive y lowers
            // the factor, negative raises it. A remote diagonal such as (-1, 1) therefore also
            // changes distance, while (-1, 0) leaves it unchanged.
            Vector2 v = axisClod != Vector2.zero ? axisClod : axisCameraMoveJoystick;
            if (v != Vector2.zero)
            {
                if (v.y > 0)
                {
                    HeadingProvider provider = HeadingProvider.Instance();
                    provider.SetDistanceFactor(provider.GetDistanceFactor() - 0.1f);
                }
                else if (v.y < 0)
                {
                    HeadingProvider provider = HeadingProvider.Instance();
                    provider.SetDistanceFactor(provider.GetDistanceFactor() + 0.1f);
                }
                HeadingProvider.Instance().ApplyDistance(HeadingProvider.Instance().GetDistanceFactor());
            }
        }

        private void OnInputFromNewPlayer()
        {
            // Logs press and hold for each of the 100 consecutive KeyCode values 330 to 429, so a
            // held button writes a log line every frame.
            for (int key = 330; key <= 429; ++key)	// 用此方法获取按键状态
            {
                if (Input.GetKeyDown((KeyCode)key))
                {
                    logger.InfoFormat(StringTable.CachedText416(), ((KeyCode)key).ToString());
                }
                if (Input.GetKey((KeyCode)key))
                {
                    logger.InfoFormat(StringTable.CachedText417(), ((KeyCode)key).ToString());
                }
            }

            // Button0 and Button3 form a chord: whichever is pressed while the other is held hides
            // G. Because of the else-if chain only one of buttons 0, 1, 3 and 4 is handled per
            // frame.
            if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                if (Input.GetKey(KeyCode.JoystickButton3))
                {
                    DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.TogglePKMap();
                }
                else if (!DlgBase<DlgCursor, DlgCursorBehaviour>.singleton.IsCursorVisible())
                {
                    DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ShowButtonE();
                }
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton1))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.HideButtonE();
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                if (Input.GetKey(KeyCode.JoystickButton0))
                {
                    DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.TogglePKMap();
                }
                else
                {
                    DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ShowButtonF();
                }
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton4))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ToggleAutoFight();
            }

            // Acts on the first dialog in the order NPC talk, free talk, task route that is both
            // visible and prepared: it closes the first, advances the second, or commits the
            // current task.
            if (Input.GetKeyDown(KeyCode.JoystickButton6))
            {
                if (DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible() && DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.Prepared)
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.CloseDlgNpcTalk();
                }
                else if (DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.IsVisible() && DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.Prepared)
                {
                    DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.AdvanceTalk();
                }
                else if (DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.IsVisible() && DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.Prepared)
                {
                    App.Tiles.ItemManager.Instance().CommitTask(PlayerContext.Instance().GetDoingTaskId());
                }
            }

            if (Input.GetKeyDown(KeyCode.JoystickButton7))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.CollapseFunctionGroup();
            }
            // START
            if (Input.GetKeyDown(KeyCode.JoystickButton11))
            {
                if (DlgBase<DlgMain, DlgMainBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgMain, DlgMainBehaviour>.singleton.SetVisible(false);
                }
                else
                {
                    DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Role);
                }
            }

            // The returns after firing skip the reset check below; that is harmless because the
            // axis is nonzero in that case.
            if (Input.GetAxis(StringTable.CachedText418()) == 1f && m_bAxisReleased)
            {
                GrailNetwork.GetNetworkClient().SetAutoMode(!GameContext.GetInstance().GetSortOrder());
                m_bAxisReleased = false;
                return;
            }
            if (Input.GetAxis(StringTable.CachedText418()) == -1f && m_bAxisReleased)
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.UseItem();
                m_bAxisReleased = false;
                return;
            }
            // Exact comparison with 0, so an axis resting slightly off zero keeps the latch
            // closed.
            if (Input.GetAxis(StringTable.CachedText418()) == 0f)
            {
                m_bAxisReleased = true;
            }
        }

        private void OnInputFromSpecialScene()
        {
            // This layout swaps the axis actions of the default one: +1 shows G and -1 moves
            // dialogs along.
            if (Input.GetAxis(StringTable.CachedText418()) == 1f && m_bAxisReleased)
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.UseItem();
                m_bAxisReleased = false;
            }
            else if (Input.GetAxis(StringTable.CachedText418()) == -1f && m_bAxisReleased)
            {
                if (DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible() && DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.Prepared)
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.CloseDlgNpcTalk();
                }
                else if (DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.IsVisible() && DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.Prepared)
                {
                    DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.AdvanceTalk();
                }
                else if (DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.IsVisible() && DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.Prepared)
                {
                    App.Tiles.ItemManager.Instance().CommitTask(PlayerContext.Instance().GetDoingTaskId());
                }
                m_bAxisReleased = false;
            }
            else if (Input.GetAxis(StringTable.CachedText418()) == 0f)
            {
                m_bAxisReleased = true;
            }

            // The chord here uses Button2 instead of Button3. Being one else-if chain, the
            // triggers are read only on frames with none of buttons 0 to 4 pressed, so their
            // cooldown is not started on those frames.
            if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                if (Input.GetKey(KeyCode.JoystickButton2))
                {
                    DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.TogglePKMap();
                }
                else if (!DlgBase<DlgCursor, DlgCursorBehaviour>.singleton.IsCursorVisible())
                {
                    DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ShowButtonE();
                }
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton1))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.HideButtonE();
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton2))
            {
                if (Input.GetKey(KeyCode.JoystickButton0))
                {
                    DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.TogglePKMap();
                }
                else
                {
                    DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ShowButtonF();
                }
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ToggleAutoFight();
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton4))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.CollapseFunctionGroup();
            }
            else if (ReadFirstTrigger() == 1)
            {
                // A trigger fire toggles auto mode to the negation of GetSortOrder.
                GrailNetwork.GetNetworkClient().SetAutoMode(!GameContext.GetInstance().GetSortOrder());
            }
            else if (ReadSecondTrigger() == 1)
            {
                DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Role);
            }
        }

        private void OnInputFromController()
        {
            // Same scan as the default layout but logged at debug level.
            for (int key = 330; key <= 429; ++key)	// 用此方法获取按键状态
            {
                if (Input.GetKeyDown((KeyCode)key))
                {
                    logger.DebugFormat(StringTable.CachedText416(), ((KeyCode)key).ToString());
                }
                if (Input.GetKey((KeyCode)key))
                {
                    logger.DebugFormat(StringTable.CachedText417(), ((KeyCode)key).ToString());
                }
            }

            // The axis is handled before the input-blocked check, so it can still move dialogs
            // along or toggle auto mode while other UI blocks input.
            if (Input.GetAxis(StringTable.CachedText418()) == 1f && m_bAxisReleased)
            {
                GrailNetwork.GetNetworkClient().SetAutoMode(!GameContext.GetInstance().GetSortOrder());
                m_bAxisReleased = false;
            }
            else if (Input.GetAxis(StringTable.CachedText418()) == -1f && m_bAxisReleased)
            {
                if (DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible() && DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.Prepared)
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.CloseDlgNpcTalk();
                }
                else if (DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.IsVisible() && DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.Prepared)
                {
                    DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.AdvanceTalk();
                }
                else if (DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.IsVisible() && DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.Prepared)
                {
                    App.Tiles.ItemManager.Instance().CommitTask(PlayerContext.Instance().GetDoingTaskId());
                }
                m_bAxisReleased = false;
            }
            else if (Input.GetAxis(StringTable.CachedText418()) == 0f)
            {
                m_bAxisReleased = true;
            }

            // Face buttons, triggers and Button8 below are ignored while UI input is blocked.
            if (ServiceLocator<UIFactory>.Get().IsInputBlocked())
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ShowButtonE();
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton1))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ToggleAutoFight();
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton2))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.HideButtonE();
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton3))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ShowButtonF();
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton4))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.TogglePKMap();
            }

            // The two triggers are checked independently of the button chain, each limited by its
            // own cooldown.
            if (ReadFirstTrigger() == 1)
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.CollapseFunctionGroup();
            }
            // Opens the same quit prompt as the Android back key, only while no message box is
            // showing.
            if (ReadSecondTrigger() == 1 && !DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.IsVisible())
            {
                string text = NetworkManager.GetInstance().GetString(StringTable.CachedText413());
                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMessageBox(text, string.Empty, Dlg_MessageBox.MessageBoxType.OkCancel, null, null, null, null, new Dlg_MessageBox.CallBackEventHandler(OnQuitConfirm), 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, null);
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton8))
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.UseItem();
            }
        }

        /// <summary>
        /// 按键输入（也适用于摇杆）
        /// </summary>
        /// <param name="keyString">按键字符串</param>
        public void OnRemoteCommand(string keyString)
        {
            // 1) 裁剪获取具体按键标识
            string oneKeyString = keyString.Substring(StringTable.CachedText419().Length);

            // Drops a fixed-length prefix without checking what it contains, then ignores an empty
            // remainder and one other fixed value. Each command below is compared exactly and
            // handled once.
            if (string.IsNullOrEmpty(oneKeyString) || oneKeyString == StringTable.ResourceString8())
                return;

            // 3) 处理对应按键事件
            if (oneKeyString == StringTable.CachedText420())
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ShowButtonE();
                return;
            }
            else if (oneKeyString == StringTable.CachedText421())
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.HideButtonE();
                return;
            }
            else if (oneKeyString == StringTable.CachedText422())
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ShowButtonF();
                return;
            }
            else if (oneKeyString == StringTable.CachedText423())
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.ToggleAutoFight();
                return;
            }
            else if (oneKeyString == StringTable.CachedText424())
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.TogglePKMap();
                return;
            }
            else if (oneKeyString == StringTable.CachedText425())
            {
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.CollapseFunctionGroup();
                return;
            }
            else if (oneKeyString == StringTable.CachedText426())
                return;
            else if (oneKeyString == StringTable.CachedText427())
            {
                // Camera commands set a direction that persists: UpdateAxes applies it every frame
                // until the reset command sets it to zero.
                axisCameraMoveJoystick = Vector2.up;
                return;
            }
            else if (oneKeyString == StringTable.CachedText428())
            {
                axisCameraMoveJoystick = -Vector2.up;
                return;
            }
            else if (oneKeyString == StringTable.CachedText429())
            {
                // Sets a direction with y = 0, which UpdateAxes uses without changing distance,
                // then moves along the first visible prepared dialog in the same order as the
                // gamepad handlers.
                axisCameraMoveJoystick = -Vector2.right;
                if (DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible() && DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.Prepared)
                {
                    DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.CloseDlgNpcTalk();
                    return;
                }
                else if (DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.IsVisible() && DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.Prepared)
                {
                    DlgBase<DlgFreeTalk, DlgFreeTalkBehaviour>.singleton.AdvanceTalk();
                    return;
                }
                else if (DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.IsVisible() && DlgBase<DlgTaskRoute, DlgTaskRouteBehaviour>.singleton.Prepared)
                {
                    App.Tiles.ItemManager.Instance().CommitTask(PlayerContext.Instance().GetDoingTaskId());
                    return;
                }
            }
            else if (oneKeyString == StringTable.CachedText430())
            {
                axisCameraMoveJoystick = Vector2.right;
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.UseItem();
                return;
            }
            else if (oneKeyString == StringTable.CachedText431())
            {
                axisCameraMoveJoystick = new Vector2(-1, 1);
                return;
            }
            else if (oneKeyString == StringTable.CachedText432())
            {
                axisCameraMoveJoystick = new Vector2(1, 1);
                return;
            }
            else if (oneKeyString == StringTable.CachedText433())
            {
                axisCameraMoveJoystick = new Vector2(-1, -1);
                return;
            }
            else if (oneKeyString == StringTable.CachedText434())
            {
                axisCameraMoveJoystick = new Vector2(1, -1);
                return;
            }
            else if (oneKeyString == StringTable.CachedText435())
            {
                axisCameraMoveJoystick = Vector2.zero;
                return;
            }
            else if (oneKeyString == StringTable.CachedText436())
            {
                GrailNetwork.GetNetworkClient().SetAutoMode(!GameContext.GetInstance().GetSortOrder());
                return;
            }
            else if (oneKeyString == StringTable.CachedText437())
            {
                DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Role);
                return;
            }
            else if (oneKeyString.IndexOf(StringTable.CachedText438()) == 0)
            {
                // Commands starting with these prefixes carry "x,y" text. The stick value is kept
                // until the next such command, and UpdateAxes uses it for movement while the
                // physical stick is idle.
                axisNewJoyStick = ParseVector(oneKeyString);
                return;
            }
            else if (oneKeyString.IndexOf(StringTable.CachedText439()) == 0)
            {
                axisTouchPanel = ParseVector(oneKeyString);
            }
        }

        private Vector2 ParseVector(string keyString)
        {
            // Returns zero whenever the text cannot be parsed, which for the stick vector stops
            // movement.
            Vector2 result = Vector2.zero;
            string value = keyString.Substring(StringTable.CachedText439().Length);
            if (string.IsNullOrEmpty(value))
            {
                return result;
            }
            // A missing comma or a comma in the first position (empty x) both return zero.
            int comma = value.IndexOf(',');
            if (comma <= 0)
            {
                return result;
            }
            string xText = value.Substring(0, comma);
            string yText = value.Substring(comma + 1);
            try
            {
                // y is negated: a remainder "0.5,0.25" gives (0.5, -0.25). A conversion error is
                // logged and the zero result is returned.
                result = new Vector2(Convert.ToSingle(xText, CultureInfo.InvariantCulture), -Convert.ToSingle(yText, CultureInfo.InvariantCulture));
            }
            catch (Exception err)
            {
                logger.ErrorFormat(StringTable.CachedText440(), err.ToString());
            }
            return result;
        }

        /// <summary>
        /// 按镜头朝向移动角色
        /// </summary>
        /// <param name="dir"></param>
        public void MovePlayerRelativeToCamera(Vector2 dir)
        {
            // Turns the stick vector into a clockwise-from-up angle in degrees: Vector2.Angle
            // returns 0 to 180, and the x > 0 case is mirrored to 360 - angle.
            dir = dir.normalized;	// 得到一个摇杆的正规化矢量坐标
            dir.Normalize();

            float angleY = Vector2.Angle(Vector2.up, dir);	// 得到一个摇杆(Y轴)角度
            if (dir.x > 0)
            {
                angleY = 360 - angleY;
            }

            // The camera's forward direction flattened onto x and z, so camera pitch does not
            // shorten the step.
            Vector2 forward = new Vector2(Camera.mainCamera.transform.forward.x, Camera.mainCamera.transform.forward.z);
            forward.Normalize();

            // Rotates the flattened forward direction by the stick angle. Example: stick (1, 0)
            // gives angle 90, mirrored to 270, so cos = 0 and sin = -1; with forward (0, 1) that
            // yields (1, 0), a step along +x.
            float cosa = (float)Math.Cos(angleY * Math.PI / 180);
            float sina = (float)Math.Sin(angleY * Math.PI / 180);

            // 然后用旋转矩阵
            Vector2 vEnd = new Vector2(forward.x * cosa - forward.y * sina, forward.x * sina + forward.y * cosa);
            vEnd.Normalize();
            vEnd *= 1.0f;

            // The rotated unit vector is added to the player's x and z, so each call warps the
            // player one unit, and one call comes in every frame the stick is off center.
            Vector3 pos = GameContext.GetInstance().GetPosition();
            pos.x += vEnd.x; pos.z += vEnd.y;

            GameContext.GetInstance().Warp(pos);
        }

        private int ReadFirstTrigger()
        {
            // Uses real time since startup, so the cooldown runs on time that Time.timeScale does
            // not slow.
            float fNowTime = Time.realtimeSinceStartup;

            // Fires when the axis is above 0.75 and the previous fire's 0.25 s cooldown has
            // passed. Example: a hold starting at 10.0 s fires at 10.0, then again on the first
            // frame after 10.25.
            if (nBtnTimeN < fNowTime)
            {
                float axisValue = Input.GetAxis(StringTable.CachedText441());
                if (axisValue > 0.75f)
                {
                    nBtnTimeN = fNowTime + 0.25f;
                    return 1;
                }
            }
            return 0;
        }

        private int ReadSecondTrigger()
        {
            // Same cooldown scheme as ReadFirstTrigger, with its own timer and axis, so the two
            // triggers do not block each other.
            float fNowTime = Time.realtimeSinceStartup;

            if (nBtnTimeR < fNowTime)
            {
                float axisValue = Input.GetAxis(StringTable.CachedText442());
                if (axisValue > 0.75f)
                {
                    nBtnTimeR = fNowTime + 0.25f;
                    return 1;
                }
            }
            return 0;
        }
    }
}
