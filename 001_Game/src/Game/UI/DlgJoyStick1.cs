/*
 * The on-screen movement stick. Pressing the mask and dragging sets a direction that moves the
 * player each frame until release; it can be turned off (pinch zoom does). It also shows the
 * auto-fight mark and the frame rate.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgJoyStick1 : DlgBase<DlgJoyStick1, DlgJoyStick1Behaviour>, IDlgJoyStick1Dynamic
	{
		private bool m_bEnabled = true;
		private bool m_bPressed = false;
		private bool m_bAutoFight = false;
		private Vector2 m_vDir = Vector2.zero;

		public override string fileName { get { return "dlgjoystick1.ui"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Sprite_Mask.RegisterSpritePressEventHandler(OnStickPress);
			uiBehaviour.m_Sprite_Mask.RegisterSpriteDragEventHandler(OnStickDrag);
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Sprite_AutoFight.SetVisible(m_bAutoFight);
		}

		public override void Update()
		{
			if (m_bEnabled && m_bPressed && m_vDir != Vector2.zero)
			{
				InputManager.Instance.MoveByJoyStick(m_vDir);
			}
		}

		public bool IsEnabled()
		{
			return m_bEnabled;
		}

		public void SetEnabled(bool enabled)
		{
			m_bEnabled = enabled;
			if (!enabled)
			{
				m_bPressed = false;
				m_vDir = Vector2.zero;
			}
		}

		public void NotifyAutoFight()
		{
			m_bAutoFight = true;
			if (Prepared)
			{
				uiBehaviour.m_Sprite_AutoFight.SetVisible(true);
			}
		}

		public void NotifyCancelAutoFight()
		{
			m_bAutoFight = false;
			if (Prepared)
			{
				uiBehaviour.m_Sprite_AutoFight.SetVisible(false);
			}
		}

		public void ShowFPS(int fps)
		{
			if (Prepared)
			{
				uiBehaviour.m_Label_FPS.SetText(fps.ToString());
			}
		}

		private bool OnStickPress(bool isPressed)
		{
			m_bPressed = isPressed && m_bEnabled;
			m_vDir = Vector2.zero;
			return true;
		}

		private bool OnStickDrag(Vector2 delta)
		{
			if (m_bPressed)
			{
				m_vDir += delta;
			}
			return true;
		}
	}
}
