/*
 * Forwards show, hide and refresh commands for the on-screen stick, d-pad and lettered buttons to
 * whichever layout singleton GetBehaviour returns, and stores the stick radius and two flags for
 * that layout to read. Changing the radius or flags re-sends the layout's current visibility, so
 * the layout gets a call after each change. A few methods skip GetBehaviour and either address
 * both singletons or pick one through the UIFactory service.
 */
using System;
using Core;
using Platform;

namespace Game.UI
{
	/// <summary>
	/// UI类Dynamic对象
	/// </summary>
	public class DlgJoyStick2Dynamic:DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>
	{
		/// <summary>
		/// When bPhoneMode is true this returns DlgJoyStick2.singleton; otherwise it returns
		/// DlgJoyStick2Phone.singleton.
		/// </summary>
		protected override IDlgJoyStick2Dynamic ResolveDynamicInterface(bool bPhoneMode)
		{
			if (bPhoneMode)
			{
				return DlgJoyStick2.singleton;
			}
			else
			{
				return DlgJoyStick2Phone.singleton;
			}
		}


		/// <summary>
		/// 方向键半径
		/// </summary>
		public int nStickRadius
		{
			get { return m_nStickRadius; }
		}
		public bool bForceRound
		{
			get { return m_bForceRound; }
		}
		public bool bPickTarget
		{
			get { return m_bPickTarget; }
		}

		/// <summary>
		/// 设置方向键半径
		/// </summary>
		public void SetSlot(int nStickRadius)
		{
			m_nStickRadius = nStickRadius;

			// Passes IsVisible back into SetVisible, so visibility stays the same while the layout
			// is called again after the radius changes.
			GetBehaviour.SetVisible(GetBehaviour.IsVisible());
		}


		public void SetFlags(bool bForceRound, bool bPickTarget)
		{
			m_bForceRound = bForceRound;
			m_bPickTarget = bPickTarget;

			// Same visibility re-send as in SetSlot, done after both flags are stored.
			GetBehaviour.SetVisible(GetBehaviour.IsVisible());
		}

		/// <summary>
		/// 方向键半径
		/// </summary>
		int m_nStickRadius;
		bool m_bForceRound;
		bool	m_bPickTarget;

		public void Show()
		{
			GetBehaviour.RefreshShipButton();
		}

		public void Hide()
		{
			GetBehaviour.RefreshShipAnimation();
		}

		public void Reset()
		{
			GetBehaviour.Refresh();
		}

		public void Refresh2()
		{
			GetBehaviour.RefreshRideButton();
		}

		public void Activate()
		{
			GetBehaviour.RefreshRideTime();
		}

		public void Advance(TimeSpan delay)
		{
			GetBehaviour.SetFadeTime(delay);
		}

		public void Pause()
		{
			GetBehaviour.RefreshAwardNum();
		}

		public void Resume()
		{
			GetBehaviour.RefreshActivityNum();
		}

		public void Enable()
		{
			GetBehaviour.RefreshGuildBattleWeekendButton();
		}

		public void Disable()
		{
			GetBehaviour.RefreshSkills();
		}

		public void Lock()
		{
			GetBehaviour.RefreshRestoreItem();
		}

		public void ApplySlot(int value)
		{
			// Writes the same value to both layouts regardless of which is active: as the style
			// on one and as an opacity on the other.
			DlgJoyStick2.singleton.SetStyle(value);
			DlgJoyStick2Phone.singleton.SetOpacity(value);
		}

		// The map's stick mode, set on both layouts as ApplySlot does.
		public void SetMode(int mode)
		{
			ApplySlot(mode);
		}
		public void Unlock()
		{
			GetBehaviour.ShowFriendMessageButton();
		}

		public void Focus()
		{
			GetBehaviour.ShowButtonD();
		}

		public void Blur()
		{
			GetBehaviour.HideButtonD();
		}

		public void ResetPosition()
		{
			GetBehaviour.ShowButtonE();
		}

		public void Press()
		{
			GetBehaviour.HideButtonE();
		}

		public void Release()
		{
			GetBehaviour.ToggleAutoFight();
		}

		public void Drag()
		{
			GetBehaviour.ShowButtonF();
		}

		public void Drop()
		{
			GetBehaviour.UseItem();
		}

		public void Cancel()
		{
			GetBehaviour.TogglePKMap();
		}

		public void Confirm()
		{
			// Chooses the layout from the UIFactory check rather than through GetBehaviour.
			if (ServiceLocator<UIFactory>.Instance().IsPad())
			{
				DlgJoyStick2.singleton.Refresh();
			}
			else
			{
				DlgJoyStick2Phone.singleton.Refresh();
			}
		}

		public void Dismiss()
		{
			if (ServiceLocator<UIFactory>.Instance().IsPad())
			{
				DlgJoyStick2.singleton.CollapseFunctionGroup();
			}
			else
			{
				DlgJoyStick2Phone.singleton.CollapseFunctionGroup();
			}
		}

		public bool IsPointerOver()
		{
			return GetBehaviour.IsMouseIn();
		}

		// NoviceHelpManager's name for SetSlot: the help step (1001..1013) is the profile the
		// layout reads back through nStickRadius.
		public void SetStatus(int nStatus)
		{
			SetSlot(nStatus);
		}

		// The room's "go" arrow; kept here for the layout, which has no widget of its own for it.
		public bool bShowGoIcon
		{
			get { return m_bShowGoIcon; }
		}
		bool m_bShowGoIcon;

		public void ShowGoIcon(bool bShow)
		{
			m_bShowGoIcon = bShow;
		}

		public void RefreshRideTime() { GetBehaviour.RefreshRideTime(); }
		public void RefreshSkills() { GetBehaviour.RefreshSkills(); }
		public void ShowButtonE() { GetBehaviour.ShowButtonE(); }
		public void HideButtonE() { GetBehaviour.HideButtonE(); }
		public void ShowButtonF() { GetBehaviour.ShowButtonF(); }
		public void ToggleAutoFight() { GetBehaviour.ToggleAutoFight(); }
		public void UseItem() { GetBehaviour.UseItem(); }
		public void TogglePKMap() { GetBehaviour.TogglePKMap(); }
		public void CollapseFunctionGroup() { GetBehaviour.CollapseFunctionGroup(); }

		// The callers' names for the layout members above.
		public int GetMapType() { return m_nStickRadius; }
		public bool IsButtonAFKVisible() { return m_bForceRound; }
		public bool IsButtonAFKExitVisible() { return m_bPickTarget; }
		public void JoyButtonA() { GetBehaviour.ShowButtonD(); }
		public void JoyButtonB() { GetBehaviour.HideButtonD(); }
		public void JoyButtonX() { GetBehaviour.ShowButtonE(); }
		public void JoyButtonY() { GetBehaviour.HideButtonE(); }
		public void JoyButtonAX() { GetBehaviour.ShowButtonF(); }
		public void JoyButtonR1() { GetBehaviour.UseItem(); }
		public void InformExpedition() { GetBehaviour.RefreshShipAnimation(); }
		public void OpenExpedition() { GetBehaviour.RefreshShipButton(); }
		public void InformGuildBattleWeekend() { GetBehaviour.RefreshGuildBattleWeekendButton(); }
		public void InformNewMail() { GetBehaviour.Refresh(); }
		public void RefreshAwardNum() { GetBehaviour.RefreshAwardNum(); }
		public void RefreshOnlineAwardTime(TimeSpan remainTime) { GetBehaviour.SetFadeTime(remainTime); }
		public void DlgJoystickcomState() { GetBehaviour.CollapseFunctionGroup(); }
	}
}
