/*
 * Binds the attack dialog's controls once, when Init runs. Each public field is filled by looking
 * up a named child through FindUIObject and casting it to the button, input or label interface,
 * and every failed lookup is logged. After all lookups finish, Init checks the UIManager
 * singleton's ProtectionEnabled flag. Only when that flag is set does HandleNullException walk the
 * same fields in the same order, filling each one still null with a component fetched from the
 * UIManager by type name. The fields are the state both methods share, and HandleNullException
 * relies on Init having already tried every lookup.
 */
using UnityEngine;
using Game;
using Game.Common;

/// <summary>
/// A panel derived from XUIPanel whose public fields are the handles other code uses to reach the
/// dialog's controls. After Init, each field holds one of three things: the control found in the
/// panel, null when the lookup failed and protection is off, or the object HandleNullException put
/// in its place.
/// </summary>
public class DlgPlayerAttackBehaviour : Game.UI.UICommon.XUIPanel
{
	/// <summary>
	/// Four buttons, looked up by bare names, unlike the numbered inputs.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIButton m_Button_Down;
	public Game.UI.UICommon.IXUIButton m_Button_Go;
	public Game.UI.UICommon.IXUIButton m_Button_Up;
	/// <summary>
	/// Numbered inputs, all looked up under the nested path Child/Child/. The numbers are exactly
	/// 01 to 08, 11 to 13, 16 to 18 and 21 to 23. A new input needs a field here, a lookup in Init
	/// and a matching block in HandleNullException, or it is never bound or never covered.
	/// </summary>
	public Game.UI.UICommon.IXUIInput m_Input_01;
	public Game.UI.UICommon.IXUIInput m_Input_02;
	public Game.UI.UICommon.IXUIInput m_Input_03;
	public Game.UI.UICommon.IXUIInput m_Input_04;
	public Game.UI.UICommon.IXUIInput m_Input_05;
	public Game.UI.UICommon.IXUIInput m_Input_06;
	public Game.UI.UICommon.IXUIInput m_Input_07;
	public Game.UI.UICommon.IXUIInput m_Input_08;
	public Game.UI.UICommon.IXUIInput m_Input_11;
	public Game.UI.UICommon.IXUIInput m_Input_12;
	public Game.UI.UICommon.IXUIInput m_Input_13;
	public Game.UI.UICommon.IXUIInput m_Input_16;
	public Game.UI.UICommon.IXUIInput m_Input_17;
	public Game.UI.UICommon.IXUIInput m_Input_18;
	public Game.UI.UICommon.IXUIInput m_Input_21;
	public Game.UI.UICommon.IXUIInput m_Input_22;
	public Game.UI.UICommon.IXUIInput m_Input_23;
	/// <summary>
	/// Looked up by a bare name, not under Child/Child/ like the numbered inputs.
	/// </summary>
	public Game.UI.UICommon.IXUIInput m_Input_Main;
	/// <summary>
	/// Labels, declared in the same mixed order in which Init and HandleNullException visit them.
	/// </summary>
	public Game.UI.UICommon.IXUILabel m_Label_01;
	public Game.UI.UICommon.IXUILabel m_Label_Action1;
	public Game.UI.UICommon.IXUILabel m_Label_02;
	public Game.UI.UICommon.IXUILabel m_Label_03;
	public Game.UI.UICommon.IXUILabel m_Label_04;
	public Game.UI.UICommon.IXUILabel m_Label_05;
	public Game.UI.UICommon.IXUILabel m_Label_Action2;
	public Game.UI.UICommon.IXUILabel m_Label_Action5;
	public Game.UI.UICommon.IXUILabel m_Label_Action4;
	public Game.UI.UICommon.IXUILabel m_Label_Action3;


