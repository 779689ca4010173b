/*
 * Binds the widgets of a pet intensify panel to typed fields by looking each one up under a
 * slash-separated path after base initialization. Each lookup is cast with `as`, so an object that
 * is missing or of the wrong interface leaves its field null, and Init logs the name. In a test
 * version, Init then calls HandleNullException, which replaces each field still null with a fresh
 * controller built by the UI factory from a type-name string. That method must run after the
 * lookups, because it only fills fields that are null at that moment. Outside a test version,
 * missing fields stay null for the rest of the panel's life.
 */
using System.Security;
using Core;
using Platform;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
/// <summary>
/// Holds one public field per widget. Each field's name matches the last segment of its lookup
/// path, and the same name appears in both log messages.
/// </summary>
public class DlgPetIntensifyBehaviour:XUIPanel
{  
     /// <summary>
     /// These two groups are the only lookups made at the panel root without a parent group; most
     /// other widgets are found under Group_20Not.
     /// </summary>
     public IXUIGroup m_Group_20Success;
     public IXUIGroup m_Group_20Not;
     /// <summary>
     /// The three checkboxes sit directly under Group_20Not and are resolved and repaired the same
     /// way as every other field.
     /// </summary>
     public IXUICheckBox m_Checkbox_Seal5;
     public IXUICheckBox m_Checkbox_Seal10;
     public IXUICheckBox m_Checkbox_Seal15;
     /// <summary>
     /// The two confirm buttons live in sibling subgroups, Group_FloorIntensify and
     /// Group_Intensify. Each subgroup also has its own material cost label, count label and icon
     /// under an Item_ material node.
     /// </summary>
     public IXUIButton m_Button_FloorOk;
     public IXUIButton m_Button_Ok;
     public IXUILabel m_Label_FloorCost_Material;
     public IXUILabel m_Label_FloorNum;
     public IXUILabel m_Label_Cost_Material;
     public IXUILabel m_Label_Num;
     /// <summary>
     /// These labels sit directly under Group_20Not rather than in either intensify subgroup.
     /// </summary>
     public IXUILabel m_Label_Cost;
     public IXUILabel m_Label_Design;
     public IXUILabel m_Label_Failure;
     public IXUILabel m_Label_StrLevel;
     public IXUILabel m_Label_StrLevelNew;
     public IXUILabel m_Label_SucPro;
     public IXUILabel m_Label_SucProName1;
     /// <summary>
     /// Plain labels under Group_Intensify/Group_Attri. There are eight, one for each dynamic label
     /// below except Label_Strength, which has no _New partner.
     /// </summary>
     public IXUILabel m_Label_ATN_New;
     public IXUILabel m_Label_DamageReductionToAI_New;
     public IXUILabel m_Label_DEF_New;
     public IXUILabel m_Label_Dodge_New;
     public IXUILabel m_Label_HIT_New;
     public IXUILabel m_Label_HurtToAI_New;
     public IXUILabel m_Label_Magic_New;
     public IXUILabel m_Label_RES_New;
     public IXUIPicture m_Text_Icon_Floor;
     public IXUIPicture m_Text_Icon;
     /// <summary>
     /// Both progress bars are resolved under Group_20Not and, in a test version, are replaced with
     /// "XUIProgress" controllers if missing.
     /// </summary>
     public IXUIProgress m_ProgressBar_StrengthAttributy;
     public IXUIProgress m_ProgressBar_StrengthAttributyNext;
     /// <summary>
     /// Dynamic labels share the Group_Intensify/Group_Attri folder with the _New labels, but their
     /// fields use IXUIDynamicLabel, so the lookup only succeeds if the found object implements
     /// that interface.
     /// </summary>
     public IXUIDynamicLabel m_Label_ATN;
     public IXUIDynamicLabel m_Label_Strength;
     public IXUIDynamicLabel m_Label_DamageReductionToAI;
     public IXUIDynamicLabel m_Label_DEF;
     public IXUIDynamicLabel m_Label_HIT;
     public IXUIDynamicLabel m_Label_HurtToAI;
     public IXUIDynamicLabel m_Label_Dodge;
     public IXUIDynamicLabel m_Label_RES;
     public IXUIDynamicLabel m_Label_Magic;
	// Use this for initialization
	public override void Init()
	{
	    // Base initialization runs before any lookup, so every FindUIObject call below happens on
	    // an already initialized panel.
	    base.Init();
	    // If the object is not found, or exists but is not an IXUIGroup, the `as` cast gives null.
	    // The code only logs at info level and carries on to the next lookup, so one missing
	    // widget never stops the rest from binding.
	    m_Group_20Success = (FindUIObject("Group_20Success") as IXUIGroup);
		if(m_Group_20Success == null)
		{
		    Debug.Log("Group_20Success is null!");
		}
	    m_Group_20Not = (FindUIObject("Group_20Not") as IXUIGroup);
		if(m_Group_20Not == null)
		{
		    Debug.Log("Group_20Not is null!");
		}
	    // Paths are nested with '/', so this checkbox is only found if it is a child of
	    // Group_20Not. Renaming or moving either node in the hierarchy makes the lookup return
	    // null.
	    m_Checkbox_Seal5 = (FindUIObject("Group_20Not/Checkbox_Seal5") as IXUICheckBox);
		if(m_Checkbox_Seal5 == null)
		{
		    Debug.Log("Checkbox_Seal5 is null!");
		}
	    m_Checkbox_Seal10 = (FindUIObject("Group_20Not/Checkbox_Seal10") as IXUICheckBox);
		if(m_Checkbox_Seal10 == null)
		{
		    Debug.Log("Checkbox_Seal10 is null!");
		}
	    m_Checkbox_Seal15 = (FindUIObject("Group_20Not/Checkbox_Seal15") as IXUICheckBox);
		if(m_Checkbox_Seal15 == null)
		{
		    Debug.Log("Checkbox_Seal15 is null!");
		}
	    // The floor button path runs three levels deep through Group_FloorIntensify, while
	    // Button_Ok below runs through Group_Intensify. A hierarchy change in either subgroup
	    // affects only that subgroup's widgets.
	    m_Button_FloorOk = (FindUIObject("Group_20Not/Group_FloorIntensify/Button_FloorOk") as IXUIButton);
		if(m_Button_FloorOk == null)
		{
		    Debug.Log("Button_FloorOk is null!");
		}
	    m_Button_Ok = (FindUIObject("Group_20Not/Group_Intensify/Button_Ok") as IXUIButton);
		if(m_Button_Ok == null)
		{
		    Debug.Log("Button_Ok is null!");
		}
	    // Material and count labels for the floor variant sit under Item_FloorMaterial; the plain
	    // variant mirrors this under Item_Material.
	    m_Label_FloorCost_Material = (FindUIObject("Group_20Not/Group_FloorIntensify/Item_FloorMaterial/Label_FloorCost_Material") as IXUILabel);
		if(m_Label_FloorCost_Material == null)
		{
		    Debug.Log("Label_FloorCost_Material is null!");
		}
	    m_Label_FloorNum = (FindUIObject("Group_20Not/Group_FloorIntensify/Item_FloorMaterial/Label_FloorNum") as IXUILabel);
		if(m_Label_FloorNum == null)
		{
		    Debug.Log("Label_FloorNum is null!");
		}
	    m_Label_Cost_Material = (FindUIObject("Group_20Not/Group_Intensify/Item_Material/Label_Cost_Material") as IXUILabel);
		if(m_Label_Cost_Material == null)
		{
		    Debug.Log("Label_Cost_Material is null!");
		}
	    m_Label_Num = (FindUIObject("Group_20Not/Group_Intensify/Item_Material/Label_Num") as IXUILabel);
		if(m_Label_Num == null)
		{
		    Debug.Log("Label_Num is null!");
		}
	    m_Label_Cost = (FindUIObject("Group_20Not/Label_Cost") as IXUILabel);
		if(m_Label_Cost == null)
		{
		    Debug.Log("Label_Cost is null!");
		}
	    m_Label_Design = (FindUIObject("Group_20Not/Label_Design") as IXUILabel);
		if(m_Label_Design == null)
		{
		    Debug.Log("Label_Design is null!");
		}
	    m_Label_Failure = (FindUIObject("Group_20Not/Label_Failure") as IXUILabel);
		if(m_Label_Failure == null)
		{
		    Debug.Log("Label_Failure is null!");
		}
	    m_Label_StrLevel = (FindUIObject("Group_20Not/Label_StrLevel") as IXUILabel);
		if(m_Label_StrLevel == null)
		{
		    Debug.Log("Label_StrLevel is null!");
		}
	    m_Label_StrLevelNew = (FindUIObject("Group_20Not/Label_StrLevelNew") as IXUILabel);
		if(m_Label_StrLevelNew == null)
		{
		    Debug.Log("Label_StrLevelNew is null!");
		}
	    m_Label_SucPro = (FindUIObject("Group_20Not/Label_SucPro") as IXUILabel);
		if(m_Label_SucPro == null)
		{
		    Debug.Log("Label_SucPro is null!");
		}
	    m_Label_SucProName1 = (FindUIObject("Group_20Not/Label_SucProName1") as IXUILabel);
		if(m_Label_SucProName1 == null)
		{
		    Debug.Log("Label_SucProName1 is null!");
		}
	    // This path starts at Group_Intensify, not at Group_20Not/Group_Intensify as Button_Ok
	    // does. The two strings name different locations, so only one of them can match a given
	    // node.
	    m_Label_ATN_New = (FindUIObject("Group_Intensify/Group_Attri/Label_ATN_New") as IXUILabel);
		if(m_Label_ATN_New == null)
		{
		    Debug.Log("Label_ATN_New is null!");
		}
	    m_Label_DamageReductionToAI_New = (FindUIObject("Group_Intensify/Group_Attri/Label_DamageReductionToAI_New") as IXUILabel);
		if(m_Label_DamageReductionToAI_New == null)
		{
		    Debug.Log("Label_DamageReductionToAI_New is null!");
		}
	    m_Label_DEF_New = (FindUIObject("Group_Intensify/Group_Attri/Label_DEF_New") as IXUILabel);
		if(m_Label_DEF_New == null)
		{
		    Debug.Log("Label_DEF_New is null!");
		}
	    m_Label_Dodge_New = (FindUIObject("Group_Intensify/Group_Attri/Label_Dodge_New") as IXUILabel);
		if(m_Label_Dodge_New == null)
		{
		    Debug.Log("Label_Dodge_New is null!");
		}
	    m_Label_HIT_New = (FindUIObject("Group_Intensify/Group_Attri/Label_HIT_New") as IXUILabel);
		if(m_Label_HIT_New == null)
		{
		    Debug.Log("Label_HIT_New is null!");
		}
	    m_Label_HurtToAI_New = (FindUIObject("Group_Intensify/Group_Attri/Label_HurtToAI_New") as IXUILabel);
		if(m_Label_HurtToAI_New == null)
		{
		    Debug.Log("Label_HurtToAI_New is null!");
		}
	    m_Label_Magic_New = (FindUIObject("Group_Intensify/Group_Attri/Label_Magic_New") as IXUILabel);
		if(m_Label_Magic_New == null)
		{
		    Debug.Log("Label_Magic_New is null!");
		}
	    m_Label_RES_New = (FindUIObject("Group_Intensify/Group_Attri/Label_RES_New") as IXUILabel);
		if(m_Label_RES_New == null)
		{
		    Debug.Log("Label_RES_New is null!");
		}
	    // Icons are cast to IXUIPicture; the floor icon and the plain icon follow the same split
	    // between Item_FloorMaterial and Item_Material as the labels.
	    m_Text_Icon_Floor = (FindUIObject("Group_20Not/Group_FloorIntensify/Item_FloorMaterial/Text_Icon_Floor") as IXUIPicture);
		if(m_Text_Icon_Floor == null)
		{
		    Debug.Log("Text_Icon_Floor is null!");
		}
	    m_Text_Icon = (FindUIObject("Group_20Not/Group_Intensify/Item_Material/Text_Icon") as IXUIPicture);
		if(m_Text_Icon == null)
		{
		    Debug.Log("Text_Icon is null!");
		}
	    // The two bars are separate fields found by separate paths, so one can bind while the
	    // other stays null.
	    m_ProgressBar_StrengthAttributy = (FindUIObject("Group_20Not/ProgressBar_StrengthAttributy") as IXUIProgress);
		if(m_ProgressBar_StrengthAttributy == null)
		{
		    Debug.Log("ProgressBar_StrengthAttributy is null!");
		}
	    m_ProgressBar_StrengthAttributyNext = (FindUIObject("Group_20Not/ProgressBar_StrengthAttributyNext") as IXUIProgress);
		if(m_ProgressBar_StrengthAttributyNext == null)
		{
		    Debug.Log("ProgressBar_StrengthAttributyNext is null!");
		}
	    // Each dynamic label is looked up the same way as a plain label, but the IXUIDynamicLabel
	    // cast is stricter. A node that is only a plain label here would fail the cast and log as
	    // null even though it exists.
	    m_Label_ATN = (FindUIObject("Group_Intensify/Group_Attri/Label_ATN") as IXUIDynamicLabel);
		if(m_Label_ATN == null)
		{
		    Debug.Log("Label_ATN is null!");
		}
	    m_Label_Strength = (FindUIObject("Group_Intensify/Group_Attri/Label_Strength") as IXUIDynamicLabel);
		if(m_Label_Strength == null)
		{
		    Debug.Log("Label_Strength is null!");
		}
	    m_Label_DamageReductionToAI = (FindUIObject("Group_Intensify/Group_Attri/Label_DamageReductionToAI") as IXUIDynamicLabel);
		if(m_Label_DamageReductionToAI == null)
		{
		    Debug.Log("Label_DamageReductionToAI is null!");
		}
	    m_Label_DEF = (FindUIObject("Group_Intensify/Group_Attri/Label_DEF") as IXUIDynamicLabel);
		if(m_Label_DEF == null)
		{
		    Debug.Log("Label_DEF is null!");
		}
	    m_Label_HIT = (FindUIObject("Group_Intensify/Group_Attri/Label_HIT") as IXUIDynamicLabel);
		if(m_Label_HIT == null)
		{
		    Debug.Log("Label_HIT is null!");
		}
	    m_Label_HurtToAI = (FindUIObject("Group_Intensify/Group_Attri/Label_HurtToAI") as IXUIDynamicLabel);
		if(m_Label_HurtToAI == null)
		{
		    Debug.Log("Label_HurtToAI is null!");
		}
	    m_Label_Dodge = (FindUIObject("Group_Intensify/Group_Attri/Label_Dodge") as IXUIDynamicLabel);
		if(m_Label_Dodge == null)
		{
		    Debug.Log("Label_Dodge is null!");
		}
	    m_Label_RES = (FindUIObject("Group_Intensify/Group_Attri/Label_RES") as IXUIDynamicLabel);
		if(m_Label_RES == null)
		{
		    Debug.Log("Label_RES is null!");
		}
	    m_Label_Magic = (FindUIObject("Group_Intensify/Group_Attri/Label_Magic") as IXUIDynamicLabel);
		if(m_Label_Magic == null)
		{
		    Debug.Log("Label_Magic is null!");
		}
	// The factory is fetched from the service locator at call time. The repair pass runs only when
	// the factory reports a test version; otherwise Init ends with whatever the lookups produced,
	// nulls included.
	if(ServiceLocator<UIFactory>.Get().IsTestVersion())
	{
	    // Runs after every lookup above. Called earlier, it would fill fields that a later
	    // FindUIObject call would then overwrite.
	    HandleNullException();
	}
	}
	/// <summary>
	/// Checks every widget field in declaration order and only touches those that are null. Calling
	/// it a second time therefore creates nothing new for fields that are already set. It is
	/// public, so it can also be invoked outside Init.
	/// </summary>
	public void HandleNullException()
{
    	// Each missing widget is logged twice in a test build: once by Init with Debug.Log and
    	// again here with Debug.LogWarning, which carries the panel name.
    	if(m_Group_20Success == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Group_20Success------ is null. ");
		// The controller type is chosen by string, here "XUIGroup" for an IXUIGroup field. If the
		// factory returns null or an object that is not an IXUIGroup, the cast leaves the field
		// null and a later call would try again.
		m_Group_20Success = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIGroup") as IXUIGroup);
	}
    	if(m_Group_20Not == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Group_20Not------ is null. ");
		m_Group_20Not = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIGroup") as IXUIGroup);
	}
    	if(m_Checkbox_Seal5 == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Checkbox_Seal5------ is null. ");
		// All three checkboxes use the "XUICheckBox" type name. Each gets its own controller,
		// since the factory is called once per null field.
		m_Checkbox_Seal5 = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUICheckBox") as IXUICheckBox);
	}
    	if(m_Checkbox_Seal10 == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Checkbox_Seal10------ is null. ");
		m_Checkbox_Seal10 = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUICheckBox") as IXUICheckBox);
	}
    	if(m_Checkbox_Seal15 == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Checkbox_Seal15------ is null. ");
		m_Checkbox_Seal15 = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUICheckBox") as IXUICheckBox);
	}
    	if(m_Button_FloorOk == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Button_FloorOk------ is null. ");
		m_Button_FloorOk = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIButton") as IXUIButton);
	}
    	if(m_Button_Ok == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Button_Ok------ is null. ");
		m_Button_Ok = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIButton") as IXUIButton);
	}
    	if(m_Label_FloorCost_Material == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_FloorCost_Material------ is null. ");
		// Every IXUILabel field uses the "XUILabel" type name, from this label through
		// Label_RES_New.
		m_Label_FloorCost_Material = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_FloorNum == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_FloorNum------ is null. ");
		m_Label_FloorNum = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_Cost_Material == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Cost_Material------ is null. ");
		m_Label_Cost_Material = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_Num == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Num------ is null. ");
		m_Label_Num = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_Cost == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Cost------ is null. ");
		// Cost, description, failure, level and success labels from Group_20Not follow the same
		// pattern. Each is checked on its own, so any subset of them can be recreated.
		m_Label_Cost = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_Design == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Design------ is null. ");
		m_Label_Design = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_Failure == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Failure------ is null. ");
		m_Label_Failure = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_StrLevel == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_StrLevel------ is null. ");
		m_Label_StrLevel = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_StrLevelNew == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_StrLevelNew------ is null. ");
		m_Label_StrLevelNew = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_SucPro == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_SucPro------ is null. ");
		m_Label_SucPro = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_SucProName1 == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_SucProName1------ is null. ");
		m_Label_SucProName1 = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_ATN_New == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_ATN_New------ is null. ");
		// The _New attribute labels are plain labels, so they are rebuilt with "XUILabel", unlike
		// their dynamic counterparts further down.
		m_Label_ATN_New = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_DamageReductionToAI_New == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_DamageReductionToAI_New------ is null. ");
		m_Label_DamageReductionToAI_New = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_DEF_New == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_DEF_New------ is null. ");
		m_Label_DEF_New = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_Dodge_New == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Dodge_New------ is null. ");
		m_Label_Dodge_New = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_HIT_New == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_HIT_New------ is null. ");
		m_Label_HIT_New = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_HurtToAI_New == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_HurtToAI_New------ is null. ");
		m_Label_HurtToAI_New = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_Magic_New == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Magic_New------ is null. ");
		m_Label_Magic_New = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Label_RES_New == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_RES_New------ is null. ");
		m_Label_RES_New = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUILabel") as IXUILabel);
	}
    	if(m_Text_Icon_Floor == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Text_Icon_Floor------ is null. ");
		// Pictures use "XUIPicture". The floor icon and the plain icon are handled independently.
		m_Text_Icon_Floor = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIPicture") as IXUIPicture);
	}
    	if(m_Text_Icon == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Text_Icon------ is null. ");
		m_Text_Icon = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIPicture") as IXUIPicture);
	}
    	if(m_ProgressBar_StrengthAttributy == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : ProgressBar_StrengthAttributy------ is null. ");
		// Progress bars use "XUIProgress". If only one bar was found, only the other one is
		// recreated.
		m_ProgressBar_StrengthAttributy = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIProgress") as IXUIProgress);
	}
    	if(m_ProgressBar_StrengthAttributyNext == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : ProgressBar_StrengthAttributyNext------ is null. ");
		m_ProgressBar_StrengthAttributyNext = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIProgress") as IXUIProgress);
	}
    	if(m_Label_ATN == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_ATN------ is null. ");
		// Dynamic labels are created with "XUIDynamicLabel". Using "XUILabel" here would make the
		// IXUIDynamicLabel cast give null unless that controller also implements the dynamic
		// interface.
		m_Label_ATN = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIDynamicLabel") as IXUIDynamicLabel);
	}
    	if(m_Label_Strength == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Strength------ is null. ");
		// Label_Strength is the only dynamic label without a _New plain label, so it has no
		// matching block in the XUILabel section above.
		m_Label_Strength = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIDynamicLabel") as IXUIDynamicLabel);
	}
    	if(m_Label_DamageReductionToAI == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_DamageReductionToAI------ is null. ");
		m_Label_DamageReductionToAI = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIDynamicLabel") as IXUIDynamicLabel);
	}
    	if(m_Label_DEF == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_DEF------ is null. ");
		m_Label_DEF = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIDynamicLabel") as IXUIDynamicLabel);
	}
    	if(m_Label_HIT == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_HIT------ is null. ");
		m_Label_HIT = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIDynamicLabel") as IXUIDynamicLabel);
	}
    	if(m_Label_HurtToAI == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_HurtToAI------ is null. ");
		m_Label_HurtToAI = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIDynamicLabel") as IXUIDynamicLabel);
	}
    	if(m_Label_Dodge == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Dodge------ is null. ");
		m_Label_Dodge = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIDynamicLabel") as IXUIDynamicLabel);
	}
    	if(m_Label_RES == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_RES------ is null. ");
		m_Label_RES = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIDynamicLabel") as IXUIDynamicLabel);
	}
    	if(m_Label_Magic == null)
	{
		Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntensify : Label_Magic------ is null. ");
		// Last field in the pass. After this, every field is non-null unless the factory returned
		// null or a controller of the wrong interface for it.
		m_Label_Magic = (ServiceLocator<UIFactory>.Get().CreateXUIController("XUIDynamicLabel") as IXUIDynamicLabel);
	}
	}
}
