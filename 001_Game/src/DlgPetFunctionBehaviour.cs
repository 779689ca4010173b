/*
 * Binds the pet function menu: the MainMenu group, its six checkboxes, and one label inside each
 * checkbox. Init logs a message for every lookup that yields null. When the UI factory's Check
 * returns true, HandleNullException fills each remaining null field with a new control of the
 * matching kind. DlgPetFunction reads these fields through mBehaviour, registering check handlers
 * on the checkboxes and setting their bChecked state, with no null checks of its own.
 */
using Core;
using Game.UI;
using Game.UI.UICommon;
using Platform;
using UnityEngine;  

/// <summary>
/// Fields stay null until Init runs, and DlgPetFunction dereferences the checkbox fields directly.
/// </summary>
public class DlgPetFunctionBehaviour : Game.UI.UICommon.XUIPanel 
{

    /// <summary>
    /// MainMenu is the parent in every other path in this class, so renaming it in the resources
    /// breaks all thirteen lookups.
    /// </summary>
    public Game.UI.UICommon.IXUIGroup m_MainMenu;   //  组  
    /// <summary>
    /// DlgPetFunction maps each checkbox to one ShowType value: Rebirth, Integrate, Star,
    /// Intensify, Attribute and Skill.
    /// </summary>
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_PetRebirth;   //  复选按钮【少阵营人综合菜单】重生[少动态动作约束界面] 
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_PetIntegrate;   //  复选按钮【少阵营人综合菜单】合体[少动态动作约束界面] 
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_PetStar;   //  复选按钮【少阵营人综合菜单】宿星[少动态动作约束界面] 
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_PetIntensify;   //  复选按钮【少阵营人综合菜单】强化[少动态动作约束界面] 
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_PetAttribute;   //  复选按钮【少阵营人综合菜单】属性[少动态动作约束界面] 
    public Game.UI.UICommon.IXUICheckBox m_Checkbox_PetSkill;   //  复选按钮【少阵营人综合菜单】技能[少动态动作约束界面] 
    /// <summary>
    /// Each label is the child of the checkbox with the matching name. DlgPetFunction uses none of
    /// the label fields, only the checkboxes.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Rebirth;   //  通用子项名字复选按钮.动态动作效果层[Rebirth] 
    public Game.UI.UICommon.IXUILabel m_Label_Integrate;   //  通用子项名字复选按钮.动态动作效果层[Integrate] 
    public Game.UI.UICommon.IXUILabel m_Label_PetStar;   //  通用子项名字复选按钮.动态动作效果层[PetStar] 
    public Game.UI.UICommon.IXUILabel m_Label_PetIntensify;   //  通用子项名字复选按钮.动态动作效果层[PetIntensify] 
    public Game.UI.UICommon.IXUILabel m_Label_PetAttribute;   //  通用子项名字复选按钮.动态动作效果层[PetAttribute] 
    public Game.UI.UICommon.IXUILabel m_Label_PetSkill;   //  通用子项名字复选按钮.动态动作效果层[PetSkill] 


