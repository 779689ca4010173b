/*
 * Binds the near-player dialog's close button, page buttons, page label and list to typed fields
 * in Init, logging each lookup that fails or finds the wrong kind. If the UI factory has fallback
 * enabled, HandleNullException then replaces each field that is still null with a placeholder of
 * the matching kind and logs a warning. This lets DlgNearPlayer register handlers on every field.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI;
using Game.UI.UICommon;

public class DlgNearPlayerBehaviour : XUIPanel 
{ 

		public IXUIButton m_Button_Close;

		public IXUIButton m_Button_Left;

		public IXUIButton m_Button_Right;

		/// <summary>
		/// List that the near-player dialog clears and refills with one row per shown player.
		/// </summary>
		public IXUIList m_List_ApplyList;

		/// <summary>
		/// Parent of both page buttons and the page label, going by their lookup paths.
		/// </summary>
		public IXUIGroup m_Group_Page;

		public IXUILabel m_Label_Page;



    public override void  Init()
    {
        base.Init();
		m_Button_Close =  FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }
		m_Button_Left =  FindUIObject("Group_Page/Button_Left") as IXUIButton;
        if (null == m_Button_Left)
        {
            Debug.Log("Button_Left is null!");
        }
		m_Button_Right =  FindUIObject("Group_Page/Button_Right") as IXUIButton;
        if (null == m_Button_Right)
        {
            Debug.Log("Button_Right is null!");
        }
		m_List_ApplyList =  FindUIObject("Panel_ApplyList/List_ApplyList") as IXUIList;
        if (null == m_List_ApplyList)
        {
            Debug.Log("List_ApplyList is null!");
        }
		m_Group_Page =  FindUIObject("Group_Page") as IXUIGroup;
        if (null == m_Group_Page)
        {
            Debug.Log("Group_Page is null!");
        }
		m_Label_Page =  FindUIObject("Group_Page/Label_Page") as IXUILabel;
        if (null == m_Label_Page)
        {
            Debug.Log("Label_Page is null!");
        }
    
			// Placed after the last lookup so every miss is known; with fallback off, the null
			// fields are left for the caller to meet.
			if(ServiceLocator<UIFactory>.Instance.IsFallbackEnabled())
			{
				HandleNullException();
			}

    }
	
	/// <summary>
	/// Only null fields are replaced, so running it more than once leaves widgets that were found
	/// untouched.
	/// </summary>
	public  void  HandleNullException()
    {
		if(m_Button_Close == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNearPlayer : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIButton") as IXUIButton;
		}
		if(m_Button_Left == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNearPlayer : Button_Left------ is null. ");
			m_Button_Left = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIButton") as IXUIButton;
		}
		if(m_Button_Right == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNearPlayer : Button_Right------ is null. ");
			m_Button_Right = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIButton") as IXUIButton;
		}
		if(m_List_ApplyList == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNearPlayer : List_ApplyList------ is null. ");
			m_List_ApplyList = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIList") as IXUIList;
		}
		if(m_Group_Page == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNearPlayer : Group_Page------ is null. ");
			m_Group_Page = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIGroup") as IXUIGroup;
		}
		if(m_Label_Page == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgNearPlayer : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as IXUILabel;
		}

    }
}