	/// <summary>
	/// Binds every field in declaration order, then applies the protection step. Each lookup is
	/// independent: a missing control only logs, and the remaining lookups are still tried, so one
	/// bad name never stops the rest of the binding.
	/// </summary>
	public override void Init()
	{
		// Base panel setup runs first, so whatever the base class prepares is in place before the
		// first FindUIObject call.
		base.Init();

		// The as cast makes two failures look alike: a null from FindUIObject and an object that
		// does not implement IXUIButton both leave the field null and produce the same log line.
		m_Button_Close = (FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton);
		if(m_Button_Close == null)
		{
			// Logged at plain Debug.Log level; the warning-level message comes later from
			// HandleNullException, and only when protection is on.
			Debug.Log("Button_Close is null!");
		}
		m_Button_Down = (FindUIObject("Button_Down") as Game.UI.UICommon.IXUIButton);
		if(m_Button_Down == null)
		{
			Debug.Log("Button_Down is null!");
		}
		m_Button_Go = (FindUIObject("Button_Go") as Game.UI.UICommon.IXUIButton);
		if(m_Button_Go == null)
		{
			Debug.Log("Button_Go is null!");
		}
		m_Button_Up = (FindUIObject("Button_Up") as Game.UI.UICommon.IXUIButton);
		if(m_Button_Up == null)
		{
			Debug.Log("Button_Up is null!");
		}
		// All seventeen numbered inputs pass the same Child/Child/ prefix to FindUIObject, so a
		// change to that prefix has to be made in each of the seventeen lookups.
		m_Input_01 = (FindUIObject("Child/Child/Input_01") as Game.UI.UICommon.IXUIInput);
		if(m_Input_01 == null)
		{
			Debug.Log("Input_01 is null!");
		}
		m_Input_02 = (FindUIObject("Child/Child/Input_02") as Game.UI.UICommon.IXUIInput);
		if(m_Input_02 == null)
		{
			Debug.Log("Input_02 is null!");
		}
		m_Input_03 = (FindUIObject("Child/Child/Input_03") as Game.UI.UICommon.IXUIInput);
		if(m_Input_03 == null)
		{
			Debug.Log("Input_03 is null!");
		}
		m_Input_04 = (FindUIObject("Child/Child/Input_04") as Game.UI.UICommon.IXUIInput);
		if(m_Input_04 == null)
		{
			Debug.Log("Input_04 is null!");
		}
		m_Input_05 = (FindUIObject("Child/Child/Input_05") as Game.UI.UICommon.IXUIInput);
		if(m_Input_05 == null)
		{
			Debug.Log("Input_05 is null!");
		}
		m_Input_06 = (FindUIObject("Child/Child/Input_06") as Game.UI.UICommon.IXUIInput);
		if(m_Input_06 == null)
		{
			Debug.Log("Input_06 is null!");
		}
		m_Input_07 = (FindUIObject("Child/Child/Input_07") as Game.UI.UICommon.IXUIInput);
		if(m_Input_07 == null)
		{
			Debug.Log("Input_07 is null!");
		}
		m_Input_08 = (FindUIObject("Child/Child/Input_08") as Game.UI.UICommon.IXUIInput);
		if(m_Input_08 == null)
		{
			Debug.Log("Input_08 is null!");
		}
		m_Input_11 = (FindUIObject("Child/Child/Input_11") as Game.UI.UICommon.IXUIInput);
		if(m_Input_11 == null)
		{
			Debug.Log("Input_11 is null!");
		}
		m_Input_12 = (FindUIObject("Child/Child/Input_12") as Game.UI.UICommon.IXUIInput);
		if(m_Input_12 == null)
		{
			Debug.Log("Input_12 is null!");
		}
		m_Input_13 = (FindUIObject("Child/Child/Input_13") as Game.UI.UICommon.IXUIInput);
		if(m_Input_13 == null)
		{
			Debug.Log("Input_13 is null!");
		}
		m_Input_16 = (FindUIObject("Child/Child/Input_16") as Game.UI.UICommon.IXUIInput);
		if(m_Input_16 == null)
		{
			Debug.Log("Input_16 is null!");
		}
		m_Input_17 = (FindUIObject("Child/Child/Input_17") as Game.UI.UICommon.IXUIInput);
		if(m_Input_17 == null)
		{
			Debug.Log("Input_17 is null!");
		}
		m_Input_18 = (FindUIObject("Child/Child/Input_18") as Game.UI.UICommon.IXUIInput);
		if(m_Input_18 == null)
		{
			Debug.Log("Input_18 is null!");
		}
		m_Input_21 = (FindUIObject("Child/Child/Input_21") as Game.UI.UICommon.IXUIInput);
		if(m_Input_21 == null)
		{
			Debug.Log("Input_21 is null!");
		}
		m_Input_22 = (FindUIObject("Child/Child/Input_22") as Game.UI.UICommon.IXUIInput);
		if(m_Input_22 == null)
		{
			Debug.Log("Input_22 is null!");
		}
		m_Input_23 = (FindUIObject("Child/Child/Input_23") as Game.UI.UICommon.IXUIInput);
		if(m_Input_23 == null)
		{
			Debug.Log("Input_23 is null!");
		}
		// Input_Main uses no prefix, so it is looked up by name like the buttons and labels.
		m_Input_Main = (FindUIObject("Input_Main") as Game.UI.UICommon.IXUIInput);
		if(m_Input_Main == null)
		{
			Debug.Log("Input_Main is null!");
		}
		// Labels take bare names too; nothing in Init reads them, so this log line is the only
		// sign that one is missing.
		m_Label_01 = (FindUIObject("Label_01") as Game.UI.UICommon.IXUILabel);
		if(m_Label_01 == null)
		{
			Debug.Log("Label_01 is null!");
		}
		m_Label_Action1 = (FindUIObject("Label_Action1") as Game.UI.UICommon.IXUILabel);
		if(m_Label_Action1 == null)
		{
			Debug.Log("Label_Action1 is null!");
		}
		m_Label_02 = (FindUIObject("Label_02") as Game.UI.UICommon.IXUILabel);
		if(m_Label_02 == null)
		{
			Debug.Log("Label_02 is null!");
		}
		m_Label_03 = (FindUIObject("Label_03") as Game.UI.UICommon.IXUILabel);
		if(m_Label_03 == null)
		{
			Debug.Log("Label_03 is null!");
		}
		m_Label_04 = (FindUIObject("Label_04") as Game.UI.UICommon.IXUILabel);
		if(m_Label_04 == null)
		{
			Debug.Log("Label_04 is null!");
		}
		m_Label_05 = (FindUIObject("Label_05") as Game.UI.UICommon.IXUILabel);
		if(m_Label_05 == null)
		{
			Debug.Log("Label_05 is null!");
		}
		m_Label_Action2 = (FindUIObject("Label_Action2") as Game.UI.UICommon.IXUILabel);
		if(m_Label_Action2 == null)
		{
			Debug.Log("Label_Action2 is null!");
		}
		m_Label_Action5 = (FindUIObject("Label_Action5") as Game.UI.UICommon.IXUILabel);
		if(m_Label_Action5 == null)
		{
			Debug.Log("Label_Action5 is null!");
		}
		m_Label_Action4 = (FindUIObject("Label_Action4") as Game.UI.UICommon.IXUILabel);
		if(m_Label_Action4 == null)
		{
			Debug.Log("Label_Action4 is null!");
		}
		m_Label_Action3 = (FindUIObject("Label_Action3") as Game.UI.UICommon.IXUILabel);
		if(m_Label_Action3 == null)
		{
			Debug.Log("Label_Action3 is null!");
		}

		// Checked only after every lookup, so HandleNullException sees the final result of each
		// one. With protection off the nulls stay in the fields, and any later code that uses
		// these fields must cope with null.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Fills each field that is still null, visiting fields in the same order as Init. Found
	/// controls are left untouched, so calling it again, or calling it when nothing is missing,
	/// changes no field and logs nothing. Because the fields are interface-typed, == null here is a
	/// plain reference check; Unity's overloaded null test for destroyed objects does not apply.
	/// </summary>
	public void HandleNullException()
	{
		if(m_Button_Close == null)
		{
			// The warning names both the dialog and the control, so a single log line identifies
			// which control was not found.
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Button_Close------ is null. ");
			// The type name passed to GetComponent follows the field kind: XUIButton for buttons,
			// XUIInput for inputs, XUILabel for labels. The as cast still yields null without
			// throwing if the returned object does not implement the interface.
			m_Button_Close = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if(m_Button_Down == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Button_Down------ is null. ");
			m_Button_Down = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if(m_Button_Go == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Button_Go------ is null. ");
			m_Button_Go = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if(m_Button_Up == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Button_Up------ is null. ");
			m_Button_Up = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton);
		}
		if(m_Input_01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_01------ is null. ");
			// Inputs use the XUIInput type name; the Child/Child/ path used in Init plays no part
			// here.
			m_Input_01 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_02------ is null. ");
			m_Input_02 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_03------ is null. ");
			m_Input_03 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_04 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_04------ is null. ");
			m_Input_04 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_05 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_05------ is null. ");
			m_Input_05 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_06 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_06------ is null. ");
			m_Input_06 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_07 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_07------ is null. ");
			m_Input_07 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_08 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_08------ is null. ");
			m_Input_08 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_11 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_11------ is null. ");
			m_Input_11 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_12 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_12------ is null. ");
			m_Input_12 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_13 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_13------ is null. ");
			m_Input_13 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_16 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_16------ is null. ");
			m_Input_16 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_17 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_17------ is null. ");
			m_Input_17 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_18 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_18------ is null. ");
			m_Input_18 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_21 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_21------ is null. ");
			m_Input_21 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_22 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_22------ is null. ");
			m_Input_22 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_23 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_23------ is null. ");
			m_Input_23 = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Input_Main == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Input_Main------ is null. ");
			// Input_Main receives the same XUIInput lookup as the numbered inputs.
			m_Input_Main = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as Game.UI.UICommon.IXUIInput);
		}
		if(m_Label_01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_01------ is null. ");
			// Labels use the XUILabel type name; a field with no block in this method keeps its
			// null even with protection on.
			m_Label_01 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if(m_Label_Action1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_Action1------ is null. ");
			m_Label_Action1 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if(m_Label_02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_02------ is null. ");
			m_Label_02 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if(m_Label_03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_03------ is null. ");
			m_Label_03 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if(m_Label_04 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_04------ is null. ");
			m_Label_04 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if(m_Label_05 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_05------ is null. ");
			m_Label_05 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if(m_Label_Action2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_Action2------ is null. ");
			m_Label_Action2 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if(m_Label_Action5 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_Action5------ is null. ");
			m_Label_Action5 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if(m_Label_Action4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_Action4------ is null. ");
			m_Label_Action4 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
		if(m_Label_Action3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPlayerAttack : Label_Action3------ is null. ");
			// Last block; a control added to Init needs its own block here as well, or protection
			// will not cover it.
			m_Label_Action3 = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel);
		}
	}
}
