/*
 * Binds the pet equipment dialog's widgets to public fields so dialog logic can drive them. Init
 * runs the base setup, then looks up each widget by a slash-separated node path and casts it with
 * `as`, so a missing node and a node of the wrong widget type both leave the field null and write
 * one log line. Only when UIManager has ProtectionEnabled does Init then call HandleNullException,
 * which warns again for each null field and fills it from UIManager by widget type name. Fields
 * still null after that are left for callers to meet.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;

/// <summary>
/// The path strings below mirror the panel's node tree, so renaming or moving a node in the UI
/// resource means changing the matching string here too.
/// </summary>
public class DlgPetEquipBehaviour : XUIPanel
{
	/// <summary>
	/// Every field is public and is set only by Init or HandleNullException; with protection off,
	/// any lookup that failed stays null.
	/// </summary>
	public IXUIGroup				m_Group_PetEquip;
	public IXUIGroup				m_Group_PetEquipCompound;
	public IXUIGroup				m_Group_Money;
	public IXUIGroup				m_Group_PetEquipFrom;
	public IXUIGroup				m_Group_CheckPage;
	public IXUIButton				m_Button_PetEquip;
	public IXUIButton				m_Button_Way;
	public IXUIButton				m_Button_Compound;
	public IXUIButton				m_Button_Close;
	public IXUILabel				m_Label_PetEquip;
	public IXUILabel				m_Label_Way;
	public IXUILabel				m_Label_Attribute;
	public IXUILabel				m_Label_Name01;
	public IXUILabel				m_Label_NeedNum;
	public IXUILabel				m_Label_PetLevel;
	public IXUILabel				m_Label_Name02;
	public IXUILabel				m_Label_Money;
	public IXUILabel				m_Label_Name03;
	public IXUISprite				m_Sprite_PetEquip;
	public IXUISprite				m_Sprite_PetEquip01;
	public IXUISprite				m_Sprite_BGStretch;
	public IXUISprite				m_Sprite_PetEquipFrom;
	public IXUIPicture				m_Text_PetEquip;
	public IXUIPicture				m_Text_PetEquip01;
	public IXUIPicture				m_Text_PetEquipFrom;
	/// <summary>
	/// Held as IXUIList although the node is named like a group, so whatever FindUIObject returns
	/// for that path must implement IXUIList or the field stays null.
	/// </summary>
	public IXUIList					m_Group_PetEquip02;
	public IXUIList					m_List_CheckPage;
	/// <summary>
	/// The lookups are independent of each other, so their order only sets the order of log lines;
	/// base.Init runs first and the protection step last.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// Top-level groups are looked up by their bare node name, nested widgets by their full
		// path.
		m_Group_PetEquip = FindUIObject("Group_PetEquip") as IXUIGroup;
		if (m_Group_PetEquip == null)
		{
			// Every missing widget is logged here at info level; with protection on it is reported
			// again as a warning by HandleNullException.
			Debug.Log("Group_PetEquip is null!");
		}
		m_Group_PetEquipCompound = FindUIObject("Group_PetEquipCompound") as IXUIGroup;
		if (m_Group_PetEquipCompound == null)
		{
			Debug.Log("Group_PetEquipCompound is null!");
		}
		// Group_Money lives two levels inside Group_PetEquipCompound, and the Label_Money path
		// further down repeats this prefix, so both strings must change together if the tree
		// moves.
		m_Group_Money = FindUIObject("Group_PetEquipCompound/PetEquip/Group_Money") as IXUIGroup;
		if (m_Group_Money == null)
		{
			Debug.Log("Group_Money is null!");
		}
		m_Group_PetEquipFrom = FindUIObject("Group_PetEquipFrom") as IXUIGroup;
		if (m_Group_PetEquipFrom == null)
		{
			Debug.Log("Group_PetEquipFrom is null!");
		}
		// Group_CheckPage is nested in Group_PetEquipFrom, and the List_CheckPage path below
		// extends this one.
		m_Group_CheckPage = FindUIObject("Group_PetEquipFrom/Group_CheckPage") as IXUIGroup;
		if (m_Group_CheckPage == null)
		{
			Debug.Log("Group_CheckPage is null!");
		}
		m_Button_PetEquip = FindUIObject("Group_PetEquip/Button_PetEquip") as IXUIButton;
		if (m_Button_PetEquip == null)
		{
			Debug.Log("Button_PetEquip is null!");
		}
		m_Button_Way = FindUIObject("Group_PetEquip/Button_Way") as IXUIButton;
		if (m_Button_Way == null)
		{
			Debug.Log("Button_Way is null!");
		}
		m_Button_Compound = FindUIObject("Group_PetEquipCompound/Button_Compound") as IXUIButton;
		if (m_Button_Compound == null)
		{
			Debug.Log("Button_Compound is null!");
		}
		// Button_Close is found by bare name, outside the three groups.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		// The labels for Button_PetEquip and Button_Way are reached through their buttons, so each
		// label node must stay a child of its button node.
		m_Label_PetEquip = FindUIObject("Group_PetEquip/Button_PetEquip/Label_PetEquip") as IXUILabel;
		if (m_Label_PetEquip == null)
		{
			Debug.Log("Label_PetEquip is null!");
		}
		m_Label_Way = FindUIObject("Group_PetEquip/Button_Way/Label_Way") as IXUILabel;
		if (m_Label_Way == null)
		{
			Debug.Log("Label_Way is null!");
		}
		m_Label_Attribute = FindUIObject("Group_PetEquip/Label_Attribute") as IXUILabel;
		if (m_Label_Attribute == null)
		{
			Debug.Log("Label_Attribute is null!");
		}
		m_Label_Name01 = FindUIObject("Group_PetEquip/Label_Name01") as IXUILabel;
		if (m_Label_Name01 == null)
		{
			Debug.Log("Label_Name01 is null!");
		}
		m_Label_NeedNum = FindUIObject("Group_PetEquip/Label_NeedNum") as IXUILabel;
		if (m_Label_NeedNum == null)
		{
			Debug.Log("Label_NeedNum is null!");
		}
		m_Label_PetLevel = FindUIObject("Group_PetEquip/Label_PetLevel") as IXUILabel;
		if (m_Label_PetLevel == null)
		{
			Debug.Log("Label_PetLevel is null!");
		}
		m_Label_Name02 = FindUIObject("Group_PetEquipCompound/Label_Name02") as IXUILabel;
		if (m_Label_Name02 == null)
		{
			Debug.Log("Label_Name02 is null!");
		}
		m_Label_Money = FindUIObject("Group_PetEquipCompound/PetEquip/Group_Money/Label_Money") as IXUILabel;
		if (m_Label_Money == null)
		{
			Debug.Log("Label_Money is null!");
		}
		m_Label_Name03 = FindUIObject("Group_PetEquipFrom/Label_Name03") as IXUILabel;
		if (m_Label_Name03 == null)
		{
			Debug.Log("Label_Name03 is null!");
		}
		m_Sprite_PetEquip = FindUIObject("Group_PetEquip/PetEquip/Sprite_PetEquip") as IXUISprite;
		if (m_Sprite_PetEquip == null)
		{
			Debug.Log("Sprite_PetEquip is null!");
		}
		m_Sprite_PetEquip01 = FindUIObject("Group_PetEquipCompound/PetEquip/Sprite_PetEquip01") as IXUISprite;
		if (m_Sprite_PetEquip01 == null)
		{
			Debug.Log("Sprite_PetEquip01 is null!");
		}
		// This path starts at XXX_MainFrame rather than one of the three groups used by the other
		// widgets.
		m_Sprite_BGStretch = FindUIObject("XXX_MainFrame/Sprite_BGStretch") as IXUISprite;
		if (m_Sprite_BGStretch == null)
		{
			Debug.Log("Sprite_BGStretch is null!");
		}
		m_Sprite_PetEquipFrom = FindUIObject("Group_PetEquipFrom/PetEquip/Sprite_PetEquipFrom") as IXUISprite;
		if (m_Sprite_PetEquipFrom == null)
		{
			Debug.Log("Sprite_PetEquipFrom is null!");
		}
		// The Text_ fields are pictures, not labels, and are cast to IXUIPicture.
		m_Text_PetEquip = FindUIObject("Group_PetEquip/PetEquip/Text_PetEquip") as IXUIPicture;
		if (m_Text_PetEquip == null)
		{
			Debug.Log("Text_PetEquip is null!");
		}
		m_Text_PetEquip01 = FindUIObject("Group_PetEquipCompound/PetEquip/Text_PetEquip01") as IXUIPicture;
		if (m_Text_PetEquip01 == null)
		{
			Debug.Log("Text_PetEquip01 is null!");
		}
		m_Text_PetEquipFrom = FindUIObject("Group_PetEquipFrom/PetEquip/Text_PetEquipFrom") as IXUIPicture;
		if (m_Text_PetEquipFrom == null)
		{
			Debug.Log("Text_PetEquipFrom is null!");
		}
		m_Group_PetEquip02 = FindUIObject("Group_PetEquipCompound/PetEquip/Group_PetEquip02") as IXUIList;
		if (m_Group_PetEquip02 == null)
		{
			Debug.Log("Group_PetEquip02 is null!");
		}
		m_List_CheckPage = FindUIObject("Group_PetEquipFrom/Group_CheckPage/List_CheckPage") as IXUIList;
		if (m_List_CheckPage == null)
		{
			Debug.Log("List_CheckPage is null!");
		}
		// This check comes after every lookup so HandleNullException sees the final binding state;
		// without protection, null fields reach callers and using one throws
		// NullReferenceException.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{ HandleNullException(); }
	}
	/// <summary>
	/// Walks the fields in the same order as Init; each null one gets a warning naming the dialog
	/// and widget, then a replacement from UIManager chosen by type name. Fields already set are
	/// untouched, so calling it again only affects ones still null.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Group_PetEquip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Group_PetEquip------ is null. ");
			// The type name string picks the component, and the `as` cast means a result that is
			// null or not an IXUIGroup leaves the field null with no second warning.
			m_Group_PetEquip = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_PetEquipCompound == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Group_PetEquipCompound------ is null. ");
			m_Group_PetEquipCompound = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Group_Money------ is null. ");
			m_Group_Money = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_PetEquipFrom == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Group_PetEquipFrom------ is null. ");
			m_Group_PetEquipFrom = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_CheckPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Group_CheckPage------ is null. ");
			m_Group_CheckPage = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Button_PetEquip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Button_PetEquip------ is null. ");
			// From here the type name switches to XUIButton to match the field type; each string
			// must name the widget that implements the field's interface, or the cast yields null.
			m_Button_PetEquip = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Way == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Button_Way------ is null. ");
			m_Button_Way = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Compound == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Button_Compound------ is null. ");
			m_Button_Compound = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Button_Close------ is null. ");
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Label_PetEquip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Label_PetEquip------ is null. ");
			// Labels, sprites, pictures and lists below follow the same pattern with their own
			// type names; only the string and the cast change between blocks.
			m_Label_PetEquip = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Way == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Label_Way------ is null. ");
			m_Label_Way = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Attribute == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Label_Attribute------ is null. ");
			m_Label_Attribute = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Name01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Label_Name01------ is null. ");
			m_Label_Name01 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_NeedNum == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Label_NeedNum------ is null. ");
			m_Label_NeedNum = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_PetLevel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Label_PetLevel------ is null. ");
			m_Label_PetLevel = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Name02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Label_Name02------ is null. ");
			m_Label_Name02 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Label_Money------ is null. ");
			m_Label_Money = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Name03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Label_Name03------ is null. ");
			m_Label_Name03 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Sprite_PetEquip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Sprite_PetEquip------ is null. ");
			m_Sprite_PetEquip = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (m_Sprite_PetEquip01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Sprite_PetEquip01------ is null. ");
			m_Sprite_PetEquip01 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (m_Sprite_BGStretch == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Sprite_BGStretch------ is null. ");
			m_Sprite_BGStretch = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (m_Sprite_PetEquipFrom == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Sprite_PetEquipFrom------ is null. ");
			m_Sprite_PetEquipFrom = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (m_Text_PetEquip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Text_PetEquip------ is null. ");
			m_Text_PetEquip = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if (m_Text_PetEquip01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Text_PetEquip01------ is null. ");
			m_Text_PetEquip01 = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if (m_Text_PetEquipFrom == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Text_PetEquipFrom------ is null. ");
			m_Text_PetEquipFrom = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
		}
		if (m_Group_PetEquip02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : Group_PetEquip02------ is null. ");
			// m_Group_PetEquip02 is filled as a list, matching its declared type rather than its
			// group-like name.
			m_Group_PetEquip02 = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_List_CheckPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetEquip : List_CheckPage------ is null. ");
			// The method returns nothing, so a caller cannot tell from it how many widgets were
			// replaced; the warnings are the only record.
			m_List_CheckPage = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	}
}
