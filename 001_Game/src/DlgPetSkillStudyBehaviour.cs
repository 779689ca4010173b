/*
 * Binds the skill-study dialog's widgets. Init looks up each child by its path in the panel
 * hierarchy, casts it to the expected widget interface and logs any that are missing. When the UI
 * factory has fallback enabled, HandleNullException then fills every field still null with a
 * freshly loaded generic widget. DlgPetSkillStudy reads these fields through ShowDpad, so the
 * lookup paths here must match the panel's layout.
 */
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetSkillStudyBehaviour : XUIPanel
{
	/// <summary>
	/// Slot list for one page of books. The dialog fills and clears its items and reads the
	/// selected one.
	/// </summary>
	public IXUIList m_BookList;
	public IXUIGroup m_Group_Page;
	public IXUIGroup m_Group_SkillStudy;
	/// <summary>
	/// The arrow buttons sit under Group_Page, so their lookup paths carry that prefix; moving them
	/// out of the group breaks the lookup.
	/// </summary>
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIButton m_Button_SkillStudyOk;
	public IXUIButton m_Button_Cancel;
	public IXUILabel m_Label_Page;
	public IXUILabel m_Label_StudyCost;
	public IXUILabel m_Label_BookName;
	public IXUILabel m_Label_BookDes;
	public override void Init()
	{
		base.Init();
		// A child that is missing, or of a different widget type, ends up null because of the as
		// cast, and only a log line records it.
		m_BookList = FindUIObject("BookList") as IXUIList;
		if (m_BookList == null)
			Debug.Log("BookList is null!");
		m_Group_Page = FindUIObject("Group_Page") as IXUIGroup;
		if (m_Group_Page == null)
			Debug.Log("Group_Page is null!");
		m_Group_SkillStudy = FindUIObject("Group_SkillStudy") as IXUIGroup;
		if (m_Group_SkillStudy == null)
			Debug.Log("Group_SkillStudy is null!");
		m_Button_Left = FindUIObject("Group_Page/Button_Left") as IXUIButton;
		if (m_Button_Left == null)
			Debug.Log("Button_Left is null!");
		m_Button_Right = FindUIObject("Group_Page/Button_Right") as IXUIButton;
		if (m_Button_Right == null)
			Debug.Log("Button_Right is null!");
		m_Button_SkillStudyOk = FindUIObject("Group_SkillStudy/Button_SkillStudyOk") as IXUIButton;
		if (m_Button_SkillStudyOk == null)
			Debug.Log("Button_SkillStudyOk is null!");
		m_Button_Cancel = FindUIObject("Group_SkillStudy/Button_Cancel") as IXUIButton;
		if (m_Button_Cancel == null)
			Debug.Log("Button_Cancel is null!");
		m_Label_Page = FindUIObject("Group_Page/Label_Page") as IXUILabel;
		if (m_Label_Page == null)
			Debug.Log("Label_Page is null!");
		// This label is nested two groups deep, under Group_SkillStudy/Group_StudyCost.
		m_Label_StudyCost = FindUIObject("Group_SkillStudy/Group_StudyCost/Label_StudyCost") as IXUILabel;
		if (m_Label_StudyCost == null)
			Debug.Log("Label_StudyCost is null!");
		m_Label_BookName = FindUIObject("Group_SkillStudy/Label_BookName") as IXUILabel;
		if (m_Label_BookName == null)
			Debug.Log("Label_BookName is null!");
		m_Label_BookDes = FindUIObject("Group_SkillStudy/Label_BookDes") as IXUILabel;
		if (m_Label_BookDes == null)
			Debug.Log("Label_BookDes is null!");
		// Without fallback, missing widgets stay null and any later call through them throws; with
		// fallback, each is replaced by a generic widget.
		if (ServiceLocator<UIFactory>.Instance().IsFallbackEnabled())
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Each check touches only a field that is still null, so a second call leaves found or already
	/// replaced widgets alone. The generic widget is chosen by interface type: XUIGroup for both
	/// groups, XUIButton for all four buttons and XUILabel for all four labels.
	/// </summary>
	public void HandleNullException()
	{
		if (m_BookList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : BookList------ is null. ");
			// The warning names both the dialog and the field, which is how a mismatch between the
			// panel and this code shows up in the log.
			m_BookList = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUIList") as IXUIList;
		}
		if (m_Group_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Group_Page------ is null. ");
			m_Group_Page = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_SkillStudy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Group_SkillStudy------ is null. ");
			m_Group_SkillStudy = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_SkillStudyOk == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Button_SkillStudyOk------ is null. ");
			m_Button_SkillStudyOk = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Cancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Button_Cancel------ is null. ");
			m_Button_Cancel = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUIButton") as IXUIButton;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_StudyCost == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Label_StudyCost------ is null. ");
			m_Label_StudyCost = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_BookName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Label_BookName------ is null. ");
			m_Label_BookName = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_BookDes == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetSkillStudy : Label_BookDes------ is null. ");
			m_Label_BookDes = ServiceLocator<UIFactory>.Instance().LoadUIPrefabComponent("XUILabel") as IXUILabel;
		}
	}
}
