/*
 * Offers two ways out after a lost connection: Retry posts a reconnect notice and asks the network
 * layer to reconnect, and Login asks it to log in again.
 */
using UnityEngine;
using Game.UI.UICommon;
using Network;

namespace Game.UI
{
	public class DlgReconnect : DlgBase<DlgReconnect, DlgReconnectBehaviour>
	{
		public override string fileName { get { return "DlgReconnect.UI"; } }
		public override bool Persist { get { return true; } } 

		public override void Init( )
		{
		}

		public override void Reset()
		{
		}

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Retry.RegisterClickEventHandler(OnRetryConnect);
			uiBehaviour.m_Button_Login.RegisterClickEventHandler(OnReLogin);
		}
	
		/// <summary>
		/// Showing the dialog re-enables Retry, because OnRetryConnect disables it on click. Hiding
		/// the dialog leaves the button's state unchanged, and the Login button is never disabled.
		/// </summary>
		public override void SetVisible(bool bIsVisible)
		{
			base.SetVisible (bIsVisible);
			if(bIsVisible)
			{
				uiBehaviour.m_Button_Retry.SetEnable(true);
			}
		}

		private bool OnRetryConnect(IXUIButton iXUIButton)
		{
			DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
			iXUIButton.SetEnable(false);
			Client.Instance.Network.ManuallyReconnect();
			return true;
		}

		private bool OnReLogin(IXUIButton iXUIButton)
		{
			Client.Instance.Network.ManuallyReLogin();
			return true;
		}
	}
}
