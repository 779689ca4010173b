/*
 * Binds the card-code panel's widgets: the close and change buttons, three labels and the text
 * input, all found by path from the panel root. Init logs each field left null. When the UI
 * manager has protection enabled, HandleNullException fills each still-null field with a component
 * the manager returns for the field's type name.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;

public class DlgMediaCardBehaviour : XUIPanel
{

	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Change;
	public IXUILabel m_Label_Change;
	public IXUILabel m_Label_MediaCard;
	public IXUILabel m_Label_Title;
	public IXUIInput m_Input_Other;


	public override void Init()
	{
		base.Init();

		this.m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (null == this.m_Button_Close) 
		{
			Debug.Log("Button_Close is null!");
		}
		this.m_Button_Change = FindUIObject("Button_Change") as IXUIButton;
		if (null == this.m_Button_Change) 
		{
			Debug.Log("Button_Change is null!");
		}
		this.m_Label_Change = FindUIObject("Button_Change/Label_Change") as IXUILabel;
		if (null == this.m_Label_Change) 
		{
			Debug.Log("Label_Change is null!");
		}
		// Label_MediaCard is a child of Input_Other and is looked up before it; order has no
		// effect because each call passes its full path.
		this.m_Label_MediaCard = FindUIObject("Input_Other/Label_MediaCard") as IXUILabel;
		if (null == this.m_Label_MediaCard) 
		{
			Debug.Log("Label_MediaCard is null!");
		}
		this.m_Label_Title = FindUIObject("Label_Title") as IXUILabel;
		if (null == this.m_Label_Title) 
		{
			Debug.Log("Label_Title is null!");
		}
		// Cast to IXUIInput, so an object at Input_Other that is not an input leaves this field
		// null.
		this.m_Input_Other = FindUIObject("Input_Other") as IXUIInput;
		if (null == this.m_Input_Other) 
		{
			Debug.Log("Input_Other is null!");
		}
		// Runs after every lookup so the handler sees the final nulls; with protection off they
		// stay null.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Visits the fields in Init's order and acts only on nulls, so found widgets keep their
	/// values. Each warning names DlgMediaCard and the widget.
	/// </summary>
	public void HandleNullException()
	{
		if (null == this.m_Button_Close) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMediaCard : Button_Close------ is null. ");
			this.m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Button_Change) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMediaCard : Button_Change------ is null. ");
			this.m_Button_Change = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == this.m_Label_Change) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMediaCard : Label_Change------ is null. ");
			this.m_Label_Change = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_MediaCard) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMediaCard : Label_MediaCard------ is null. ");
			this.m_Label_MediaCard = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Label_Title) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMediaCard : Label_Title------ is null. ");
			this.m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == this.m_Input_Other) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMediaCard : Input_Other------ is null. ");
			// The input passes "XUIInput"; if the returned component is not an IXUIInput, the cast
			// leaves the field null after the warning.
			this.m_Input_Other = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
	}
}
