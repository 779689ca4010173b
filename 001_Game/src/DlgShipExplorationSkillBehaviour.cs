/*
 * Binds the ship exploration skill panel's widgets to public fields by looking each one up by its
 * path in the panel hierarchy, then patches any that were not found. Init calls base.Init and then
 * performs 23 lookups. A miss is only logged, and the field stays null. When the UIFactory
 * service's Process returns true, HandleNullException gives each still-null field a widget from
 * the factory's CreateWidget, keyed by the widget type name that matches the field's interface.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// Holds the widget references a dialog controller reads through its behaviour. Within this class
/// the fields are assigned only in Init and HandleNullException, never at declaration, so they are
/// null until Init has run.
/// </summary>
public class DlgShipExplorationSkillBehaviour : XUIPanel 
{	
	/// <summary>
	/// The four MergeQuality buttons are declared in the order 4, 2, 3, 1. Lookup and fallback both
	/// go by name, so this order has no effect on which widget a field receives.
	/// </summary>
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_OK;
	public IXUIButton m_Button_MergeQuality4;
	public IXUIButton m_Button_MergeQuality2;
	public IXUIButton m_Button_MergeQuality3;
	public IXUIButton m_Button_MergeQuality1;
	public IXUIButton m_Button_Left;
	public IXUIButton m_Button_Right;
	public IXUIButton m_Button_Information;
	public IXUILabel m_Label_Ar;
	public IXUILabel m_Label_SkillTip;
	public IXUILabel m_Label_Count;
	public IXUILabel m_Label_Page;
	public IXUILabel m_Label_Introduction;
	public IXUIList m_List_Monster;
	public IXUIList m_List_Member;
	public IXUIGroup m_Group_Merge;
	public IXUIGroup m_Group_MergeLabel;
	public IXUIGroup m_Group_Member;
	/// <summary>
	/// Skill, Merge and Evolve are looked up under Group_Option, which has no field of its own.
	/// Checkbox_Mode is found at the panel root.
	/// </summary>
	public IXUICheckBox m_Checkbox_Skill;
	public IXUICheckBox m_Checkbox_Merge;
	public IXUICheckBox m_Checkbox_Evolve;
	public IXUICheckBox m_Checkbox_Mode;

	/// <summary>
	/// Each lookup takes a slash-separated path from the panel root. The as cast gives null
	/// whenever the result does not implement the field's widget interface, and a null result is
	/// only logged here, never replaced.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
		if (this.m_Button_Close == null)
		{
			UnityEngine.Debug.Log ("Button_Close is null!");
		}

		this.m_Button_OK = (FindUIObject("Button_OK") as IXUIButton);
		if (this.m_Button_OK == null)
		{
			UnityEngine.Debug.Log ("Button_OK is null!");
		}

		// All four merge quality buttons are children of Group_Merge. Renaming or moving that
		// group in the prefab makes all four lookups fail together.
		this.m_Button_MergeQuality4 = (FindUIObject("Group_Merge/Button_MergeQuality4") as IXUIButton);
		if (this.m_Button_MergeQuality4 == null)
		{
			UnityEngine.Debug.Log ("Button_MergeQuality4 is null!");
		}

		this.m_Button_MergeQuality2 = (FindUIObject("Group_Merge/Button_MergeQuality2") as IXUIButton);
		if (this.m_Button_MergeQuality2 == null)
		{
			UnityEngine.Debug.Log ("Button_MergeQuality2 is null!");
		}

		this.m_Button_MergeQuality3 = (FindUIObject("Group_Merge/Button_MergeQuality3") as IXUIButton);
		if (this.m_Button_MergeQuality3 == null)
		{
			UnityEngine.Debug.Log ("Button_MergeQuality3 is null!");
		}

		this.m_Button_MergeQuality1 = (FindUIObject("Group_Merge/Button_MergeQuality1") as IXUIButton);
		if (this.m_Button_MergeQuality1 == null)
		{
			UnityEngine.Debug.Log ("Button_MergeQuality1 is null!");
		}

		// Left and Right sit under Group_Member, beside Label_Page, and are found only through
		// that group's path.
		this.m_Button_Left = (FindUIObject("Group_Member/Button_Left") as IXUIButton);
		if (this.m_Button_Left == null)
		{
			UnityEngine.Debug.Log ("Button_Left is null!");
		}

		this.m_Button_Right = (FindUIObject("Group_Member/Button_Right") as IXUIButton);
		if (this.m_Button_Right == null)
		{
			UnityEngine.Debug.Log ("Button_Right is null!");
		}

		this.m_Button_Information = (FindUIObject("Button_Information") as IXUIButton);
		if (this.m_Button_Information == null)
		{
			UnityEngine.Debug.Log ("Button_Information is null!");
		}

		// Label_Ar is nested inside the OK button rather than the panel root, so a change to the
		// button's name in the prefab also breaks this label's lookup.
		this.m_Label_Ar = (FindUIObject("Button_OK/Label_Ar") as IXUILabel);
		if (this.m_Label_Ar == null)
		{
			UnityEngine.Debug.Log ("Label_Ar is null!");
		}

		this.m_Label_SkillTip = (FindUIObject("Label_SkillTip") as IXUILabel);
		if (this.m_Label_SkillTip == null)
		{
			UnityEngine.Debug.Log ("Label_SkillTip is null!");
		}

		// Label_Count is two levels deep, under Group_MergeLabel inside Group_Merge. Both of those
		// groups are also looked up on their own below, each by its own path.
		this.m_Label_Count = (FindUIObject("Group_Merge/Group_MergeLabel/Label_Count") as IXUILabel);
		if (this.m_Label_Count == null)
		{
			UnityEngine.Debug.Log ("Label_Count is null!");
		}

		this.m_Label_Page = (FindUIObject("Group_Member/Label_Page") as IXUILabel);
		if (this.m_Label_Page == null)
		{
			UnityEngine.Debug.Log ("Label_Page is null!");
		}

		this.m_Label_Introduction = (FindUIObject("Label_Introduction") as IXUILabel);
		if (this.m_Label_Introduction == null)
		{
			UnityEngine.Debug.Log ("Label_Introduction is null!");
		}

		this.m_List_Monster = (FindUIObject("List_Monster") as IXUIList);
		if (this.m_List_Monster == null)
		{
			UnityEngine.Debug.Log ("List_Monster is null!");
		}

		// List_Member has the deepest path and passes through Panel_Member, which has no field
		// here.
		this.m_List_Member = (FindUIObject("Group_Member/Panel_Member/List_Member") as IXUIList);
		if (this.m_List_Member == null)
		{
			UnityEngine.Debug.Log ("List_Member is null!");
		}

		// Each group is found independently of its children, so a group can be present while a
		// child inside it is missing, or the reverse.
		this.m_Group_Merge = (FindUIObject("Group_Merge") as IXUIGroup);
		if (this.m_Group_Merge == null)
		{
			UnityEngine.Debug.Log ("Group_Merge is null!");
		}

		this.m_Group_MergeLabel = (FindUIObject("Group_Merge/Group_MergeLabel") as IXUIGroup);
		if (this.m_Group_MergeLabel == null)
		{
			UnityEngine.Debug.Log ("Group_MergeLabel is null!");
		}

		this.m_Group_Member = (FindUIObject("Group_Member") as IXUIGroup);
		if (this.m_Group_Member == null)
		{
			UnityEngine.Debug.Log ("Group_Member is null!");
		}

		this.m_Checkbox_Skill = (FindUIObject("Group_Option/Checkbox_Skill") as IXUICheckBox);
		if (this.m_Checkbox_Skill == null)
		{
			UnityEngine.Debug.Log ("Checkbox_Skill is null!");
		}

		this.m_Checkbox_Merge = (FindUIObject("Group_Option/Checkbox_Merge") as IXUICheckBox);
		if (this.m_Checkbox_Merge == null)
		{
			UnityEngine.Debug.Log ("Checkbox_Merge is null!");
		}

		this.m_Checkbox_Evolve = (FindUIObject("Group_Option/Checkbox_Evolve") as IXUICheckBox);
		if (this.m_Checkbox_Evolve == null)
		{
			UnityEngine.Debug.Log ("Checkbox_Evolve is null!");
		}

		// Unlike the other checkboxes, Checkbox_Mode is found at the panel root with no
		// Group_Option prefix.
		this.m_Checkbox_Mode = (FindUIObject("Checkbox_Mode") as IXUICheckBox);
		if (this.m_Checkbox_Mode == null)
		{
			UnityEngine.Debug.Log ("Checkbox_Mode is null!");
		}

		// The fallback runs only when the factory's Process returns true. Otherwise every field
		// whose lookup failed above is still null when Init returns.
		if (ServiceLocator<UIFactory>.Instance().Process())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Walks the same 23 fields in declaration order. Each null field gets a LogWarning naming the
	/// dialog and the field, then a widget from CreateWidget requested by the type name matching
	/// its interface: XUIButton, XUILabel, XUIList, XUIGroup or XUICheckBox. Fields that already
	/// hold a widget are left alone, so a repeat call only retries fields that are still null.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Button_Close == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Button_Close------ is null. ");
			// Because of the as cast, a factory result that is not an IXUIButton would still leave
			// the field null.
			this.m_Button_Close = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Button_OK == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Button_OK------ is null. ");
			this.m_Button_OK = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Button_MergeQuality4 == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Button_MergeQuality4------ is null. ");
			this.m_Button_MergeQuality4 = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Button_MergeQuality2 == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Button_MergeQuality2------ is null. ");
			this.m_Button_MergeQuality2 = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Button_MergeQuality3 == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Button_MergeQuality3------ is null. ");
			this.m_Button_MergeQuality3 = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Button_MergeQuality1 == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Button_MergeQuality1------ is null. ");
			this.m_Button_MergeQuality1 = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Left == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Button_Left------ is null. ");
			this.m_Button_Left = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Right == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Button_Right------ is null. ");
			this.m_Button_Right = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Information == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Button_Information------ is null. ");
			this.m_Button_Information = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		// Label fields request the XUILabel type name. Pairing a field with the wrong type name
		// would leave it null through the cast.
		if (this.m_Label_Ar == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Label_Ar------ is null. ");
			this.m_Label_Ar = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUILabel") as IXUILabel);
		}
		if (this.m_Label_SkillTip == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Label_SkillTip------ is null. ");
			this.m_Label_SkillTip = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Count == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Label_Count------ is null. ");
			this.m_Label_Count = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Page == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Label_Page------ is null. ");
			this.m_Label_Page = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Introduction == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Label_Introduction------ is null. ");
			this.m_Label_Introduction = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUILabel") as IXUILabel);
		}
		// The two list fields request XUIList, matching their IXUIList type.
		if (this.m_List_Monster == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : List_Monster------ is null. ");
			this.m_List_Monster = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIList") as IXUIList);
		}
		if (this.m_List_Member == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : List_Member------ is null. ");
			this.m_List_Member = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIList") as IXUIList);
		}
		if (this.m_Group_Merge == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Group_Merge------ is null. ");
			this.m_Group_Merge = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIGroup") as IXUIGroup);
		}
		if (this.m_Group_MergeLabel == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Group_MergeLabel------ is null. ");
			this.m_Group_MergeLabel = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIGroup") as IXUIGroup);
		}
		if (this.m_Group_Member == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Group_Member------ is null. ");
			this.m_Group_Member = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIGroup") as IXUIGroup);
		}
		if (this.m_Checkbox_Skill == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Checkbox_Skill------ is null. ");
			this.m_Checkbox_Skill = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUICheckBox") as IXUICheckBox);
		}
		if (this.m_Checkbox_Merge == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Checkbox_Merge------ is null. ");
			this.m_Checkbox_Merge = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUICheckBox") as IXUICheckBox);
		}
		if (this.m_Checkbox_Evolve == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Checkbox_Evolve------ is null. ");
			this.m_Checkbox_Evolve = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUICheckBox") as IXUICheckBox);
		}
		// Checkbox_Mode is the last field checked. Any field added to the class also needs a
		// lookup in Init and a branch here, or it gets no fallback.
		if (this.m_Checkbox_Mode == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationSkill : Checkbox_Mode------ is null. ");
			this.m_Checkbox_Mode = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUICheckBox") as IXUICheckBox);
		}
	}
}
