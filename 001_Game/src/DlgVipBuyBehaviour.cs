/*
 * Binds the VIP purchase panel's buy and claim buttons, its price and time labels, three tier
 * checkboxes and the gift list by path from the loaded layout. Init looks up each control after
 * base.Init and logs every path that yields null, whether it is missing or the wrong control type.
 * When the UI factory's CkAuto returns true, HandleNullException gives each still-null field a
 * factory-made control of the matching kind. DlgVipBuy reads all of these fields through ShowDpad.
 * When CkAuto is false, a missing control stays null there too.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;


public class DlgVipBuyBehaviour : XUIPanel
{

    public IXUIButton m_Button_Buy;
    public IXUIButton m_Button_Get;
    /// <summary>
    /// DlgVipBuy writes the chosen tier's Time() value here and its Price() value into
    /// m_Label_Infor2.
    /// </summary>
    public IXUILabel m_Label_Vip_tip;
    public IXUILabel m_Label_Infor2;
    /// <summary>
    /// The checked state of these boxes is the only record of the chosen tier. DlgVipBuy reads them
    /// in order 1, 2, 3 and takes the first one that is checked.
    /// </summary>
    public IXUICheckBox m_Checkbox1;
    public IXUICheckBox m_Checkbox2;
    public IXUICheckBox m_Checkbox3;
    /// <summary>
    /// Its Count sets the upper limit on how many gift slots DlgVipBuy fills.
    /// </summary>
    public IXUIList m_List_Prize;

	public override void Init()
    {
        base.Init();

        m_Button_Buy = (FindUIObject("Button_Buy") as IXUIButton);
        if (m_Button_Buy == null) 
        { 
            Debug.Log("Button_Buy is null!");
        }
        m_Button_Get = (FindUIObject("Button_Get") as IXUIButton);
        if (m_Button_Get == null) 
        { 
            Debug.Log("Button_Get is null!");
        }
        m_Label_Vip_tip = (FindUIObject("Label_Vip_tip") as IXUILabel);
        if (m_Label_Vip_tip == null) 
        { 
            Debug.Log("Label_Vip_tip is null!");
        }
        m_Label_Infor2 = (FindUIObject("Label_Infor2") as IXUILabel);
        if (m_Label_Infor2 == null) 
        { 
            Debug.Log("Label_Infor2 is null!");
        }
        // The three tier boxes share the Group_Check prefix. Moving that group in the layout means
        // updating all three paths.
        m_Checkbox1 = (FindUIObject("Group_Check/Checkbox1") as IXUICheckBox);
        if (m_Checkbox1 == null) 
        { 
            Debug.Log("Checkbox1 is null!");
        }
        m_Checkbox2 = (FindUIObject("Group_Check/Checkbox2") as IXUICheckBox);
        if (m_Checkbox2 == null) 
        { 
            Debug.Log("Checkbox2 is null!");
        }
        m_Checkbox3 = (FindUIObject("Group_Check/Checkbox3") as IXUICheckBox);
        if (m_Checkbox3 == null) 
        { 
            Debug.Log("Checkbox3 is null!");
        }
        m_List_Prize = (FindUIObject("Group_List/Panel_List/List_Prize") as IXUIList);
        if (m_List_Prize == null) 
        { 
            Debug.Log("List_Prize is null!");
        }

		// The fallback runs after every lookup, and only when CkAuto returns true.
		if (ServiceLocator<UIFactory>.Instance().CkAuto ())
			HandleNullException ();
    }

	/// <summary>
	/// Only fields that are still null get a new control, so controls found by Init are kept. The
	/// warning names the panel and the control that is missing.
	/// </summary>
	public void HandleNullException()
	{
        if (m_Button_Buy == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBuy : Button_Buy------ is null. ");
			m_Button_Buy = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as IXUIButton;
		}
        if (m_Button_Get == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBuy : Button_Get------ is null. ");
			m_Button_Get = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as IXUIButton;
		}
        if (m_Label_Vip_tip == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBuy : Label_Vip_tip------ is null. ");
			m_Label_Vip_tip = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as IXUILabel;
		}
        if (m_Label_Infor2 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBuy : Label_Infor2------ is null. ");
			m_Label_Infor2 = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as IXUILabel;
		}
        if (m_Checkbox1 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBuy : Checkbox1------ is null. ");
			m_Checkbox1 = ServiceLocator<UIFactory>.Instance().CreateControl("XUICheckBox") as IXUICheckBox;
		}
        if (m_Checkbox2 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBuy : Checkbox2------ is null. ");
			m_Checkbox2 = ServiceLocator<UIFactory>.Instance().CreateControl("XUICheckBox") as IXUICheckBox;
		}
        if (m_Checkbox3 == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBuy : Checkbox3------ is null. ");
			m_Checkbox3 = ServiceLocator<UIFactory>.Instance().CreateControl("XUICheckBox") as IXUICheckBox;
		}
        if (m_List_Prize == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipBuy : List_Prize------ is null. ");
			// The list is created as the XUIList kind. The as-cast leaves the field null if the
			// factory returns another kind.
			m_List_Prize = ServiceLocator<UIFactory>.Instance().CreateControl("XUIList") as IXUIList;
		}

	}

}
