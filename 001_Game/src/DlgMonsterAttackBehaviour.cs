/*
 * Binds the monster-attack panel's widgets to public fields. Init looks up four buttons, seventeen
 * numbered input fields, a main input and ten labels by their hierarchy path, logging each lookup
 * that fails and leaving that field null. When the UI manager's ProtectionEnabled flag is on, Init
 * then calls HandleNullException. That method fills every field that is still null with a
 * component of the matching type fetched from the UIManager singleton by type name. Every field is
 * null until Init has run, so nothing should read them before that.
 */
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using Game.Common;
public class DlgMonsterAttackBehaviour : XUIPanel
{
		
	/// <summary>
	/// Public so the owning dialog can read and wire them directly. A field stays null after Init
	/// if its object is missing and protection is off.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Down;
	public IXUIButton m_Button_Go;
	public IXUIButton m_Button_Up;
	/// <summary>
	/// The numbered inputs skip numbers (01–08, 11–13, 16–18, 21–23), and each one is looked up
	/// under the nested Child/Child node with a string that must match the UI resource exactly.
	/// Renaming or moving a node there means changing its path in both Init and the warning text in
	/// HandleNullException.
	/// </summary>
	public IXUIInput m_Input_01;
	public IXUIInput m_Input_02;
	public IXUIInput m_Input_03;
	public IXUIInput m_Input_04;
	public IXUIInput m_Input_05;
	public IXUIInput m_Input_06;
	public IXUIInput m_Input_07;
	public IXUIInput m_Input_08;
	public IXUIInput m_Input_11;
	public IXUIInput m_Input_12;
	public IXUIInput m_Input_13;
	public IXUIInput m_Input_16;
	public IXUIInput m_Input_17;
	public IXUIInput m_Input_18;
	public IXUIInput m_Input_21;
	public IXUIInput m_Input_22;
	public IXUIInput m_Input_23;
	/// <summary>
	/// Unlike the numbered inputs, Input_Main is looked up directly by name, not under Child/Child.
	/// </summary>
	public IXUIInput m_Input_Main;
	/// <summary>
	/// Labels are declared in a mixed order, with Action5 before Action2. Init and
	/// HandleNullException walk them in this same order, which only affects the order of log lines.
	/// </summary>
	public IXUILabel m_Label_01;
	public IXUILabel m_Label_Action1;
	public IXUILabel m_Label_02;
	public IXUILabel m_Label_03;
	public IXUILabel m_Label_04;
	public IXUILabel m_Label_05;
	public IXUILabel m_Label_Action5;
	public IXUILabel m_Label_Action4;
	public IXUILabel m_Label_Action3;
	public IXUILabel m_Label_Action2;

