/*
 * Binds the reload button and the effect list by looking up child paths under the panel's
 * transform, logging each one that is missing. The list is found under "Panel/List_Sfx". In the UI
 * factory's debug mode, HandleNullException runs once both lookups are done. For each field that
 * is still null it logs a warning and assigns a factory-made component of the same type.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgListSfxBehaviour : XUIPanel
{
	public IXUIButton m_Button_Reload;
	public IXUIList m_List_Sfx;

	public override void Init()
	{
		base.Init();
		Transform tfButton_Reload = transform.FindChild("Button_Reload");
		if (null != tfButton_Reload)
		{
			m_Button_Reload = tfButton_Reload.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Reload == null)
		{
			Debug.Log("Button_Reload is null!");
		}
		Transform tfList_Sfx = transform.FindChild("Panel/List_Sfx");
		if (null != tfList_Sfx)
		{
			m_List_Sfx = tfList_Sfx.GetComponent("XUIList") as IXUIList;
		}
		if (m_List_Sfx == null)
		{
			Debug.Log("List_Sfx is null!");
		}
		if (ServiceLocator<UIFactory>.Instance().DebugMode)
			HandleNullException();
	}
	public void HandleNullException()
	{
		if(m_Button_Reload == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgListSfx : Button_Reload------ is null. ");
			m_Button_Reload = ServiceLocator<UIFactory>.Instance().GetComponent("XUIButton") as IXUIButton;
		}
		if(m_List_Sfx == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgListSfx : List_Sfx------ is null. ");
			m_List_Sfx = ServiceLocator<UIFactory>.Instance().GetComponent("XUIList") as IXUIList;
		}
	}
}
