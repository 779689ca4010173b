/*
 * Binds the equipment-strengthening dialog's controls by looking up each one under a
 * slash-separated path in the panel's loaded layout and casting it to the checkbox, list, button
 * or label interface its field expects. Init runs the base setup, then fills every field in
 * declaration order, logging a message for each one that ends up null. Only when the UIFactory
 * service reports that an update is needed does Init then call HandleNullException, which gives
 * each still-null field a new blank asset of the matching kind. Otherwise missing controls stay
 * null, so code that reads these fields must check them first.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgEquipIntensifyBehaviour : XUIPanel 
{
	/// <summary>
	/// All these fields stay null until Init runs. Each holds the result of an `as` cast, so an
	/// object that exists at the path but does not implement the expected interface also leaves its
	/// field null.
	/// </summary>
	public IXUICheckBox m_Checkbox_Attack;
	public IXUICheckBox m_Checkbox_Defence;
	public IXUICheckBox m_Checkbox_Rune;
	public IXUIList m_EquipList;
	public IXUIList m_List_EquipOld;
	/// <summary>
	/// Group_Icon is looked up and used as a list, so its placeholder in HandleNullException is an
	/// XUIList like the other list fields.
	/// </summary>
	public IXUIList m_Group_Icon;
	public IXUIList m_MaterialList;
	public IXUIList m_List_EquipNew;
	public IXUIList m_List_Material;
	public IXUIButton m_Button_Ok;
	public IXUIButton m_Button_Information;
	public IXUILabel m_Label_Cost;
	public IXUILabel m_Label_GemNumber;
	public IXUILabel m_Label_LevelNew;
	public IXUILabel m_Label_LevelOld;
	public IXUILabel m_Label_RuneNumber;
	public IXUILabel m_Label_SucPro;
	public IXUILabel m_Label_WhiteNew;
	public IXUILabel m_Label_WhiteOld;
	public IXUILabel m_Label_WhiteOldDes;

	 	public override void  Init()
	 	{
	 		base.Init();
		// Paths are relative to this panel's layout. Renaming or moving an element in the layout
		// means changing its path string here and the name in the matching log message.
		m_Checkbox_Attack = FindUIObject("Group_ChooseEquip/Group_Title/Checkbox_Attack") as IXUICheckBox;
		if (m_Checkbox_Attack == null)
		{
			// Only a plain log message is written and execution continues, so one missing element
			// does not stop the remaining lookups.
			Debug.Log("Checkbox_Attack is null!");
		}
		m_Checkbox_Defence = FindUIObject("Group_ChooseEquip/Group_Title/Checkbox_Defence") as IXUICheckBox;
		if (m_Checkbox_Defence == null)
		{
			Debug.Log("Checkbox_Defence is null!");
		}
		// Checkbox_Rune lives under Group_Intensify, unlike the other two checkboxes, which sit
		// under Group_ChooseEquip/Group_Title.
		m_Checkbox_Rune = FindUIObject("Group_Intensify/Checkbox_Rune") as IXUICheckBox;
		if (m_Checkbox_Rune == null)
		{
			Debug.Log("Checkbox_Rune is null!");
		}
		m_EquipList = FindUIObject("Group_ChooseEquip/Panel_EquipList/EquipList") as IXUIList;
		if (m_EquipList == null)
		{
			Debug.Log("EquipList is null!");
		}
		m_List_EquipOld = FindUIObject("Group_ChooseMaterial/Group_Scale/List_EquipOld") as IXUIList;
		if (m_List_EquipOld == null)
		{
			Debug.Log("List_EquipOld is null!");
		}
		m_Group_Icon = FindUIObject("Group_ChooseMaterial/Group_Icon") as IXUIList;
		if (m_Group_Icon == null)
		{
			Debug.Log("Group_Icon is null!");
		}
		m_MaterialList = FindUIObject("Group_ChooseMaterial/Panel_MaterialList/MaterialList") as IXUIList;
		if (m_MaterialList == null)
		{
			Debug.Log("MaterialList is null!");
		}
		m_List_EquipNew = FindUIObject("Group_Intensify/List_EquipNew") as IXUIList;
		if (m_List_EquipNew == null)
		{
			Debug.Log("List_EquipNew is null!");
		}
		m_List_Material = FindUIObject("Group_Intensify/List_Material") as IXUIList;
		if (m_List_Material == null)
		{
			Debug.Log("List_Material is null!");
		}
		m_Button_Ok = FindUIObject("Group_Intensify/Button_Ok") as IXUIButton;
		if (m_Button_Ok == null)
		{
			Debug.Log("Button_Ok is null!");
		}
		// Button_Information has no group prefix, so it is looked up directly under the panel's
		// root.
		m_Button_Information = FindUIObject("Button_Information") as IXUIButton;
		if (m_Button_Information == null)
		{
			Debug.Log("Button_Information is null!");
		}
		m_Label_Cost = FindUIObject("Group_Intensify/Label_Cost") as IXUILabel;
		if (m_Label_Cost == null)
		{
			Debug.Log("Label_Cost is null!");
		}
		m_Label_GemNumber = FindUIObject("Group_Intensify/Label_GemNumber") as IXUILabel;
		if (m_Label_GemNumber == null)
		{
			Debug.Log("Label_GemNumber is null!");
		}
		m_Label_LevelNew = FindUIObject("Group_Intensify/Label_LevelNew") as IXUILabel;
		if (m_Label_LevelNew == null)
		{
			Debug.Log("Label_LevelNew is null!");
		}
		m_Label_LevelOld = FindUIObject("Group_Intensify/Label_LevelOld") as IXUILabel;
		if (m_Label_LevelOld == null)
		{
			Debug.Log("Label_LevelOld is null!");
		}
		m_Label_RuneNumber = FindUIObject("Group_Intensify/Label_RuneNumber") as IXUILabel;
		if (m_Label_RuneNumber == null)
		{
			Debug.Log("Label_RuneNumber is null!");
		}
		m_Label_SucPro = FindUIObject("Group_Intensify/Label_SucPro") as IXUILabel;
		if (m_Label_SucPro == null)
		{
			Debug.Log("Label_SucPro is null!");
		}
		m_Label_WhiteNew = FindUIObject("Group_Intensify/Label_WhiteNew") as IXUILabel;
		if (m_Label_WhiteNew == null)
		{
			Debug.Log("Label_WhiteNew is null!");
		}
		m_Label_WhiteOld = FindUIObject("Group_Intensify/Label_WhiteOld") as IXUILabel;
		if (m_Label_WhiteOld == null)
		{
			Debug.Log("Label_WhiteOld is null!");
		}
		m_Label_WhiteOldDes = FindUIObject("Group_Intensify/Label_WhiteOldDes") as IXUILabel;
		if (m_Label_WhiteOldDes == null)
		{
			Debug.Log("Label_WhiteOldDes is null!");
		}
		// This check must come after every lookup, because HandleNullException only patches fields
		// that are still null at that point. When IsNeedUpdate is false, nothing replaces the
		// missing controls.
		if (ServiceLocator<UIFactory>.GetInstance().IsNeedUpdate())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Each field is checked on its own, so a layout missing two elements produces two warnings and
	/// two placeholders. A field that already holds a value is never replaced, so calling this
	/// again changes nothing that is already set.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Checkbox_Attack == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Checkbox_Attack------ is null. ");
			// CreateAsset is given the element kind as a string, and the result is cast with `as`.
			// If the factory returns something that is not an IXUICheckBox, the field stays null
			// even after this step.
			m_Checkbox_Attack = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Defence == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Checkbox_Defence------ is null. ");
			m_Checkbox_Defence = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Rune == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Checkbox_Rune------ is null. ");
			m_Checkbox_Rune = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUICheckBox") as IXUICheckBox;
		}
		if (m_EquipList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : EquipList------ is null. ");
			// Every null list field gets its own CreateAsset call, so no two fields share one
			// placeholder instance.
			m_EquipList = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUIList") as IXUIList;
		}
		if (m_List_EquipOld == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : List_EquipOld------ is null. ");
			m_List_EquipOld = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUIList") as IXUIList;
		}
		if (m_Group_Icon == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Group_Icon------ is null. ");
			m_Group_Icon = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUIList") as IXUIList;
		}
		if (m_MaterialList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : MaterialList------ is null. ");
			m_MaterialList = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUIList") as IXUIList;
		}
		if (m_List_EquipNew == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : List_EquipNew------ is null. ");
			m_List_EquipNew = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUIList") as IXUIList;
		}
		if (m_List_Material == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : List_Material------ is null. ");
			m_List_Material = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUIList") as IXUIList;
		}
		if (m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Button_Ok------ is null. ");
			// Both buttons receive XUIButton placeholders. A placeholder button is not part of the
			// loaded layout, so it has no effect on the visible dialog.
			m_Button_Ok = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUIButton") as IXUIButton;
		}
		if (m_Button_Information == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Button_Information------ is null. ");
			m_Button_Information = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUIButton") as IXUIButton;
		}
		if (m_Label_Cost == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Label_Cost------ is null. ");
			// The label fields from here to the end all follow the same pattern with XUILabel. A
			// new label field needs its lookup added in Init and its own check added here.
			m_Label_Cost = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUILabel") as IXUILabel;
		}
		if (m_Label_GemNumber == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Label_GemNumber------ is null. ");
			m_Label_GemNumber = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUILabel") as IXUILabel;
		}
		if (m_Label_LevelNew == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Label_LevelNew------ is null. ");
			m_Label_LevelNew = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUILabel") as IXUILabel;
		}
		if (m_Label_LevelOld == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Label_LevelOld------ is null. ");
			m_Label_LevelOld = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUILabel") as IXUILabel;
		}
		if (m_Label_RuneNumber == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Label_RuneNumber------ is null. ");
			m_Label_RuneNumber = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUILabel") as IXUILabel;
		}
		if (m_Label_SucPro == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Label_SucPro------ is null. ");
			m_Label_SucPro = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUILabel") as IXUILabel;
		}
		if (m_Label_WhiteNew == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Label_WhiteNew------ is null. ");
			m_Label_WhiteNew = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUILabel") as IXUILabel;
		}
		if (m_Label_WhiteOld == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Label_WhiteOld------ is null. ");
			m_Label_WhiteOld = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUILabel") as IXUILabel;
		}
		// This is the last check. The checks run in field declaration order, which is the same
		// order as the lookups in Init, so warnings appear in a predictable sequence.
		if (m_Label_WhiteOldDes == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipIntensify : Label_WhiteOldDes------ is null. ");
			m_Label_WhiteOldDes = ServiceLocator<UIFactory>.GetInstance().CreateAsset("XUILabel") as IXUILabel;
		}
	}
}
