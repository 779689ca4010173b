/*
 * Keeps a focus frame made of hand and corner groups on the UI element picked by directional
 * input. Update turns motion into throttled steps of 1 or -1 through _processRoller, asks the
 * UIFactory for the next element and hands it to SetFocusTarget. SetFocusTarget only records a
 * pending target and a countdown of 3. Later Update calls confirm that target, and when it matches
 * the factory's focused object, ShowFocusFrame places the frame. Holding JoystickButton5 sends
 * motion to the focused object's parent list or scrollbar instead. The frame hides when focus
 * support or NeedProgress is off, when the element under it changes, or after 5 seconds without a
 * show or hold.
 */
using Catalog;
using Core;
using Game.UI.UICommon;
using Localization;
using Platform;
using UnityEngine;
using log4net;

namespace Game.UI
{
	public class DlgUIFocus : DlgBase<DlgUIFocus, DlgUIFocusBehaviour>
	{
		private static readonly ILog logger = LogManager.GetLogger(typeof(DlgUIFocus));
		private XUIObjectBase _mUIObjCur;
		private GameObject _mPointedUIElement;
		private XUIObjectBase _mCurFocusedObj;
		/// <summary>
		/// Number of Update calls left to confirm m_CurInitFocusUIObj. SetFocusTarget sets it to 3,
		/// and Update decrements it once per call while a pending target exists.
		/// </summary>
		private int _mCountUntilReleaseObj;
		/// <summary>
		/// Pending focus target waiting for confirmation. It is cleared on confirmation or once the
		/// countdown is no longer positive.
		/// </summary>
		private XUIObjectBase m_CurInitFocusUIObj;
		private const float MAX_AUTO_RELEASE_TIME = 5f;
		/// <summary>
		/// Realtime after which _processRoller may report another step.
		/// </summary>
		private float _scrollInterval;
		private Vector2 _mRollerSpeed;
		/// <summary>
		/// Time.time of the last frame show or of the last frame with JoystickButton5 held; the
		/// 5-second auto-hide in Update counts from it.
		/// </summary>
		private float m_MousePressTime;
		/// <summary>
		/// Filled by the factory's GetUIObjectCenterPosAndSize and shared between Update and
		/// ShowFocusFrame.
		/// </summary>
		private Vector3 _mCurFocusPos;
		private Vector3 _mCurFocusSize;
		
		public override string fileName
		{
			get
			{
				return StringTable.UIFocusFileName();
			}
		}
		
		public override int layer
		{
			get
			{
				return -9;
			}
		}
		
		public override bool Persist
		{
			get
			{
				return true;
			}
		}
		
		public override void Init()
		{
		}
		
		public override void Reset()
		{
			this._mCurFocusedObj = null;
		}
		
		protected override void OnRefresh()
		{
			this.__eventLoadDataFinish();
		}
		
		/// <summary>
		/// Turns one axis value into a step: 1 above 0.75, -1 below -0.75, otherwise 0, and only
		/// after the 0.25-second window of the previous step has passed. A step moves
		/// _scrollInterval forward, so calling it for x and then y yields at most one non-zero
		/// axis: at t=10.0 with x=0.9 and y=-0.8, x returns 1 and sets 10.25, so y returns 0.
		/// </summary>
		private int _processRoller(float subValue)
		{
			float time = Time.realtimeSinceStartup;
			if (this._scrollInterval < time)
			{
				if (subValue > 0.75f)
				{
					this._scrollInterval = time + 0.25f;
					return 1;
				}
				else if (subValue < -0.75f)
				{
					this._scrollInterval = time + 0.25f;
					return -1;
				}
			}
			return 0;
		}
		
