/*
 * Binds nine label fields for a ride attribute panel by looking up named child UI objects during
 * Init and logging each one that is not found. If the UI factory reports protection enabled, Init
 * then calls HandleNullException. That method swaps each field still null for a new XUILabel
 * component made by the factory. The lookups must all finish before that second pass, since it
 * only fills fields the lookups left null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgRideAttrBehaviour : XUIPanel
{
    /// <summary>
    /// Public label fields stay null until Init runs and may still be null afterwards when
    /// protection is off.
    /// </summary>
    public IXUILabel m_Label_Attack;
	public IXUILabel m_Label_Attack1;
    public IXUILabel m_Label_CriticalHurt;
    public IXUILabel m_Label_Defence;
    public IXUILabel m_Label_Dodge;
	public IXUILabel m_Label_Hit;
	public IXUILabel m_Label_HP;
	public IXUILabel m_Label_Power;
	public IXUILabel m_Label_Speed;
    
    public override void  Init()
    {
        base.Init();

        // The as cast gives null both when no object carries this name and when the found object
        // is not an IXUILabel, so either case reaches the log branch below.
        m_Label_Attack = FindUIObject("Label_Attack") as IXUILabel;
        if (m_Label_Attack == null)
        {
            Debug.Log("Label_Attack is null!");
        }
		
		m_Label_Attack1 = FindUIObject("Label_Attack1") as IXUILabel;
        if (m_Label_Attack1 == null)
        {
            Debug.Log("Label_Attack1 is null!");
        }

        m_Label_CriticalHurt = FindUIObject("Label_CriticalHurt") as IXUILabel;
        if (m_Label_CriticalHurt == null)
        {
            Debug.Log("Label_CriticalHurt is null!");
        }
		
		m_Label_Defence = FindUIObject("Label_Defence") as IXUILabel;
		if (m_Label_Defence == null)
		{
		    Debug.Log("Label_Defence is null!");
		}
		
		m_Label_Dodge = FindUIObject("Label_Dodge") as IXUILabel;
		if (m_Label_Dodge == null)
		{
		    Debug.Log("Label_Dodge is null!");
		}
		
		m_Label_Hit = FindUIObject("Label_Hit") as IXUILabel;
		if (m_Label_Hit == null)
		{
		    Debug.Log("Label_Hit is null!");
		}
		
		m_Label_HP = FindUIObject("Label_HP") as IXUILabel;
        if (m_Label_HP == null)
        {
            Debug.Log("Label_HP is null!");
        }
		
		m_Label_Power = FindUIObject("Label_Power") as IXUILabel;
		if (m_Label_Power == null)
		{
		    Debug.Log("Label_Power is null!");
		}
		
		m_Label_Speed = FindUIObject("Label_Speed") as IXUILabel;
		if (m_Label_Speed == null)
		{
		    Debug.Log("Label_Speed is null!");
		}
        

        // With protection off, a missing label stays null and only the Debug.Log lines above
        // record it.
        if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only null fields are replaced and bound ones are left alone, so calling this again after
    /// every field is set creates no new components.
    /// </summary>
    public void HandleNullException()
    {
        if(m_Label_Attack == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRideAttr : Label_Attack------ is null. ");
            // The created component is cast with as, so if the factory returns something that is
            // not an IXUILabel, the field stays null even after the warning.
            m_Label_Attack = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_Attack1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRideAttr : Label_Attack1------ is null. ");
            m_Label_Attack1 = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_CriticalHurt == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRideAttr : Label_CriticalHurt------ is null. ");
            m_Label_CriticalHurt = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_Defence == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRideAttr : Label_Defence------ is null. ");
            m_Label_Defence = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_Dodge == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRideAttr : Label_Dodge------ is null. ");
            m_Label_Dodge = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_Hit == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRideAttr : Label_Hit------ is null. ");
            m_Label_Hit = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_HP == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRideAttr : Label_HP------ is null. ");
            m_Label_HP = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_Power == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRideAttr : Label_Power------ is null. ");
            m_Label_Power = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if(m_Label_Speed == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRideAttr : Label_Speed------ is null. ");
            m_Label_Speed = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
    }
}
