/*
 * Binds the kill-count label and background sprite by name when the panel initialises, logging
 * each lookup that returns nothing. In the UI factory's debug mode, HandleNullException then runs
 * once all lookups are done, warns about each control still missing, and substitutes a component
 * the factory builds from the control's type name.
 */
using UnityEngine;
using Game.UI.UICommon; 
using Core;
using Platform;

public class DlgKillBehaviour : XUIPanel
{
	public IXUILabel m_Label_Kill;
	public IXUISprite m_Sprite_BG;

	public override void Init()
	{
		base.Init();
		m_Label_Kill = FindUIObject("Label_Kill") as IXUILabel;
		if (m_Label_Kill == null)
		{
			Debug.Log("Label_Kill is null!");
		}
		m_Sprite_BG = FindUIObject("Sprite_BG") as IXUISprite;
		if (m_Sprite_BG == null)
		{
			Debug.Log("Sprite_BG is null!");
		}
		if (ServiceLocator<UIFactory>.Instance().DebugMode)
			HandleNullException();
	}
	public void HandleNullException()
	{
		if(m_Label_Kill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgKill : Label_Kill------ is null. ");
			m_Label_Kill = ServiceLocator<UIFactory>.Instance().GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Sprite_BG == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgKill : Sprite_BG------ is null. ");
			m_Sprite_BG = ServiceLocator<UIFactory>.Instance().GetComponent("XUISprite") as IXUISprite;
		}
	}
}
