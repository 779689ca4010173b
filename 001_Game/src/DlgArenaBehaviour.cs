/*
 * Binds the arena panel's widgets to typed fields: seven buttons, a ranking list, eight labels, a
 * progress bar and a group. Most of them sit under Group_Show, while List_Ranking and the
 * Group_Double branch sit outside it. Init must run first. It looks up each widget, logs every
 * miss, and calls HandleNullException only when the UIManager singleton has ProtectionEnabled set.
 * That method fills any still-null field with a component that UIManager returns for the field's
 * type name. With protection off, a missing widget leaves its field null.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

public class DlgArenaBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Add;
	/// <summary>
	/// The field name matches the object name "Button_Riankng" exactly. If either is renamed, the
	/// lookup path and the log text must change with it.
	/// </summary>
	public IXUIButton m_Button_Riankng;
	public IXUIButton m_Button_Result;
	public IXUIButton m_Button_Change;
	public IXUIButton m_Button_Award;
	public IXUIButton m_Button_Rule;
	/// <summary>
	/// This is the only field in the panel that holds a list, and the only one resolved from the
	/// panel root apart from Button_Close and Group_Double.
	/// </summary>
	public IXUIList m_List_Ranking;
	public IXUILabel m_Label_Time;
	public IXUILabel m_Label_PkNum;
	public IXUILabel m_Label_PowerMe;
	public IXUILabel m_Label_Ranking;
	public IXUILabel m_Label_Challenges;
	public IXUILabel m_Label_Grade;
	/// <summary>
	/// This label is a child of the ProgressBar_GradeNum object, which is stored separately in
	/// m_ProgressBar_GradeNum.
	/// </summary>
	public IXUILabel m_Label_GradeNum;
	/// <summary>
	/// This label lives under Group_Double, so it and m_Group_Double point into the same branch.
	/// </summary>
	public IXUILabel m_Label_Double;
	public IXUIProgress m_ProgressBar_GradeNum;
	public IXUIGroup m_Group_Double;

	/// <summary>
	/// Each lookup is independent. A miss only logs and moves on, so one absent widget never stops
	/// the others from binding. The "as" cast also yields null when an object is found but has
	/// another widget type, and that case logs the same message as a missing object.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.m_Button_Close = (base.FindUIObject("Button_Close") as IXUIButton);
		if (this.m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		this.m_Button_Add = (base.FindUIObject("Group_Show/Button_Add") as IXUIButton);
		if (this.m_Button_Add == null)
		{
			Debug.Log("Button_Add is null!");
		}
		this.m_Button_Riankng = (base.FindUIObject("Group_Show/Button_Riankng") as IXUIButton);
		if (this.m_Button_Riankng == null)
		{
			Debug.Log("Button_Riankng is null!");
		}
		this.m_Button_Result = (base.FindUIObject("Group_Show/Button_Result") as IXUIButton);
		if (this.m_Button_Result == null)
		{
			Debug.Log("Button_Result is null!");
		}
		this.m_Button_Change = (base.FindUIObject("Group_Show/Button_Change") as IXUIButton);
		if (this.m_Button_Change == null)
		{
			Debug.Log("Button_Change is null!");
		}
		this.m_Button_Award = (base.FindUIObject("Group_Show/Button_Award") as IXUIButton);
		if (this.m_Button_Award == null)
		{
			Debug.Log("Button_Award is null!");
		}
		this.m_Button_Rule = (base.FindUIObject("Group_Show/Button_Rule") as IXUIButton);
		if (this.m_Button_Rule == null)
		{
			Debug.Log("Button_Rule is null!");
		}
		// This uses a bare path, unlike the Group_Show entries around it, so the list must be a
		// direct child of the panel.
		this.m_List_Ranking = (base.FindUIObject("List_Ranking") as IXUIList);
		if (this.m_List_Ranking == null)
		{
			Debug.Log("List_Ranking is null!");
		}
		this.m_Label_Time = (base.FindUIObject("Group_Show/Label_Time") as IXUILabel);
		if (this.m_Label_Time == null)
		{
			Debug.Log("Label_Time is null!");
		}
		this.m_Label_PkNum = (base.FindUIObject("Group_Show/Label_PkNum") as IXUILabel);
		if (this.m_Label_PkNum == null)
		{
			Debug.Log("Label_PkNum is null!");
		}
		this.m_Label_PowerMe = (base.FindUIObject("Group_Show/Label_PowerMe") as IXUILabel);
		if (this.m_Label_PowerMe == null)
		{
			Debug.Log("Label_PowerMe is null!");
		}
		this.m_Label_Ranking = (base.FindUIObject("Group_Show/Label_Ranking") as IXUILabel);
		if (this.m_Label_Ranking == null)
		{
			Debug.Log("Label_Ranking is null!");
		}
		this.m_Label_Challenges = (base.FindUIObject("Group_Show/Label_Challenges") as IXUILabel);
		if (this.m_Label_Challenges == null)
		{
			Debug.Log("Label_Challenges is null!");
		}
		this.m_Label_Grade = (base.FindUIObject("Group_Show/Label_Grade") as IXUILabel);
		if (this.m_Label_Grade == null)
		{
			Debug.Log("Label_Grade is null!");
		}
		// The path runs through ProgressBar_GradeNum, so renaming or moving the progress bar
		// breaks this label's lookup too, not just the bar's own lookup below.
		this.m_Label_GradeNum = (base.FindUIObject("Group_Show/ProgressBar_GradeNum/Label_GradeNum") as IXUILabel);
		if (this.m_Label_GradeNum == null)
		{
			Debug.Log("Label_GradeNum is null!");
		}
		// This looks up the child before its parent Group_Double is bound. The order has no
		// effect, because each path is resolved from the panel on its own.
		this.m_Label_Double = (base.FindUIObject("Group_Double/Label_Double") as IXUILabel);
		if (this.m_Label_Double == null)
		{
			Debug.Log("Label_Double is null!");
		}
		this.m_ProgressBar_GradeNum = (base.FindUIObject("Group_Show/ProgressBar_GradeNum") as IXUIProgress);
		if (this.m_ProgressBar_GradeNum == null)
		{
			Debug.Log("ProgressBar_GradeNum is null!");
		}
		this.m_Group_Double = (base.FindUIObject("Group_Double") as IXUIGroup);
		if (this.m_Group_Double == null)
		{
			Debug.Log("Group_Double is null!");
		}
		// This runs after all seventeen lookups, so the fallback sees their final state.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			this.HandleNullException();
		}
	}

	/// <summary>
	/// Each block checks one field. It logs a warning tagged with the panel name and the widget
	/// name, then asks UIManager for a component by type name: "XUIButton" for the seven buttons,
	/// "XUIList", "XUILabel", "XUIProgress" or "XUIGroup" for the rest. Fields that already hold a
	/// widget are left untouched, so calling this again changes nothing once every field is set.
	/// Each result passes through an "as" cast and may still be null.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Button_Close------ is null. ");
			this.m_Button_Close = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Add == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Button_Add------ is null. ");
			this.m_Button_Add = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Riankng == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Button_Riankng------ is null. ");
			this.m_Button_Riankng = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Result == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Button_Result------ is null. ");
			this.m_Button_Result = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Change == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Button_Change------ is null. ");
			this.m_Button_Change = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Button_Award------ is null. ");
			this.m_Button_Award = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Rule == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Button_Rule------ is null. ");
			this.m_Button_Rule = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_List_Ranking == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : List_Ranking------ is null. ");
			// List_Ranking is the only field that falls back to an "XUIList" component.
			this.m_List_Ranking = (Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList);
		}
		if (this.m_Label_Time == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Label_Time------ is null. ");
			this.m_Label_Time = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_PkNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Label_PkNum------ is null. ");
			this.m_Label_PkNum = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_PowerMe == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Label_PowerMe------ is null. ");
			this.m_Label_PowerMe = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Ranking == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Label_Ranking------ is null. ");
			this.m_Label_Ranking = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Challenges == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Label_Challenges------ is null. ");
			this.m_Label_Challenges = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Grade == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Label_Grade------ is null. ");
			this.m_Label_Grade = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_GradeNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Label_GradeNum------ is null. ");
			this.m_Label_GradeNum = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Double == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Label_Double------ is null. ");
			this.m_Label_Double = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_ProgressBar_GradeNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : ProgressBar_GradeNum------ is null. ");
			// The bar and its child Label_GradeNum fall back on their own, so one can be filled
			// this way while the other keeps its found widget.
			this.m_ProgressBar_GradeNum = (Singleton<UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress);
		}
		if (this.m_Group_Double == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArena : Group_Double------ is null. ");
			this.m_Group_Double = (Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup);
		}
	}
}