		public override void Update()
		{
			// While the quick menu box is visible nothing below runs, so the pending countdown
			// does not advance either.
			if (DlgQuickMenuBox.singleton.IsVisible())
				return;
			if (!ServiceLocator<UIFactory>.singleton.IsSupportFocus() || !InputManager.Instance.NeedProgress())
			{
                // 檢測到不應顯示時，則隱藏焦點
				HideFocusFrame();
				return;
			}
			
			// Cached from the factory on every call; the rest of Update compares against this
			// copy.
			this._mCurFocusedObj = ServiceLocator<UIFactory>.singleton.m_CurFocusedObject;
			if (this._mCountUntilReleaseObj > 0 && this.m_CurInitFocusUIObj != null)
			{
				if ((this.m_CurInitFocusUIObj.IsFocusable || ServiceLocator<UIFactory>.singleton.IsSupportFocus()) && this.m_CurInitFocusUIObj.gameObject.activeInHierarchy)
				{
					IXUIDlg currFocusDlg = ServiceLocator<UIFactory>.singleton.GetCurFocusDlg();
					bool canProcess = true;
					if (currFocusDlg != null)
					{
						// A target whose factory path does not contain the name of the current
						// focus dialog's behaviour object is skipped for this call, but the
						// countdown still runs down.
						string objPath = ServiceLocator<UIFactory>.singleton.GetObjectPath(this.m_CurInitFocusUIObj);
						if (!objPath.Contains(currFocusDlg.uiBehaviourInterface.gameObject.name))
						{
							canProcess = false;
						}
					}
					if (canProcess)
					{
						// Only an exact match with the factory's focused object shows the frame. A
						// match found by hit-testing the target's centre on screen just ends the
						// wait.
						if (this.m_CurInitFocusUIObj == this._mCurFocusedObj)
						{
							this.ShowFocusFrame(this.m_CurInitFocusUIObj);
							this._mCountUntilReleaseObj = 0;
							this.m_CurInitFocusUIObj = null;
						}
						else if (ServiceLocator<UIFactory>.singleton.GetUIObjectCenterPosAndSize(this.m_CurInitFocusUIObj.gameObject, ref this._mCurFocusPos, ref this._mCurFocusSize))
						{
							this._mUIObjCur = ServiceLocator<UIFactory>.singleton.GetUIObjectByScreenPos(this._mCurFocusPos);
							logger.Debug(StringTable.UIFocusLogPrefix() + this._mUIObjCur + StringTable.UIFocusLogSeparator() + this.m_CurInitFocusUIObj);
							if (this._mUIObjCur == this.m_CurInitFocusUIObj)
							{
								this._mCountUntilReleaseObj = 0;
								this.m_CurInitFocusUIObj = null;
							}
						}
					}
				}
				// Counts down whether or not the target was confirmed. After a confirmation it
				// goes from 0 to -1, which the check above treats the same as 0.
				this._mCountUntilReleaseObj--;
			}
			else
			{
				// With no countdown left, any unconfirmed target is dropped.
				this.m_CurInitFocusUIObj = null;
			}
			
            // 處理滑桿
			this._mRollerSpeed = InputManager.Instance.ReadMotionIntentionRaw();
			// While the button is held, motion steps inside the focused object's parent list or
			// scrollbar, and m_MousePressTime keeps being refreshed, so the 5-second auto-hide
			// counts from release.
			if (Input.GetKey(KeyCode.JoystickButton5))
			{
                m_MousePressTime = Time.time;
				// On a down or up edge of the button, the factory dispatches a simulated press
				// instead of stepping.
				if (Input.GetKeyDown(KeyCode.JoystickButton5) || Input.GetKeyUp(KeyCode.JoystickButton5))
				{
					ServiceLocator<UIFactory>.singleton.DispatchSimulationPress();
				}
				else if (_mRollerSpeed != Vector2.zero && this._mCurFocusedObj != null)
				{
					IXUIList itemList = null;
					if (this._mCurFocusedObj.parent != null)
					{
						itemList = this._mCurFocusedObj.parent as IXUIList;
						if (itemList != null)
						{
							float xroll = _processRoller(this._mRollerSpeed.x);
							float yroll = _processRoller(this._mRollerSpeed.y);
							
							if (xroll != 0.0f || yroll != 0.0f)
							{
								// A positive x or y step moves forward in the list and a negative
								// one moves backward. The new item then goes through
								// SetFocusTarget like any other target.
								if (xroll > 0.0f || yroll > 0.0f)
								{
                                    this._mUIObjCur = (itemList.MoveToNextItem(this._mCurFocusedObj.gameObject, true) as XUIObjectBase);
								}
                                else
                                {
                                    this._mUIObjCur = (itemList.MoveToNextItem(this._mCurFocusedObj.gameObject, false) as XUIObjectBase);
								}
                                if (this._mUIObjCur != null)
                                {
                                    this.SetFocusTarget(this._mUIObjCur);
                                }
							}
							
						}
					}
					
					IXUIScrollBar scrollbar = null;
					scrollbar = this._mCurFocusedObj as IXUIScrollBar;
					if (scrollbar != null)
					{
						// If the list branch above already took a step on this call, these calls
						// return 0 because _scrollInterval was just moved forward.
						float xroll = _processRoller(this._mRollerSpeed.x);
						float yroll = _processRoller(this._mRollerSpeed.y);
						
						if (xroll != 0.0f || yroll != 0.0f)
						{
							if (xroll > 0.0f || yroll > 0.0f)
							{
								scrollbar.MoveToNext(true);
							}
							else
							{
								scrollbar.MoveToNext(false);
							}
						}
					}
					
				}
			}
			else
			{
				if (this._mRollerSpeed != Vector2.zero)
				{
					float xroll = _processRoller(this._mRollerSpeed.x);
					float yroll = _processRoller(this._mRollerSpeed.y);
					
					if (xroll != 0.0f || yroll != 0.0f)
					{
						if (!IsUIFocused)	//    當前沒有焦點的情況下，切換奕方向鍵會取首個焦點
						{
							this._mUIObjCur = ServiceLocator<UIFactory>.singleton.GetFirstObjInCurFocusDlg();
						}
						else
						{
							this._mUIObjCur = ServiceLocator<UIFactory>.singleton.m_CurFocusedObject;
							if (this._mUIObjCur == null)
							{
								// With no focused object in the factory, x motion asks the current
								// dialog for a row and y motion for a column. With a focused
								// object, x asks for a column and y for a row next to it. The flag
								// is true for a -1 step and false for a 1 step.
								if (xroll != 0.0f)
								{
                                    this._mUIObjCur = ServiceLocator<UIFactory>.singleton.GetPreRowInCurFocusDlg((xroll == 1 ? false : true));
								}
								else if (yroll != 0.0f)
								{
                                    this._mUIObjCur = ServiceLocator<UIFactory>.singleton.GetPreColInCurFocusDlg((yroll == 1 ? false : true));
								}
							}
							else 
							{
								if (xroll != 0.0f)
                                {
                                    this._mUIObjCur = ServiceLocator<UIFactory>.singleton.GetPreColOfFocusedObj((xroll == 1 ? false : true));
								}
								else if (yroll != 0.0f)
								{
                                    this._mUIObjCur = ServiceLocator<UIFactory>.singleton.GetPreRowOfFocusedObj((yroll == 1 ? false : true));
								}
							}
						}
						if (this._mUIObjCur != null)
						{
							this.SetFocusTarget(this._mUIObjCur);
						}
					}
				}
				else if (IsUIFocused)
				{
					// With the frame visible and no motion, the frame stays only while the focused
					// object is active and is still what lies under the frame's own screen
					// position.
					if (this._mCurFocusedObj == null || !this._mCurFocusedObj.gameObject.activeInHierarchy)
					{
						HideFocusFrame();
					}
					else
					{
                        this._mPointedUIElement = ServiceLocator<UIFactory>.singleton.GetObjByScreenPos(ServiceLocator<UIFactory>.singleton.mainCamera.WorldToScreenPoint(base.uiBehaviour.transform.position));
						// A focused object named as UIFocusDefaultObjName keeps the frame even
						// when a different object is hit, but finding nothing under the frame
						// still hides it.
						if (this._mPointedUIElement == null 
					    	|| (ServiceLocator<UIFactory>.singleton.FindUIObjectByGameObject(this._mPointedUIElement) != this._mCurFocusedObj
					    	&& this._mCurFocusedObj.gameObject.name != StringTable.UIFocusDefaultObjName()))
						{
							// 當前滑鼠所指物件與之前焦點不符時，隱藏焦點
							HideFocusFrame();
						}
					}
                    // 當超過自動釋放時間，則隱藏焦點
					if (Time.time - m_MousePressTime >= MAX_AUTO_RELEASE_TIME)
					{
						HideFocusFrame();
					}
				}
			}
			// The hand art follows the button only while the frame is shown: press on the down
			// edge, release on the up edge. ShowFocusFrame restores the idle state.
			if (uiBehaviour.m_Group_Hand.IsVisible())
			{
				if (Input.GetKeyDown(KeyCode.JoystickButton5))
				{
					uiBehaviour.m_Group_Hand_Idle.SetVisible(false);
					uiBehaviour.m_Group_Hand_Press.SetVisible(true);
					uiBehaviour.m_Group_Hand_Release.SetVisible(false);
				}
				if (Input.GetKeyUp(KeyCode.JoystickButton5))
				{
					uiBehaviour.m_Group_Hand_Idle.SetVisible(false);
					uiBehaviour.m_Group_Hand_Press.SetVisible(false);
					uiBehaviour.m_Group_Hand_Release.SetVisible(true);
				}
			}
		}
		