	/// <summary>
	/// The lookups are independent and sequential. One missing widget logs a message and the rest
	/// are still bound, so a partly mismatched UI resource still yields a panel with some live
	/// fields.
	/// </summary>
	public override void Init()
	{
		// Runs first so the XUIPanel base is initialized before its FindUIObject is used for every
		// lookup below.
		base.Init();

		// The as cast yields null both when nothing exists at the path and when the object found
		// is not an IXUIButton. Either case takes the logging branch, and Debug.Log here is
		// informational only.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}	
		m_Button_Down = FindUIObject("Button_Down") as IXUIButton;
		if (m_Button_Down == null)
		{
			Debug.Log("Button_Down is null!");
		}	
		m_Button_Go = FindUIObject("Button_Go") as IXUIButton;
		if (m_Button_Go == null)
		{
			Debug.Log("Button_Go is null!");
		}	
		m_Button_Up = FindUIObject("Button_Up") as IXUIButton;
		if (m_Button_Up == null)
		{
			Debug.Log("Button_Up is null!");
		}	
		// A path with slashes reaches a nested child. Each numbered input sits two Child levels
		// below the panel, so a change to that nesting breaks all seventeen lookups at once.
		m_Input_01 = FindUIObject("Child/Child/Input_01") as IXUIInput;
		if (m_Input_01 == null)
		{
			Debug.Log("Input_01 is null!");
		}	
		m_Input_02 = FindUIObject("Child/Child/Input_02") as IXUIInput;
		if (m_Input_02 == null)
		{
			Debug.Log("Input_02 is null!");
		}	
		m_Input_03 = FindUIObject("Child/Child/Input_03") as IXUIInput;
		if (m_Input_03 == null)
		{
			Debug.Log("Input_03 is null!");
		}	
		m_Input_04 = FindUIObject("Child/Child/Input_04") as IXUIInput;
		if (m_Input_04 == null)
		{
			Debug.Log("Input_04 is null!");
		}	
		m_Input_05 = FindUIObject("Child/Child/Input_05") as IXUIInput;
		if (m_Input_05 == null)
		{
			Debug.Log("Input_05 is null!");
		}	
		m_Input_06 = FindUIObject("Child/Child/Input_06") as IXUIInput;
		if (m_Input_06 == null)
		{
			Debug.Log("Input_06 is null!");
		}	
		m_Input_07 = FindUIObject("Child/Child/Input_07") as IXUIInput;
		if (m_Input_07 == null)
		{
			Debug.Log("Input_07 is null!");
		}	
		m_Input_08 = FindUIObject("Child/Child/Input_08") as IXUIInput;
		if (m_Input_08 == null)
		{
			Debug.Log("Input_08 is null!");
		}	
		m_Input_11 = FindUIObject("Child/Child/Input_11") as IXUIInput;
		if (m_Input_11 == null)
		{
			Debug.Log("Input_11 is null!");
		}	
		m_Input_12 = FindUIObject("Child/Child/Input_12") as IXUIInput;
		if (m_Input_12 == null)
		{
			Debug.Log("Input_12 is null!");
		}	
		m_Input_13 = FindUIObject("Child/Child/Input_13") as IXUIInput;
		if (m_Input_13 == null)
		{
			Debug.Log("Input_13 is null!");
		}	
		m_Input_16 = FindUIObject("Child/Child/Input_16") as IXUIInput;
		if (m_Input_16 == null)
		{
			Debug.Log("Input_16 is null!");
		}	
		m_Input_17 = FindUIObject("Child/Child/Input_17") as IXUIInput;
		if (m_Input_17 == null)
		{
			Debug.Log("Input_17 is null!");
		}	
		m_Input_18 = FindUIObject("Child/Child/Input_18") as IXUIInput;
		if (m_Input_18 == null)
		{
			Debug.Log("Input_18 is null!");
		}	
		m_Input_21 = FindUIObject("Child/Child/Input_21") as IXUIInput;
		if (m_Input_21 == null)
		{
			Debug.Log("Input_21 is null!");
		}	
		m_Input_22 = FindUIObject("Child/Child/Input_22") as IXUIInput;
		if (m_Input_22 == null)
		{
			Debug.Log("Input_22 is null!");
		}	
		m_Input_23 = FindUIObject("Child/Child/Input_23") as IXUIInput;
		if (m_Input_23 == null)
		{
			Debug.Log("Input_23 is null!");
		}	
		m_Input_Main = FindUIObject("Input_Main") as IXUIInput;
		if (m_Input_Main == null)
		{
			Debug.Log("Input_Main is null!");
		}	
		// Labels are found by bare name with no parent path, the same as the four buttons.
		m_Label_01 = FindUIObject("Label_01") as IXUILabel;
		if (m_Label_01 == null)
		{
			Debug.Log("Label_01 is null!");
		}	
		m_Label_Action1 = FindUIObject("Label_Action1") as IXUILabel;
		if (m_Label_Action1 == null)
		{
			Debug.Log("Label_Action1 is null!");
		}	
		m_Label_02 = FindUIObject("Label_02") as IXUILabel;
		if (m_Label_02 == null)
		{
			Debug.Log("Label_02 is null!");
		}	
		m_Label_03 = FindUIObject("Label_03") as IXUILabel;
		if (m_Label_03 == null)
		{
			Debug.Log("Label_03 is null!");
		}	
		m_Label_04 = FindUIObject("Label_04") as IXUILabel;
		if (m_Label_04 == null)
		{
			Debug.Log("Label_04 is null!");
		}	
		m_Label_05 = FindUIObject("Label_05") as IXUILabel;
		if (m_Label_05 == null)
		{
			Debug.Log("Label_05 is null!");
		}	
		m_Label_Action5 = FindUIObject("Label_Action5") as IXUILabel;
		if (m_Label_Action5 == null)
		{
			Debug.Log("Label_Action5 is null!");
		}	
		m_Label_Action4 = FindUIObject("Label_Action4") as IXUILabel;
		if (m_Label_Action4 == null)
		{
			Debug.Log("Label_Action4 is null!");
		}	
		m_Label_Action3 = FindUIObject("Label_Action3") as IXUILabel;
		if (m_Label_Action3 == null)
		{
			Debug.Log("Label_Action3 is null!");
		}	
		m_Label_Action2 = FindUIObject("Label_Action2") as IXUILabel;
		if (m_Label_Action2 == null)
		{
			Debug.Log("Label_Action2 is null!");
		}	
	// The fallback pass is gated on the UI manager's ProtectionEnabled flag. With the flag off,
	// any field whose lookup failed keeps null, and code using it must check for null itself.
	if ( Singleton<Game.UIManager>.singleton.ProtectionEnabled )
	{ HandleNullException();}
}

