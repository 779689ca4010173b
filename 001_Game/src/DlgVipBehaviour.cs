/*
 * Binds the VIP main panel's cancel button, two membership labels and four feature checkboxes by
 * path from the loaded layout. Init runs base.Init, then looks each control up with FindUIObject
 * and logs any path that comes back null. The as-cast gives null both when the path is missing and
 * when the object there is a different kind of control. When the UI factory's CkAuto returns true,
 * HandleNullException then puts a factory-made control into every field that is still null. When
 * CkAuto is false, missing fields stay null.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;


public class DlgVipBehaviour : XUIPanel
{

    public IXUIButton m_Button_Cancel;
    public IXUILabel m_Label_MyVip;
    public IXUILabel m_Label_MyVip_Time;
    public IXUICheckBox m_Checkbox_VIP_Activity;
    public IXUICheckBox m_Checkbox_VIP_Blue_Diamond;
    public IXUICheckBox m_Checkbox_VIP_Reward;
    public IXUICheckBox m_Checkbox_VIP_Buy;

	/// <summary>
	/// base.Init runs before any lookup. Each path string must match the layout exactly, including
	/// its group prefix, or the field stays null.
	/// </summary>
	public override void Init()
    {
        base.Init();

        m_Button_Cancel = (FindUIObject("Button_Cancel") as IXUIButton);
        if (m_Button_Cancel == null) 
        { 
            Debug.Log("Button_Cancel is null!");
        }
        m_Label_MyVip = (FindUIObject("Group_MyVip/Label_MyVip") as IXUILabel);
        if (m_Label_MyVip == null) 
        { 
            Debug.Log("Label_MyVip is null!");
        }
        m_Label_MyVip_Time = (FindUIObject("Group_MyVip/Label_MyVip_Time") as IXUILabel);
        if (m_Label_MyVip_Time == null) 
        { 
            Debug.Log("Label_MyVip_Time is null!");
        }
        m_Checkbox_VIP_Activity = (FindUIObject("Group_VIP_Function/Checkbox_VIP_Activity") as IXUICheckBox);
        if (m_Checkbox_VIP_Activity == null) 
        { 
            Debug.Log("Checkbox_VIP_Activity is null!");
        }
        m_Checkbox_VIP_Blue_Diamond = (FindUIObject("Group_VIP_Function/Checkbox_VIP_Blue_Diamond") as IXUICheckBox);
        if (m_Checkbox_VIP_Blue_Diamond == null) 
        { 
            Debug.Log("Checkbox_VIP_Blue_Diamond is null!");
        }
        m_Checkbox_VIP_Reward = (FindUIObject("Group_VIP_Function/Checkbox_VIP_Reward") as IXUICheckBox);
        if (m_Checkbox_VIP_Reward == null) 
        { 
            Debug.Log("Checkbox_VIP_Reward is null!");
        }
        m_Checkbox_VIP_Buy = (FindUIObject("Group_VIP_Function/Checkbox_VIP_Buy") as IXUICheckBox);
        if (m_Checkbox_VIP_Buy == null) 
        { 
            Debug.Log("Checkbox_VIP_Buy is null!");
        }

		// The fallback runs only after every lookup has been tried, so it sees the final set of
		// misses. It runs only when CkAuto returns true.
		if (ServiceLocator<UIFactory>.Instance().CkAuto ())
			HandleNullException ();
    }

	/// <summary>
	/// Each branch touches only a field that is still null, so a control found by Init is never
	/// replaced. The warning names the panel and the missing control so the gap can be traced back
	/// to the layout.
	/// </summary>
	public void HandleNullException()
	{
        if (m_Button_Cancel == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVip : Button_Cancel------ is null. ");
			// The factory is asked for a control by type name. The result passes through the same
			// as-cast as in Init, so a result of another kind would leave the field null.
			m_Button_Cancel = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as IXUIButton;
		}
        if (m_Label_MyVip == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVip : Label_MyVip------ is null. ");
			m_Label_MyVip = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as IXUILabel;
		}
        if (m_Label_MyVip_Time == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVip : Label_MyVip_Time------ is null. ");
			m_Label_MyVip_Time = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as IXUILabel;
		}
        if (m_Checkbox_VIP_Activity == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVip : Checkbox_VIP_Activity------ is null. ");
			m_Checkbox_VIP_Activity = ServiceLocator<UIFactory>.Instance().CreateControl("XUICheckBox") as IXUICheckBox;
		}
        if (m_Checkbox_VIP_Blue_Diamond == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVip : Checkbox_VIP_Blue_Diamond------ is null. ");
			m_Checkbox_VIP_Blue_Diamond = ServiceLocator<UIFactory>.Instance().CreateControl("XUICheckBox") as IXUICheckBox;
		}
        if (m_Checkbox_VIP_Reward == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVip : Checkbox_VIP_Reward------ is null. ");
			m_Checkbox_VIP_Reward = ServiceLocator<UIFactory>.Instance().CreateControl("XUICheckBox") as IXUICheckBox;
		}
        if (m_Checkbox_VIP_Buy == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVip : Checkbox_VIP_Buy------ is null. ");
			m_Checkbox_VIP_Buy = ServiceLocator<UIFactory>.Instance().CreateControl("XUICheckBox") as IXUICheckBox;
		}

	}

}
