/*
 * Binds the monthly sign-in panel's widgets to public fields that dialog code reads after Init has
 * run. Init calls the base Init, then finds each widget by its path under the panel root with
 * FindUIObject and casts it to the field's interface, logging the widget's name whenever the
 * result is null. When the UI manager's ProtectionEnabled flag is set, HandleNullException runs
 * afterwards. It fills each field that is still null with a component the UI manager returns for
 * the matching type name, and logs a mismatch warning for each one.
 */
using UnityEngine;

public class DlgSignInMonthBehaviour : Game.UI.UICommon.XUIPanel 
{
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIButton m_Button_Get;
	public Game.UI.UICommon.IXUIButton m_Button_Right;
	public Game.UI.UICommon.IXUIButton m_Button_Left;
	public Game.UI.UICommon.IXUILabel m_Label_Get;
	public Game.UI.UICommon.IXUILabel m_Label_Date;
	public Game.UI.UICommon.IXUILabel m_Label_Tip;
	public Game.UI.UICommon.IXUIGroup m_Group_SigninMonth;
	public Game.UI.UICommon.IXUIList m_Group_Day;
	public Game.UI.UICommon.IXUIList m_Group_Award;

	/// <summary>
	/// Every lookup runs after base.Init and none depends on another, so their order can change
	/// freely. A field is null afterwards when nothing exists at its path, or when the object found
	/// does not implement the cast interface.
	/// </summary>
	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_Get = FindUIObject("Button_Get") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Get == null)
		{
			Debug.Log("Button_Get is null!");
		}
		// Nested paths must follow the prefab hierarchy exactly: these two buttons, the date and
		// tip labels and both lists live under Group_SigninMonth, while Label_Get lives under
		// Button_Get.
		m_Button_Right = FindUIObject("Group_SigninMonth/Button_Right") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Right == null)
		{
			Debug.Log("Button_Right is null!");
		}
		m_Button_Left = FindUIObject("Group_SigninMonth/Button_Left") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Left == null)
		{
			Debug.Log("Button_Left is null!");
		}
		m_Label_Get = FindUIObject("Button_Get/Label_Get") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Get == null)
		{
			Debug.Log("Label_Get is null!");
		}
		m_Label_Date = FindUIObject("Group_SigninMonth/Label_Date") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Date == null)
		{
			Debug.Log("Label_Date is null!");
		}
		m_Label_Tip = FindUIObject("Group_SigninMonth/Label_Tip") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Tip == null)
		{
			Debug.Log("Label_Tip is null!");
		}
		m_Group_SigninMonth = FindUIObject("Group_SigninMonth") as Game.UI.UICommon.IXUIGroup;
		if (m_Group_SigninMonth == null)
		{
			Debug.Log("Group_SigninMonth is null!");
		}
		m_Group_Day = FindUIObject("Group_SigninMonth/Group_Day") as Game.UI.UICommon.IXUIList;
		if (m_Group_Day == null)
		{
			Debug.Log("Group_Day is null!");
		}
		m_Group_Award = FindUIObject("Group_SigninMonth/Group_Award") as Game.UI.UICommon.IXUIList;
		if (m_Group_Award == null)
		{
			Debug.Log("Group_Award is null!");
		}

		// Without protection, missing widgets stay null and the log lines above are the only
		// record of them.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Only fields that are still null are touched, so widgets found by Init are never replaced and
	/// calling this again changes nothing for them.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Button_Close------ is null. ");
			// The type name must correspond to the field's interface, such as XUIButton for
			// IXUIButton and XUIList for IXUIList, or the cast yields null again.
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Get == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Button_Get------ is null. ");
			m_Button_Get = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Right == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Button_Right------ is null. ");
			m_Button_Right = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Left == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Button_Left------ is null. ");
			m_Button_Left = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Label_Get == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Label_Get------ is null. ");
			m_Label_Get = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Date == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Label_Date------ is null. ");
			m_Label_Date = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Tip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Label_Tip------ is null. ");
			m_Label_Tip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Group_SigninMonth == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Group_SigninMonth------ is null. ");
			m_Group_SigninMonth = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Group_Day == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Group_Day------ is null. ");
			// Both lists, Group_Day and Group_Award, fall back to an XUIList component.
			m_Group_Day = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Group_Award == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSignInMonth : Group_Award------ is null. ");
			m_Group_Award = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
	}

}
