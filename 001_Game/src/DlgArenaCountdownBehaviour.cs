/*
 * Binds the arena countdown panel's two labels by name. It logs any label it cannot find, and when
 * UIManager protection is on it fills any missing label with a component from UIManager.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

public class DlgArenaCountdownBehaviour : XUIPanel
{
	public IXUILabel m_Label_Countdown;
	public IXUILabel m_Label_ReadyGo;

	/// <summary>
	/// Both labels sit at the panel root, so their paths are bare names. Either field can stay null
	/// when protection is off.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.m_Label_Countdown = (base.FindUIObject("Label_Countdown") as IXUILabel);
		if (this.m_Label_Countdown == null)
		{
			Debug.Log("Label_Countdown is null!");
		}
		this.m_Label_ReadyGo = (base.FindUIObject("Label_ReadyGo") as IXUILabel);
		if (this.m_Label_ReadyGo == null)
		{
			Debug.Log("Label_ReadyGo is null!");
		}
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			this.HandleNullException();
		}
	}

	/// <summary>
	/// Only fields still null are filled, and both fall back to an "XUILabel" component.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Label_Countdown == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaCountdown : Label_Countdown------ is null. ");
			this.m_Label_Countdown = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_ReadyGo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaCountdown : Label_ReadyGo------ is null. ");
			this.m_Label_ReadyGo = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
	}
}