		public bool IsUIFocused
		{
			get
			{
				// Returns false until the behaviour exists and the dialog is prepared, so callers
				// can use it before the UI loads.
				if (uiBehaviour == null)
					return false;
				
				if (!Prepared )
					return false;
					
				return uiBehaviour.m_Group_Hand.IsVisible();
			}
		}
		
		public Vector3 FocusedCenterPos
		{
			get 
			{
				if (uiBehaviour == null || !Prepared)
					return Vector3.zero;
				
				// This is the frame panel's position, which ShowFocusFrame moves to the focused
				// element's centre.
				return uiBehaviour.transform.position; 
			}
		}
		
		public GameObject CurFocusedObj
		{
			get
			{
                // Reads the factory's focused object fresh on each access and also updates the
                // cached copy that Update uses.
                this._mCurFocusedObj = ServiceLocator<UIFactory>.singleton.m_CurFocusedObject;
				if (this._mCurFocusedObj == null)
					return null;
				return this._mCurFocusedObj.gameObject;
			}
		}
		
		public void ShowFocusFrame(XUIObjectBase focusObj)
		{
			if (uiBehaviour == null || !Prepared)
			{
				return ;
			}
			
			// The panel moves to the target's centre and keeps its own z, and the corners sit at
			// half the size around it: a 200 by 80 target puts top-left at (-100, 40) and
			// bottom-right at (100, -40). If the factory cannot supply a centre and size, the
			// frame is hidden instead.
			if (ServiceLocator<UIFactory>.singleton.GetUIObjectCenterPosAndSize(focusObj.gameObject, ref this._mCurFocusPos, ref this._mCurFocusSize))
			{
				uiBehaviour.transform.position = new Vector3(_mCurFocusPos.x, _mCurFocusPos.y, uiBehaviour.transform.position.z);
				uiBehaviour.transform.localScale = Vector3.one;	//	由於父物體可能Scale過，此處要固定為一
				uiBehaviour.m_Group_Hand.SetVisible(true);
				uiBehaviour.m_Group_Square.SetVisible(true);
				uiBehaviour.m_Group_Square_Top_Left.gameObject.transform.localPosition = new Vector3(_mCurFocusSize.x / (-2f), _mCurFocusSize.y / 2f, 0f);
				uiBehaviour.m_Group_Square_Top_Right.gameObject.transform.localPosition = new Vector3(_mCurFocusSize.x / 2f, _mCurFocusSize.y / 2f, 0f);
				uiBehaviour.m_Group_Square_Bottom_Left.gameObject.transform.localPosition = new Vector3(_mCurFocusSize.x / (-2f), _mCurFocusSize.y / (-2f), 0f);
				uiBehaviour.m_Group_Square_Bottom_Right.gameObject.transform.localPosition = new Vector3(_mCurFocusSize.x / 2f, _mCurFocusSize.y / (-2f), 0f);
				
				uiBehaviour.m_Group_Hand_Idle.SetVisible(true);
				uiBehaviour.m_Group_Hand_Press.SetVisible(false);
				uiBehaviour.m_Group_Hand_Release.SetVisible(false);
				
                // Restarts the 5-second auto-hide window checked in Update.
                m_MousePressTime = Time.time;
			}
			else
			{
				uiBehaviour.m_Group_Hand.SetVisible(false);
				uiBehaviour.m_Group_Square.SetVisible(false);
			}
		}
		
