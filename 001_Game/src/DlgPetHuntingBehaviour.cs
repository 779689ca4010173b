/*
 * Finds the pet hunting panel's go-on button and its label, the countdown label and the award list
 * by child path, and logs each one that is missing. When UIManager protection is on,
 * HandleNullException replaces each missing control with a component that UIManager returns for
 * the type name.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI.UICommon;

public class DlgPetHuntingBehaviour : XUIPanel
{
	public IXUIButton m_Button_GoOn;
	public IXUILabel m_Label_GoOn;
	public IXUILabel m_Label_CountDown;
	public IXUIList m_List_AwardItem;
	
	public override void Init()
	{
		base.Init();

		m_Button_GoOn = FindUIObject("Button_GoOn") as IXUIButton;
		if (null == m_Button_GoOn)
		{
			Debug.Log("Button_GoOn is null!");
		}
		
		m_Label_GoOn = FindUIObject("Button_GoOn/Label_GoOn") as IXUILabel;
		if (null == m_Label_GoOn)
		{
			Debug.Log("Label_GoOn is null!");
		}
		
		m_Label_CountDown = FindUIObject("Label_CountDown") as IXUILabel;
		if (null == m_Label_CountDown)
		{
			Debug.Log("Label_CountDown is null!");
		}
		
		m_List_AwardItem = FindUIObject("List_AwardItem") as IXUIList;
		if (null == m_List_AwardItem)
		{
			Debug.Log("List_AwardItem is null!");
		}
		
        if(Singleton<UIManager>.singleton.ProtectionEnabled)
            HandleNullException();
	}
    
    /// <summary>
    /// Each missing control is logged as a mismatch between UI resources and code, then filled with
    /// the component UIManager returns for "XUIButton", "XUILabel" or "XUIList".
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_GoOn)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetHunting : Button_GoOn------ is null. ");           
            m_Button_GoOn = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		
		if (null == m_Label_GoOn)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetHunting : Label_GoOn------ is null. ");           
            m_Label_GoOn = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}

        if (null == m_Label_CountDown)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetHunting : Label_CountDown------ is null. ");           
            m_Label_CountDown = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}

        if (null == m_List_AwardItem)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetHunting : List_AwardItem------ is null. ");           
            m_List_AwardItem = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
    }
}