    /// <summary>
    /// Lookups run parent first (MainMenu), then the checkboxes under it, then the labels under
    /// each checkbox. Each path is resolved on its own, so a failed parent lookup does not skip its
    /// children.
    /// </summary>
    public override void Init() 
    {
        base.Init();

    	m_MainMenu = FindUIObject("MainMenu") as Game.UI.UICommon.IXUIGroup;
    	if(m_MainMenu == null)
    	{
    		UnityEngine.Debug.Log("MainMenu is null!");
    	}
    	// Checkbox paths are relative to the panel and must include the MainMenu prefix.
    	m_Checkbox_PetRebirth = FindUIObject("MainMenu/Checkbox_PetRebirth") as Game.UI.UICommon.IXUICheckBox;
    	if(m_Checkbox_PetRebirth == null)
    	{
    		UnityEngine.Debug.Log("Checkbox_PetRebirth is null!");
    	}
    	m_Checkbox_PetIntegrate = FindUIObject("MainMenu/Checkbox_PetIntegrate") as Game.UI.UICommon.IXUICheckBox;
    	if(m_Checkbox_PetIntegrate == null)
    	{
    		UnityEngine.Debug.Log("Checkbox_PetIntegrate is null!");
    	}
    	m_Checkbox_PetStar = FindUIObject("MainMenu/Checkbox_PetStar") as Game.UI.UICommon.IXUICheckBox;
    	if(m_Checkbox_PetStar == null)
    	{
    		UnityEngine.Debug.Log("Checkbox_PetStar is null!");
    	}
    	m_Checkbox_PetIntensify = FindUIObject("MainMenu/Checkbox_PetIntensify") as Game.UI.UICommon.IXUICheckBox;
    	if(m_Checkbox_PetIntensify == null)
    	{
    		UnityEngine.Debug.Log("Checkbox_PetIntensify is null!");
    	}
    	m_Checkbox_PetAttribute = FindUIObject("MainMenu/Checkbox_PetAttribute") as Game.UI.UICommon.IXUICheckBox;
    	if(m_Checkbox_PetAttribute == null)
    	{
    		UnityEngine.Debug.Log("Checkbox_PetAttribute is null!");
    	}
    	m_Checkbox_PetSkill = FindUIObject("MainMenu/Checkbox_PetSkill") as Game.UI.UICommon.IXUICheckBox;
    	if(m_Checkbox_PetSkill == null)
    	{
    		UnityEngine.Debug.Log("Checkbox_PetSkill is null!");
    	}
    	// Label paths go two levels deep, MainMenu/checkbox/label, so renaming either ancestor
    	// breaks the lookup.
    	m_Label_Rebirth = FindUIObject("MainMenu/Checkbox_PetRebirth/Label_Rebirth") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_Rebirth == null)
    	{
    		UnityEngine.Debug.Log("Label_Rebirth is null!");
    	}
    	m_Label_Integrate = FindUIObject("MainMenu/Checkbox_PetIntegrate/Label_Integrate") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_Integrate == null)
    	{
    		UnityEngine.Debug.Log("Label_Integrate is null!");
    	}
    	m_Label_PetStar = FindUIObject("MainMenu/Checkbox_PetStar/Label_PetStar") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_PetStar == null)
    	{
    		UnityEngine.Debug.Log("Label_PetStar is null!");
    	}
    	m_Label_PetIntensify = FindUIObject("MainMenu/Checkbox_PetIntensify/Label_PetIntensify") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_PetIntensify == null)
    	{
    		UnityEngine.Debug.Log("Label_PetIntensify is null!");
    	}
    	m_Label_PetAttribute = FindUIObject("MainMenu/Checkbox_PetAttribute/Label_PetAttribute") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_PetAttribute == null)
    	{
    		UnityEngine.Debug.Log("Label_PetAttribute is null!");
    	}
    	m_Label_PetSkill = FindUIObject("MainMenu/Checkbox_PetSkill/Label_PetSkill") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_PetSkill == null)
    	{
    		UnityEngine.Debug.Log("Label_PetSkill is null!");
    	}


		// If Check returns false, a missing checkbox stays null, and DlgPetFunction.RegisterEvent
		// would then call RegisterOnCheckEventHandler on null and throw a NullReferenceException.
		if (ServiceLocator<UIFactory>.Get().Check())
	    {
		    HandleNullException();
	    }
    }


	/// <summary>
	/// Fills only the fields still null after Init, in declaration order, each with a factory
	/// control named after its interface. Fields that were found in the resources are kept.
	/// </summary>
	public void HandleNullException()
	{
        if(m_MainMenu == null)
        {
            // Warnings carry the tag DlgPetFunction rather than the class name.
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : MainMenu------ is null. ");
            m_MainMenu = ServiceLocator<UIFactory>.Get().CreateControl("XUIGroup") as IXUIGroup;
        }

        if(m_Checkbox_PetRebirth == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Checkbox_PetRebirth------ is null. ");
            // All six checkboxes request "XUICheckBox".
            m_Checkbox_PetRebirth = ServiceLocator<UIFactory>.Get().CreateControl("XUICheckBox") as IXUICheckBox;
        }

        if(m_Checkbox_PetIntegrate == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Checkbox_PetIntegrate------ is null. ");
            m_Checkbox_PetIntegrate = ServiceLocator<UIFactory>.Get().CreateControl("XUICheckBox") as IXUICheckBox;
        }

        if(m_Checkbox_PetStar == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Checkbox_PetStar------ is null. ");
            m_Checkbox_PetStar = ServiceLocator<UIFactory>.Get().CreateControl("XUICheckBox") as IXUICheckBox;
        }

        if(m_Checkbox_PetIntensify == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Checkbox_PetIntensify------ is null. ");
            m_Checkbox_PetIntensify = ServiceLocator<UIFactory>.Get().CreateControl("XUICheckBox") as IXUICheckBox;
        }

        if(m_Checkbox_PetAttribute == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Checkbox_PetAttribute------ is null. ");
            m_Checkbox_PetAttribute = ServiceLocator<UIFactory>.Get().CreateControl("XUICheckBox") as IXUICheckBox;
        }

        if(m_Checkbox_PetSkill == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Checkbox_PetSkill------ is null. ");
            m_Checkbox_PetSkill = ServiceLocator<UIFactory>.Get().CreateControl("XUICheckBox") as IXUICheckBox;
        }

        if(m_Label_Rebirth == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Label_Rebirth------ is null. ");
            // All six labels request "XUILabel".
            m_Label_Rebirth = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_Integrate == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Label_Integrate------ is null. ");
            m_Label_Integrate = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_PetStar == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Label_PetStar------ is null. ");
            m_Label_PetStar = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_PetIntensify == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Label_PetIntensify------ is null. ");
            m_Label_PetIntensify = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_PetAttribute == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Label_PetAttribute------ is null. ");
            m_Label_PetAttribute = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_PetSkill == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPetFunction : Label_PetSkill------ is null. ");
            m_Label_PetSkill = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

	}

}
