/*
 * On Init, finds the window's task list, tab bar and close button by path under the panel and logs
 * each one that is missing. When the UI factory's fallback is enabled, HandleNullException then
 * replaces each missing control with a generic fallback of the same kind. This lets DlgTask keep
 * working, since it uses these fields without null checks.
 */
using UnityEngine;
using Platform;
using Core;
using Game.UI.UICommon;

public class DlgTaskBehaviour : XUIPanel
{
	public IXUIList m_List_Task;

	public IXUIList m_Task_Title_Hori;

	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();
		this.m_List_Task = (this.FindUIObject("Task_Detail/Panel/List_Task") as IXUIList);
		bool flag = this.m_List_Task == null;
		if (flag)
		{
			Debug.Log("List_Task is null!");
		}
		this.m_Task_Title_Hori = (this.FindUIObject("Task_Title_Hori") as IXUIList);
		bool flag2 = this.m_Task_Title_Hori == null;
		if (flag2)
		{
			Debug.Log("Task_Title_Hori is null!");
		}
		this.m_Button_Close = (this.FindUIObject("Button_Close") as IXUIButton);
		bool flag3 = this.m_Button_Close == null;
		if (flag3)
		{
			Debug.Log("Button_Close is null!");
		}
		bool flag4 = ServiceLocator<UIFactory>.Instance().IsFallbackEnabled();
		if (flag4)
		{
			this.HandleNullException();
		}
	}

	/// <summary>
	/// Fills only the fields that are still null, so controls found by Init are never replaced.
	/// </summary>
	public void HandleNullException()
	{
		bool flag = this.m_List_Task == null;
		if (flag)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTask : List_Task------ is null. ");
			this.m_List_Task = (ServiceLocator<UIFactory>.Instance().CreateFallback("XUIList") as IXUIList);
		}
		bool flag2 = this.m_Task_Title_Hori == null;
		if (flag2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTask : Task_Title_Hori------ is null. ");
			this.m_Task_Title_Hori = (ServiceLocator<UIFactory>.Instance().CreateFallback("XUIList") as IXUIList);
		}
		bool flag3 = this.m_Button_Close == null;
		if (flag3)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTask : Button_Close------ is null. ");
			this.m_Button_Close = (ServiceLocator<UIFactory>.Instance().CreateFallback("XUIButton") as IXUIButton);
		}
	}
}
