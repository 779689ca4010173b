/*
 * Finds the reload button and the animation list by child path under the panel's transform,
 * logging any that cannot be found. The list sits one level deeper, under "Panel". When the UI
 * factory is in debug mode, HandleNullException runs after both lookups and fills each still-null
 * field with a factory-made component of the matching type, after logging a warning.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgListActBehaviour : XUIPanel
{
	public IXUIButton m_Button_Reload;
	public IXUIList m_List_Act;

	public override void Init()
	{
		base.Init();
		// FindChild returns null for a missing path, so GetComponent is only attempted on a found
		// transform; otherwise the field keeps its previous value.
		Transform tfButton_Reload = transform.FindChild("Button_Reload");
		if (null != tfButton_Reload)
		{
			m_Button_Reload = tfButton_Reload.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Reload == null)
		{
			Debug.Log("Button_Reload is null!");
		}
		Transform tfList_Act = transform.FindChild("Panel/List_Act");
		if (null != tfList_Act)
		{
			m_List_Act = tfList_Act.GetComponent("XUIList") as IXUIList;
		}
		if (m_List_Act == null)
		{
			Debug.Log("List_Act is null!");
		}
		if (ServiceLocator<UIFactory>.Instance().DebugMode)
			HandleNullException();
	}
	public void HandleNullException()
	{
		if(m_Button_Reload == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgListAct : Button_Reload------ is null. ");
			m_Button_Reload = ServiceLocator<UIFactory>.Instance().GetComponent("XUIButton") as IXUIButton;
		}
		if(m_List_Act == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgListAct : List_Act------ is null. ");
			m_List_Act = ServiceLocator<UIFactory>.Instance().GetComponent("XUIList") as IXUIList;
		}
	}
}
