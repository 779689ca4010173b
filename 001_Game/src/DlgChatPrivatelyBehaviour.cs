/*
 * Binds the private chat panel's controls to its fields. Init looks each control up by its path
 * under the panel and casts it to the expected widget interface, logging any that aren't found.
 * When UIManager's ProtectionEnabled is set, HandleNullException then fills each field that is
 * still null with a component that UIManager returns for the matching widget type name, and logs a
 * warning naming the dialog and the control. Without protection, missing controls stay null.
 */
using Game;
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgChatPrivatelyBehaviour : XUIPanel
{
	public IXUIButton m_Button_AddFriend;
	public IXUIButton m_Button_Close;
	public IXUIButton m_Expression;
	public IXUIButton m_Send;
	public IXUIButton m_Show;
	public IXUIInput m_Input_Other;
	public IXUILabel m_Label;
	public IXUILabel m_Label_Title;
	public IXUIList m_List_Emotion;
	public IXUITextList m_TextList_Info;

	public override void Init()
	{
		base.Init();
		// Paths are relative to the panel. Some controls sit under Panel_Static and others at the
		// root, so a control that moves or is renamed in the UI resource comes back null here and
		// only produces a log line.
		this.m_Button_AddFriend = (base.FindUIObject("Button_AddFriend") as IXUIButton);
		if (this.m_Button_AddFriend == null)
		{
			Debug.Log("Button_AddFriend is null!");
		}
		this.m_Button_Close = (base.FindUIObject("Panel_Static/Anchor_TopRight/Button_Close") as IXUIButton);
		if (this.m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		this.m_Expression = (base.FindUIObject("Panel_Static/Expression") as IXUIButton);
		if (this.m_Expression == null)
		{
			Debug.Log("Expression is null!");
		}
		this.m_Send = (base.FindUIObject("Send") as IXUIButton);
		if (this.m_Send == null)
		{
			Debug.Log("Send is null!");
		}
		this.m_Show = (base.FindUIObject("Show") as IXUIButton);
		if (this.m_Show == null)
		{
			Debug.Log("Show is null!");
		}
		this.m_Input_Other = (base.FindUIObject("Panel_Static/Input_Other") as IXUIInput);
		if (this.m_Input_Other == null)
		{
			Debug.Log("Input_Other is null!");
		}
		// This is the label inside the input control, so its path depends on Input_Other keeping
		// its name and place.
		this.m_Label = (base.FindUIObject("Panel_Static/Input_Other/Label") as IXUILabel);
		if (this.m_Label == null)
		{
			Debug.Log("Label is null!");
		}
		this.m_Label_Title = (base.FindUIObject("Panel_Static/Label_Title") as IXUILabel);
		if (this.m_Label_Title == null)
		{
			Debug.Log("Label_Title is null!");
		}
		this.m_List_Emotion = (base.FindUIObject("Panel_Static/List_Emotion") as IXUIList);
		if (this.m_List_Emotion == null)
		{
			Debug.Log("List_Emotion is null!");
		}
		this.m_TextList_Info = (base.FindUIObject("TextList_Info") as IXUITextList);
		if (this.m_TextList_Info == null)
		{
			Debug.Log("TextList_Info is null!");
		}
		// Replacement happens only with protection on. With it off, any control not found stays
		// null for every caller that uses this panel.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			this.HandleNullException();
		}
	}

	/// <summary>
	/// Only fields that are still null are replaced, so a control found by Init is never
	/// overwritten. Each replacement is requested by the widget type name that matches the field's
	/// interface, such as XUIButton for IXUIButton fields.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Button_AddFriend == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : Button_AddFriend------ is null. ");
			this.m_Button_AddFriend = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : Button_Close------ is null. ");
			this.m_Button_Close = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Expression == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : Expression------ is null. ");
			this.m_Expression = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Send == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : Send------ is null. ");
			this.m_Send = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Show == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : Show------ is null. ");
			this.m_Show = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		if (this.m_Input_Other == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : Input_Other------ is null. ");
			this.m_Input_Other = (Singleton<UIManager>.singleton.GetComponent("XUIInput") as IXUIInput);
		}
		if (this.m_Label == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : Label------ is null. ");
			this.m_Label = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : Label_Title------ is null. ");
			this.m_Label_Title = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		if (this.m_List_Emotion == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : List_Emotion------ is null. ");
			this.m_List_Emotion = (Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList);
		}
		if (this.m_TextList_Info == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatPrivately : TextList_Info------ is null. ");
			// The text list is requested as XUIRichTextList rather than a plain text list type.
			// The as cast yields null if that component doesn't implement IXUITextList.
			this.m_TextList_Info = (Singleton<UIManager>.singleton.GetComponent("XUIRichTextList") as IXUITextList);
		}
	}
}
