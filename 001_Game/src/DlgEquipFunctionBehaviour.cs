/*
 * Looks up the workshop dialog's controls by their paths in the panel hierarchy and keeps them in
 * public fields, which the DlgEquipFunction controller reaches through ShowDpad. Init must run
 * before any field is read. It resolves the MainMenu group, the five tab checkboxes under it and
 * the label nested inside each checkbox, logging each one that is missing. When the UI factory
 * asks for null checks, HandleNullException fills every field that is still missing with a control
 * the factory creates from the matching type name.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// Holds one field per control. The tab checkboxes receive the controller's check handlers and have
/// their bChecked set when the dialog is shown.
/// </summary>
public class DlgEquipFunctionBehaviour : XUIPanel
{
    /// <summary>
    /// Parent group of the tab bar; every other path in Init starts with MainMenu/.
    /// </summary>
    public IXUIGroup m_MainMenu;
    public IXUICheckBox m_Checkbox_EquipSoul;
    public IXUICheckBox m_Checkbox_GemInlay;
    public IXUICheckBox m_Checkbox_EquipIntensify;
    public IXUICheckBox m_Checkbox_MagicCase;
    public IXUICheckBox m_Checkbox_EquipTrans;
    /// <summary>
    /// Each label lives inside its tab checkbox, so its path adds the label's name beneath that
    /// checkbox's path.
    /// </summary>
    public IXUILabel m_Label_EquipSoul;
    public IXUILabel m_Label_GemInlay;
    public IXUILabel m_Label_EquipIntensify;
    public IXUILabel m_Label_MagicCase;
    public IXUILabel m_Label_EquipTrans;

    public override void Init()
    {
        base.Init();
        m_MainMenu = FindUIObject("MainMenu") as IXUIGroup;
        // A missing control is only logged here. The field stays null unless the null-check pass
        // at the end of Init replaces it.
        if(m_MainMenu == null)
        {
              UnityEngine.Debug.Log("MainMenu is null!");
        }
        // Checkbox paths are relative to the panel root and must match the node names in the UI
        // resource exactly; a renamed node leaves the field null.
        m_Checkbox_EquipSoul = FindUIObject("MainMenu/Checkbox_EquipSoul") as IXUICheckBox;
        if(m_Checkbox_EquipSoul == null)
        {
              UnityEngine.Debug.Log("Checkbox_EquipSoul is null!");
        }
        m_Checkbox_GemInlay = FindUIObject("MainMenu/Checkbox_GemInlay") as IXUICheckBox;
        if(m_Checkbox_GemInlay == null)
        {
              UnityEngine.Debug.Log("Checkbox_GemInlay is null!");
        }
        m_Checkbox_EquipIntensify = FindUIObject("MainMenu/Checkbox_EquipIntensify") as IXUICheckBox;
        if(m_Checkbox_EquipIntensify == null)
        {
              UnityEngine.Debug.Log("Checkbox_EquipIntensify is null!");
        }
        m_Checkbox_MagicCase = FindUIObject("MainMenu/Checkbox_MagicCase") as IXUICheckBox;
        if(m_Checkbox_MagicCase == null)
        {
              UnityEngine.Debug.Log("Checkbox_MagicCase is null!");
        }
        m_Checkbox_EquipTrans = FindUIObject("MainMenu/Checkbox_EquipTrans") as IXUICheckBox;
        if(m_Checkbox_EquipTrans == null)
        {
              UnityEngine.Debug.Log("Checkbox_EquipTrans is null!");
        }
        m_Label_EquipSoul = FindUIObject("MainMenu/Checkbox_EquipSoul/Label_EquipSoul") as IXUILabel;
        if(m_Label_EquipSoul == null)
        {
              UnityEngine.Debug.Log("Label_EquipSoul is null!");
        }
        m_Label_GemInlay = FindUIObject("MainMenu/Checkbox_GemInlay/Label_GemInlay") as IXUILabel;
        if(m_Label_GemInlay == null)
        {
              UnityEngine.Debug.Log("Label_GemInlay is null!");
        }
        m_Label_EquipIntensify = FindUIObject("MainMenu/Checkbox_EquipIntensify/Label_EquipIntensify") as IXUILabel;
        if(m_Label_EquipIntensify == null)
        {
              UnityEngine.Debug.Log("Label_EquipIntensify is null!");
        }
        m_Label_MagicCase = FindUIObject("MainMenu/Checkbox_MagicCase/Label_MagicCase") as IXUILabel;
        if(m_Label_MagicCase == null)
        {
              UnityEngine.Debug.Log("Label_MagicCase is null!");
        }
        m_Label_EquipTrans = FindUIObject("MainMenu/Checkbox_EquipTrans/Label_EquipTrans") as IXUILabel;
        if(m_Label_EquipTrans == null)
        {
              UnityEngine.Debug.Log("Label_EquipTrans is null!");
        }
        // The replacement pass is optional and the factory decides whether it runs. Without it,
        // any control that failed to resolve stays null, and the controller's first member access
        // on it throws a NullReferenceException.
        if(ServiceLocator<UIFactory>.Instance().NeedsNullCheck())
        {
              HandleNullException();
        }
    }

	/// <summary>
	/// Runs after the lookups and touches only fields that are still null, so controls found in the
	/// panel are never replaced. Each replacement logs a warning naming the dialog and the control,
	/// then asks the factory for a control by type name: XUIGroup for the menu, XUICheckBox for the
	/// tabs and XUILabel for the labels.
	/// </summary>
	public void HandleNullException()
	{
		if(m_MainMenu == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : MainMenu------ is null. ");
		      m_MainMenu = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUIGroup" ) as IXUIGroup;
		}
		if(m_Checkbox_EquipSoul == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Checkbox_EquipSoul------ is null. ");
		      m_Checkbox_EquipSoul = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUICheckBox" ) as IXUICheckBox;
		}
		if(m_Checkbox_GemInlay == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Checkbox_GemInlay------ is null. ");
		      m_Checkbox_GemInlay = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUICheckBox" ) as IXUICheckBox;
		}
		if(m_Checkbox_EquipIntensify == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Checkbox_EquipIntensify------ is null. ");
		      m_Checkbox_EquipIntensify = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUICheckBox" ) as IXUICheckBox;
		}
		if(m_Checkbox_MagicCase == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Checkbox_MagicCase------ is null. ");
		      m_Checkbox_MagicCase = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUICheckBox" ) as IXUICheckBox;
		}
		if(m_Checkbox_EquipTrans == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Checkbox_EquipTrans------ is null. ");
		      m_Checkbox_EquipTrans = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUICheckBox" ) as IXUICheckBox;
		}
		if(m_Label_EquipSoul == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Label_EquipSoul------ is null. ");
		      m_Label_EquipSoul = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUILabel" ) as IXUILabel;
		}
		if(m_Label_GemInlay == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Label_GemInlay------ is null. ");
		      m_Label_GemInlay = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUILabel" ) as IXUILabel;
		}
		if(m_Label_EquipIntensify == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Label_EquipIntensify------ is null. ");
		      m_Label_EquipIntensify = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUILabel" ) as IXUILabel;
		}
		if(m_Label_MagicCase == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Label_MagicCase------ is null. ");
		      m_Label_MagicCase = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUILabel" ) as IXUILabel;
		}
		if(m_Label_EquipTrans == null)
		{
		      UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipFunction : Label_EquipTrans------ is null. ");
		      m_Label_EquipTrans = ServiceLocator<UIFactory>.Instance().CreateControlFromType( "XUILabel" ) as IXUILabel;
		}
	}
}
