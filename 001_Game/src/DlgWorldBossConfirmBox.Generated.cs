/*
 * Binds the world boss confirmation panel's widgets by looking each one up by its path in the
 * panel hierarchy and logging every path that finds nothing. Init runs after base.Init and
 * resolves all ten fields first. Only then, if the UI manager's protection flag is on, does it
 * call HandleNullException, which fills every field still null with a component fetched from the
 * UI manager by type name. The panel has two button layouts: Group_Button holds a single Ok
 * button, and Group_Button2 holds a No2 and Ok2 pair.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;

/// <summary>
/// All fields are public and stay null until Init runs. With protection off, any widget missing
/// from the prefab also stays null after Init.
/// </summary>
public class DlgWorldBossConfirmBoxBehaviour : XUIPanel
{
	/// <summary>
	/// Buttons are resolved through their parent groups, so Button_Ok must sit under Group_Button
	/// and Button_No2 and Button_Ok2 under Group_Button2, or the lookup fails.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Ok;
	public IXUIButton m_Button_No2;
	public IXUIButton m_Button_Ok2;
	public IXUIGroup m_Group_Button;
	public IXUIGroup m_Group_Button2;
	public IXUILabel m_Label_Ok;
	public IXUILabel m_Label_No2;
	public IXUILabel m_Label_Ok2;
	public IXUILabel m_LabelInfo1;

	public override void Init()
	{
		base.Init();
		// The result is cast with as, so a widget at this path of some other type gives null, the
		// same as a missing one.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (null == m_Button_Close)
		{
			// This only logs; the field stays null unless the protection pass below replaces it.
			Debug.Log("Button_Close is null!");
		}
		m_Button_Ok = FindUIObject("Group_Button/Button_Ok") as IXUIButton;
		if (null == m_Button_Ok)
		{
			Debug.Log("Button_Ok is null!");
		}
		m_Button_No2 = FindUIObject("Group_Button2/Button_No2") as IXUIButton;
		if (null == m_Button_No2)
		{
			Debug.Log("Button_No2 is null!");
		}
		m_Button_Ok2 = FindUIObject("Group_Button2/Button_Ok2") as IXUIButton;
		if (null == m_Button_Ok2)
		{
			Debug.Log("Button_Ok2 is null!");
		}
		m_Group_Button = FindUIObject("Group_Button") as IXUIGroup;
		if (null == m_Group_Button)
		{
			Debug.Log("Group_Button is null!");
		}
		m_Group_Button2 = FindUIObject("Group_Button2") as IXUIGroup;
		if (null == m_Group_Button2)
		{
			Debug.Log("Group_Button2 is null!");
		}
		// Each label path runs through its button, so moving a button in the prefab also breaks
		// the label lookup beneath it.
		m_Label_Ok = FindUIObject("Group_Button/Button_Ok/Label_Ok") as IXUILabel;
		if (null == m_Label_Ok)
		{
			Debug.Log("Label_Ok is null!");
		}
		m_Label_No2 = FindUIObject("Group_Button2/Button_No2/Label_No2") as IXUILabel;
		if (null == m_Label_No2)
		{
			Debug.Log("Label_No2 is null!");
		}
		m_Label_Ok2 = FindUIObject("Group_Button2/Button_Ok2/Label_Ok2") as IXUILabel;
		if (null == m_Label_Ok2)
		{
			Debug.Log("Label_Ok2 is null!");
		}
		m_LabelInfo1 = FindUIObject("LabelInfo1") as IXUILabel;
		if (null == m_LabelInfo1)
		{
			Debug.Log("LabelInfo1 is null!");
		}


        // The check comes after every lookup, so the repair pass sees all the misses at once.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
	        HandleNullException();
        }

	}

	/// <summary>
	/// Only fields that are still null are touched, so calling this again leaves found widgets
	/// alone. Each replacement is whatever the UI manager's GetComponent returns for the given
	/// type-name string, cast to the field's interface.
	/// </summary>
	public void HandleNullException()
	{
		if (null == m_Button_Close)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : Button_Close------ is null. ");
			// If GetComponent returns nothing, or an object that is not an IXUIButton, the as cast
			// leaves the field null even after the warning.
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == m_Button_Ok)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : Button_Ok------ is null. ");
			m_Button_Ok = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == m_Button_No2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : Button_No2------ is null. ");
			m_Button_No2 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == m_Button_Ok2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : Button_Ok2------ is null. ");
			m_Button_Ok2 = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == m_Group_Button)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : Group_Button------ is null. ");
			m_Group_Button = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == m_Group_Button2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : Group_Button2------ is null. ");
			m_Group_Button2 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == m_Label_Ok)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : Label_Ok------ is null. ");
			m_Label_Ok = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_Label_No2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : Label_No2------ is null. ");
			m_Label_No2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_Label_Ok2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : Label_Ok2------ is null. ");
			m_Label_Ok2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_LabelInfo1)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossConfirmBox : LabelInfo1------ is null. ");
			m_LabelInfo1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	}
}
