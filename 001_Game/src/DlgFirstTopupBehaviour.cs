/*
 * Binds the first top-up panel's close and top-up buttons, the top-up button's label and the
 * reward item list, logging each lookup that fails. When the UI manager's protection flag is on,
 * HandleNullException fills every still-null field with a component of the matching type from the
 * UI manager singleton.
 */
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using Game.Common;
public class DlgFirstTopupBehaviour : XUIPanel
{
		
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_TopUp;
	public IXUILabel m_Label_TopUp;
	public IXUIList m_Group_Item;

	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}	
		m_Button_TopUp = FindUIObject("Button_TopUp") as IXUIButton;
		if (m_Button_TopUp == null)
		{
			Debug.Log("Button_TopUp is null!");
		}	
		// The label is found as a child of Button_TopUp, so moving it out of the button in the UI
		// resource breaks this path.
		m_Label_TopUp = FindUIObject("Button_TopUp/Label_TopUp") as IXUILabel;
		if (m_Label_TopUp == null)
		{
			Debug.Log("Label_TopUp is null!");
		}	
		m_Group_Item = FindUIObject("Group_Item") as IXUIList;
		if (m_Group_Item == null)
		{
			Debug.Log("Group_Item is null!");
		}	
	// With protection off, a failed lookup leaves its field null for the dialog code to deal with.
	if ( Singleton<Game.UIManager>.singleton.ProtectionEnabled )
	{ HandleNullException();}
}

	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFirstTopup : Button_Close------ is null. ");
			 m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_TopUp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFirstTopup : Button_TopUp------ is null. ");
			 m_Button_TopUp = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Label_TopUp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFirstTopup : Label_TopUp------ is null. ");
			 m_Label_TopUp = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Group_Item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFirstTopup : Group_Item------ is null. ");
			 // The list fallback uses the XUIList type name. If that component is missing or is
			 // not an IXUIList, the field stays null.
			 m_Group_Item = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	}
}
