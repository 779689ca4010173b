/*
 * Finds the gem inlay dialog's widgets by their paths under the panel and keeps them in public
 * fields that DlgGemInlay uses through behaviour. Init logs each widget it cannot find. When the
 * UI factory reports its resources loaded, HandleNullException puts a freshly created prefab of
 * the matching widget type into each empty field, so the dialog's calls on these fields have an
 * object to act on.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgGemInlayBehaviour : XUIPanel
{
	/// <summary>
	/// Filled by Init from the panel hierarchy; DlgGemInlay reads these fields and registers its
	/// handlers on them.
	/// </summary>
	public IXUIButton m_Button_Information;
	public IXUIButton m_Button_Ok;
	public IXUIList m_EquipList;
	public IXUIList m_MaterialList;
	public IXUIList m_Group_EquipNew;
	public IXUIList m_List_Gem;
	public IXUICheckBox m_Checkbox_Attack;
	public IXUICheckBox m_Checkbox_Defence;
	public IXUILabel m_Label_Cost;
	/// <summary>
	/// Runs base.Init before the lookups. The paths are relative to this panel and must match its
	/// hierarchy, or the field stays null and only a log line marks it.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Button_Information = FindUIObject("Button_Information") as IXUIButton;
		if (null == m_Button_Information)
		{
			Debug.Log("Button_Information is null!");
		}
		m_Button_Ok = FindUIObject("Group_Inlay/Button_Ok") as IXUIButton;
		if (null == m_Button_Ok)
		{
			Debug.Log("Button_Ok is null!");
		}
		m_EquipList = FindUIObject("Group_ChooseEquip/Panel_EquipList/EquipList") as IXUIList;
		if (null == m_EquipList)
		{
			Debug.Log("EquipList is null!");
		}
		m_MaterialList = FindUIObject("Group_ChooseGem/Panel_GemList/MaterialList") as IXUIList;
		if (null == m_MaterialList)
		{
			Debug.Log("MaterialList is null!");
		}
		m_Group_EquipNew = FindUIObject("Group_Inlay/Group_EquipNew") as IXUIList;
		if (null == m_Group_EquipNew)
		{
			Debug.Log("Group_EquipNew is null!");
		}
		m_List_Gem = FindUIObject("Group_Inlay/List_Gem") as IXUIList;
		if (null == m_List_Gem)
		{
			Debug.Log("List_Gem is null!");
		}
		m_Checkbox_Attack = FindUIObject("Group_ChooseEquip/Group_Title/Checkbox_Attack") as IXUICheckBox;
		if (null == m_Checkbox_Attack)
		{
			Debug.Log("Checkbox_Attack is null!");
		}
		m_Checkbox_Defence = FindUIObject("Group_ChooseEquip/Group_Title/Checkbox_Defence") as IXUICheckBox;
		if (null == m_Checkbox_Defence)
		{
			Debug.Log("Checkbox_Defence is null!");
		}
		m_Label_Cost = FindUIObject("Group_Inlay/Label_Cost") as IXUILabel;
		if (null == m_Label_Cost)
		{
			Debug.Log("Label_Cost is null!");
		}
		// Fallback widgets are made only when resources are loaded; otherwise missing fields stay
		// null.
		if (ServiceLocator<UIFactory>.Get().IsResourceLoaded())
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Each missing field gets a warning and a new widget from the prefab that matches its
	/// interface: XUIButton, XUIList, XUICheckBox or XUILabel.
	/// </summary>
	public void HandleNullException()
	{
		if (null == m_Button_Information)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGemInlay : Button_Information------ is null. ");
			m_Button_Information = ServiceLocator<UIFactory>.Get().CreatePrefab("XUIButton") as IXUIButton;
		}
		if (null == m_Button_Ok)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGemInlay : Button_Ok------ is null. ");
			m_Button_Ok = ServiceLocator<UIFactory>.Get().CreatePrefab("XUIButton") as IXUIButton;
		}
		if (null == m_EquipList)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGemInlay : EquipList------ is null. ");
			m_EquipList = ServiceLocator<UIFactory>.Get().CreatePrefab("XUIList") as IXUIList;
		}
		if (null == m_MaterialList)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGemInlay : MaterialList------ is null. ");
			m_MaterialList = ServiceLocator<UIFactory>.Get().CreatePrefab("XUIList") as IXUIList;
		}
		if (null == m_Group_EquipNew)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGemInlay : Group_EquipNew------ is null. ");
			m_Group_EquipNew = ServiceLocator<UIFactory>.Get().CreatePrefab("XUIList") as IXUIList;
		}
		if (null == m_List_Gem)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGemInlay : List_Gem------ is null. ");
			m_List_Gem = ServiceLocator<UIFactory>.Get().CreatePrefab("XUIList") as IXUIList;
		}
		if (null == m_Checkbox_Attack)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGemInlay : Checkbox_Attack------ is null. ");
			m_Checkbox_Attack = ServiceLocator<UIFactory>.Get().CreatePrefab("XUICheckBox") as IXUICheckBox;
		}
		if (null == m_Checkbox_Defence)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGemInlay : Checkbox_Defence------ is null. ");
			m_Checkbox_Defence = ServiceLocator<UIFactory>.Get().CreatePrefab("XUICheckBox") as IXUICheckBox;
		}
		if (null == m_Label_Cost)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGemInlay : Label_Cost------ is null. ");
			m_Label_Cost = ServiceLocator<UIFactory>.Get().CreatePrefab("XUILabel") as IXUILabel;
		}
	}
}