		public void HideFocusFrame()
		{
			if (uiBehaviour == null)
				return ;
				
			// Hiding the hand group also makes IsUIFocused return false.
			uiBehaviour.m_Group_Hand.SetVisible(false);
			uiBehaviour.m_Group_Square.SetVisible(false);
		}
		
		public void SetFocusTarget(IXUIObject objToSet)
		{
			if (objToSet == null)
				return ;
			
			// Between competing pending targets, the one with the lower or equal z wins: a pending
			// target at z=0 is replaced by one at z=-1 or z=0, but kept against one at z=2.
			if (this.m_CurInitFocusUIObj != null)
			{
				if (this.m_CurInitFocusUIObj.gameObject.transform.position.z >= objToSet.gameObject.transform.transform.position.z)
				{
					this.m_CurInitFocusUIObj = objToSet as XUIObjectBase;
				}
			}
			else 
			{
				this.m_CurInitFocusUIObj = objToSet as XUIObjectBase;
			}
			
			// The countdown starts only when the frame is visible or focus is supported. Otherwise
			// the target is stored, but Update drops it on its next call unless a countdown is
			// already running.
			if (IsUIFocused || ServiceLocator<UIFactory>.singleton.IsSupportFocus())
			{
				this._mCountUntilReleaseObj = 3;
			}
		}
		
		public override bool Focusable
		{
			get
			{
				return false;
			}
		}
	}
}