	/// <summary>
	/// Only touches fields that are still null, so a field Init bound is never replaced, and a
	/// second call changes nothing that the first call already filled. Each branch logs a warning
	/// naming the dialog and the widget, then asks the UIManager singleton for a component by its
	/// concrete type name and casts the result to the interface.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Button_Close------ is null. ");
			 // If the singleton has no component under that type name, or it does not implement
			 // IXUIButton, the as cast leaves the field null even after this branch.
			 m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Down == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Button_Down------ is null. ");
			 m_Button_Down = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Go == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Button_Go------ is null. ");
			 m_Button_Go = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Up == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Button_Up------ is null. ");
			 m_Button_Up = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		// Every missing input, including Input_Main, is filled by the same request on the same
		// singleton with the XUIInput type name. The numbered inputs and the main input get no
		// distinct fallback from one another.
		if (m_Input_01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_01------ is null. ");
			 m_Input_01 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_02------ is null. ");
			 m_Input_02 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_03------ is null. ");
			 m_Input_03 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_04 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_04------ is null. ");
			 m_Input_04 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_05 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_05------ is null. ");
			 m_Input_05 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_06 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_06------ is null. ");
			 m_Input_06 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_07 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_07------ is null. ");
			 m_Input_07 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_08 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_08------ is null. ");
			 m_Input_08 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_11 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_11------ is null. ");
			 m_Input_11 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_12 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_12------ is null. ");
			 m_Input_12 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_13 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_13------ is null. ");
			 m_Input_13 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_16 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_16------ is null. ");
			 m_Input_16 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_17 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_17------ is null. ");
			 m_Input_17 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_18 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_18------ is null. ");
			 m_Input_18 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_21 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_21------ is null. ");
			 m_Input_21 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_22 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_22------ is null. ");
			 m_Input_22 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_23 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_23------ is null. ");
			 m_Input_23 = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		if (m_Input_Main == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Input_Main------ is null. ");
			 m_Input_Main = Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		// Labels follow the same pattern with the XUILabel type name. Each check stands alone, so
		// any mix of missing buttons, inputs and labels is handled in one pass.
		if (m_Label_01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_01------ is null. ");
			 m_Label_01 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Action1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action1------ is null. ");
			 m_Label_Action1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_02------ is null. ");
			 m_Label_02 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_03------ is null. ");
			 m_Label_03 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_04 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_04------ is null. ");
			 m_Label_04 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_05 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_05------ is null. ");
			 m_Label_05 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Action5 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action5------ is null. ");
			 m_Label_Action5 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Action4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action4------ is null. ");
			 m_Label_Action4 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Action3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action3------ is null. ");
			 m_Label_Action3 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Action2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action2------ is null. ");
			 m_Label_Action2 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	}
}
