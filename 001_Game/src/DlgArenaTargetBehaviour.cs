/*
 * Binds the arena target panel's widgets by their paths under the panel root during Init, and logs
 * each one that is missing. When the UI manager's protection setting is on, HandleNullException
 * then fills each field that is still null with a component that the UI manager returns for the
 * matching widget type name, and logs a mismatch warning. The fields are public so other code can
 * drive the level, name, HP and experience bars and the head picture.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

public class DlgArenaTargetBehaviour : XUIPanel
{
    public IXUIGroup m_Anchor_TopRight;
    public IXUIGroup m_Group_Target;
    public IXUIGroup m_Group_Right;
    public IXUIGroup m_Group_EXP;
    public IXUILabel m_Label_Lv;
    public IXUILabel m_Label_Name;
    public IXUIProgress m_ProgressBar_HP;
    public IXUIProgress m_ProgressBar_EXP;
    public IXUIPicture m_Texture_Head;

	/// <summary>
	/// base.Init runs first so that FindUIObject can resolve paths. Group_EXP, ProgressBar_EXP, the
	/// labels and ProgressBar_HP sit under Group_Right, while Texture_Head sits under a separate
	/// Group_Scale.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Anchor_TopRight = FindUIObject("Anchor_TopRight") as IXUIGroup;
		if (m_Anchor_TopRight == null)
			UnityEngine.Debug.Log("Anchor_TopRight is null!");
		m_Group_Target = FindUIObject("Anchor_TopRight/Group_Target") as IXUIGroup;
		if (m_Group_Target == null)
			UnityEngine.Debug.Log("Group_Target is null!");
		m_Group_Right = FindUIObject("Anchor_TopRight/Group_Target/Group_Right") as IXUIGroup;
		if (m_Group_Right == null)
			UnityEngine.Debug.Log("Group_Right is null!");
		m_Group_EXP = FindUIObject("Anchor_TopRight/Group_Target/Group_Right/Group_EXP") as IXUIGroup;
		if (m_Group_EXP == null)
			UnityEngine.Debug.Log("Group_EXP is null!");
		m_Label_Lv = FindUIObject("Anchor_TopRight/Group_Target/Group_Right/Label_Lv") as IXUILabel;
		if (m_Label_Lv == null)
			UnityEngine.Debug.Log("Label_Lv is null!");
		m_Label_Name = FindUIObject("Anchor_TopRight/Group_Target/Group_Right/Label_Name") as IXUILabel;
		if (m_Label_Name == null)
			UnityEngine.Debug.Log("Label_Name is null!");
		m_ProgressBar_HP = FindUIObject("Anchor_TopRight/Group_Target/Group_Right/ProgressBar_HP") as IXUIProgress;
		if (m_ProgressBar_HP == null)
			UnityEngine.Debug.Log("ProgressBar_HP is null!");
		m_ProgressBar_EXP = FindUIObject("Anchor_TopRight/Group_Target/Group_Right/Group_EXP/ProgressBar_EXP") as IXUIProgress;
		if (m_ProgressBar_EXP == null)
			UnityEngine.Debug.Log("ProgressBar_EXP is null!");
		m_Texture_Head = FindUIObject("Anchor_TopRight/Group_Target/Group_Scale/Texture_Head") as IXUIPicture;
		if (m_Texture_Head == null)
			UnityEngine.Debug.Log("Texture_Head is null!");
		// The fallback runs only after every lookup is done, so it replaces only the fields that
		// are still null.
		if (Singleton<UIManager>.singleton.ProtectionEnabled) HandleNullException();

	}

	/// <summary>
	/// Each null field gets a component the UI manager returns for the widget type's name,
	/// XUIGroup, XUILabel, XUIProgress or XUIPicture, so later calls on these fields find an object
	/// instead of null. Fields that were found in Init are left unchanged.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Anchor_TopRight == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaTarget : Anchor_TopRight------ is null. ");
			m_Anchor_TopRight = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Target == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaTarget : Group_Target------ is null. ");
			m_Group_Target = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Right == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaTarget : Group_Right------ is null. ");
			m_Group_Right = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_EXP == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaTarget : Group_EXP------ is null. ");
			m_Group_EXP = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Label_Lv == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaTarget : Label_Lv------ is null. ");
			m_Label_Lv = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Name == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaTarget : Label_Name------ is null. ");
			m_Label_Name = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_ProgressBar_HP == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaTarget : ProgressBar_HP------ is null. ");
			m_ProgressBar_HP = Singleton<UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
		}
		if (m_ProgressBar_EXP == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaTarget : ProgressBar_EXP------ is null. ");
			m_ProgressBar_EXP = Singleton<UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
		}
		if (m_Texture_Head == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaTarget : Texture_Head------ is null. ");
			m_Texture_Head = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
	}
}
