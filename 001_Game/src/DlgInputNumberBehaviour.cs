/*
 * Binds a number-entry keypad panel to its interface elements. Init walks fixed child paths under
 * the panel, fetches each element's component by type name, stores it in a public field and logs
 * every element it cannot find. When the UI factory reports debug mode, Init then calls
 * HandleNullException. That method fills each field that is still null with a new factory-made
 * object of the same kind and logs a warning naming the panel and the element. Outside debug mode
 * a missing element stays null, so code using these fields must allow for that.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgInputNumberBehaviour : XUIPanel
{
	/// <summary>
	/// Found at Group_Result/Group_Storage; its child Label_Number is looked up below by the full
	/// nested path, not relative to this group.
	/// </summary>
	public IXUIGroup m_Group_Storage;
	public IXUILabel m_Label_Number;
	/// <summary>
	/// Sits directly under Group_Result, as a sibling of Group_Storage rather than inside it.
	/// </summary>
	public IXUILabel m_Label_NumberSave;
	/// <summary>
	/// The close button is the only button found directly under the panel root; every keypad key
	/// lives under Group_Select.
	/// </summary>
	public IXUIButton m_Button_Close;
	/// <summary>
	/// Digit keys are declared and looked up in the order 1, 4, 7, 5, 3, 8, 6, 9, 2, 0, mixed in
	/// with the action keys rather than in numeric order, so search by name when editing one.
	/// </summary>
	public IXUIButton m_ImageButton_1;
	public IXUIButton m_ImageButton_4;
	public IXUIButton m_ImageButton_7;
	public IXUIButton m_ImageButton_5;
	public IXUIButton m_ImageButton_3;
	public IXUIButton m_ImageButton_8;
	public IXUIButton m_ImageButton_6;
	public IXUIButton m_ImageButton_9;
	/// <summary>
	/// Max, Min, Clear and Enter are found under Group_Select alongside the digits; nothing in this
	/// class attaches handlers to any of these buttons.
	/// </summary>
	public IXUIButton m_ImageButton_Max;
	public IXUIButton m_ImageButton_2;
	public IXUIButton m_ImageButton_Clear;
	public IXUIButton m_ImageButton_Min;
	public IXUIButton m_ImageButton_0;
	public IXUIButton m_ImageButton_Enter;

	public override void Init()
	{
		// Base setup runs before any lookup below.
		base.Init();
		// FindChild takes a slash-separated path relative to this panel's transform and returns
		// null when any segment of the path is missing.
		Transform objm_Group_Storage = transform.FindChild("Group_Result/Group_Storage");
		// The field is assigned only when the child exists, so a missing child leaves whatever the
		// public field already held instead of clearing it.
		if (objm_Group_Storage != null)
		{
			// The component is requested by type name and cast with as, so a missing component and
			// one that does not implement IXUIGroup both give null.
			m_Group_Storage = objm_Group_Storage.GetComponent("XUIGroup") as IXUIGroup;
		}
		// The check reads the field rather than the lookup result, so a value set earlier silences
		// this message even when the child was not found; it is logged as plain info, not as a
		// warning.
		if (m_Group_Storage == null)
		{
			Debug.Log("Group_Storage is null!");
		}
		// Full path from the panel root, even though this label sits under the Group_Storage
		// object found just above.
		Transform objm_Label_Number = transform.FindChild("Group_Result/Group_Storage/Label_Number");
		if (objm_Label_Number != null)
		{
			m_Label_Number = objm_Label_Number.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Number == null)
		{
			Debug.Log("Label_Number is null!");
		}
		Transform objm_Label_NumberSave = transform.FindChild("Group_Result/Label_NumberSave");
		if (objm_Label_NumberSave != null)
		{
			m_Label_NumberSave = objm_Label_NumberSave.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_NumberSave == null)
		{
			Debug.Log("Label_NumberSave is null!");
		}
		Transform objm_Button_Close = transform.FindChild("Button_Close");
		if (objm_Button_Close != null)
		{
			m_Button_Close = objm_Button_Close.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		// Every keypad key follows the same find, fetch and log steps under Group_Select; adding a
		// key means repeating all three and adding a matching block to HandleNullException.
		Transform objm_ImageButton_1 = transform.FindChild("Group_Select/ImageButton_1");
		if (objm_ImageButton_1 != null)
		{
			m_ImageButton_1 = objm_ImageButton_1.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_1 == null)
		{
			Debug.Log("ImageButton_1 is null!");
		}
		Transform objm_ImageButton_4 = transform.FindChild("Group_Select/ImageButton_4");
		if (objm_ImageButton_4 != null)
		{
			m_ImageButton_4 = objm_ImageButton_4.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_4 == null)
		{
			Debug.Log("ImageButton_4 is null!");
		}
		Transform objm_ImageButton_7 = transform.FindChild("Group_Select/ImageButton_7");
		if (objm_ImageButton_7 != null)
		{
			m_ImageButton_7 = objm_ImageButton_7.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_7 == null)
		{
			Debug.Log("ImageButton_7 is null!");
		}
		Transform objm_ImageButton_5 = transform.FindChild("Group_Select/ImageButton_5");
		if (objm_ImageButton_5 != null)
		{
			m_ImageButton_5 = objm_ImageButton_5.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_5 == null)
		{
			Debug.Log("ImageButton_5 is null!");
		}
		Transform objm_ImageButton_3 = transform.FindChild("Group_Select/ImageButton_3");
		if (objm_ImageButton_3 != null)
		{
			m_ImageButton_3 = objm_ImageButton_3.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_3 == null)
		{
			Debug.Log("ImageButton_3 is null!");
		}
		Transform objm_ImageButton_8 = transform.FindChild("Group_Select/ImageButton_8");
		if (objm_ImageButton_8 != null)
		{
			m_ImageButton_8 = objm_ImageButton_8.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_8 == null)
		{
			Debug.Log("ImageButton_8 is null!");
		}
		Transform objm_ImageButton_6 = transform.FindChild("Group_Select/ImageButton_6");
		if (objm_ImageButton_6 != null)
		{
			m_ImageButton_6 = objm_ImageButton_6.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_6 == null)
		{
			Debug.Log("ImageButton_6 is null!");
		}
		Transform objm_ImageButton_9 = transform.FindChild("Group_Select/ImageButton_9");
		if (objm_ImageButton_9 != null)
		{
			m_ImageButton_9 = objm_ImageButton_9.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_9 == null)
		{
			Debug.Log("ImageButton_9 is null!");
		}
		Transform objm_ImageButton_Max = transform.FindChild("Group_Select/ImageButton_Max");
		if (objm_ImageButton_Max != null)
		{
			m_ImageButton_Max = objm_ImageButton_Max.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Max == null)
		{
			Debug.Log("ImageButton_Max is null!");
		}
		Transform objm_ImageButton_2 = transform.FindChild("Group_Select/ImageButton_2");
		if (objm_ImageButton_2 != null)
		{
			m_ImageButton_2 = objm_ImageButton_2.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_2 == null)
		{
			Debug.Log("ImageButton_2 is null!");
		}
		Transform objm_ImageButton_Clear = transform.FindChild("Group_Select/ImageButton_Clear");
		if (objm_ImageButton_Clear != null)
		{
			m_ImageButton_Clear = objm_ImageButton_Clear.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Clear == null)
		{
			Debug.Log("ImageButton_Clear is null!");
		}
		Transform objm_ImageButton_Min = transform.FindChild("Group_Select/ImageButton_Min");
		if (objm_ImageButton_Min != null)
		{
			m_ImageButton_Min = objm_ImageButton_Min.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Min == null)
		{
			Debug.Log("ImageButton_Min is null!");
		}
		Transform objm_ImageButton_0 = transform.FindChild("Group_Select/ImageButton_0");
		if (objm_ImageButton_0 != null)
		{
			m_ImageButton_0 = objm_ImageButton_0.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_0 == null)
		{
			Debug.Log("ImageButton_0 is null!");
		}
		// Enter is looked up last; the debug-mode check below must stay after every lookup so that
		// it sees the final state of all fields.
		Transform objm_ImageButton_Enter = transform.FindChild("Group_Select/ImageButton_Enter");
		if (objm_ImageButton_Enter != null)
		{
			m_ImageButton_Enter = objm_ImageButton_Enter.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Enter == null)
		{
			Debug.Log("ImageButton_Enter is null!");
		}
		// Replacement objects are created only in debug mode; in other runs any element not found
		// stays null after Init.
		if (ServiceLocator<UIFactory>.Get().IsDebugMode())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Checks each field in the same order as Init. For every field still null, it logs a warning
	/// naming DlgInputNumber and the element, then asks the UI factory for a new object by type
	/// name. It only touches null fields, so calling it again replaces no field that is already
	/// set.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Group_Storage == null)
		{
			// The warning names DlgInputNumber, not the class name, so log searches should use
			// that string.
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "Group_Storage" + "------ is null. ");
			// The factory result is cast with as; if it is not an IXUIGroup, the field remains
			// null even after this step.
			m_Group_Storage = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIGroup") as IXUIGroup;
		}
		if (m_Label_Number == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "Label_Number" + "------ is null. ");
			m_Label_Number = ServiceLocator<UIFactory>.Get().CreateUIObject("XUILabel") as IXUILabel;
		}
		if (m_Label_NumberSave == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "Label_NumberSave" + "------ is null. ");
			m_Label_NumberSave = ServiceLocator<UIFactory>.Get().CreateUIObject("XUILabel") as IXUILabel;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "Button_Close" + "------ is null. ");
			// Buttons of every role (close, digits and action keys) get the same XUIButton type
			// name from the factory.
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_1" + "------ is null. ");
			m_ImageButton_1 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_4 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_4" + "------ is null. ");
			m_ImageButton_4 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_7 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_7" + "------ is null. ");
			m_ImageButton_7 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_5 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_5" + "------ is null. ");
			m_ImageButton_5 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_3" + "------ is null. ");
			m_ImageButton_3 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_8 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_8" + "------ is null. ");
			m_ImageButton_8 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_6 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_6" + "------ is null. ");
			m_ImageButton_6 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_9 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_9" + "------ is null. ");
			m_ImageButton_9 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Max == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_Max" + "------ is null. ");
			m_ImageButton_Max = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_2" + "------ is null. ");
			m_ImageButton_2 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Clear == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_Clear" + "------ is null. ");
			m_ImageButton_Clear = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Min == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_Min" + "------ is null. ");
			m_ImageButton_Min = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_0 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_0" + "------ is null. ");
			m_ImageButton_0 = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
		if (m_ImageButton_Enter == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgInputNumber" + " : " + "ImageButton_Enter" + "------ is null. ");
			// Last of the checks; any field added to the class needs its own block here, or it
			// stays null in debug mode just as it does outside it.
			m_ImageButton_Enter = ServiceLocator<UIFactory>.Get().CreateUIObject("XUIButton") as IXUIButton;
		}
	}
}
