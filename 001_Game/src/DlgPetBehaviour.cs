/*
 * Binds the pet dialog's controls to public fields. Init looks up each named child of the panel
 * and casts it to the expected control interface. It logs a plain message for every field that
 * comes back null, either because nothing was found or because the object is not of that interface
 * type. When the UI factory's Check returns true, HandleNullException then walks the same fields
 * and gives each still-null one a new control of the matching kind, logging a mismatch warning.
 * The lookups have to run first, because HandleNullException only fills gaps and never overwrites
 * a field that was found.
 */
using Core;
using Game.UI;
using Game.UI.UICommon;
using Platform;
using UnityEngine;  

/// <summary>
/// Every field starts null and is set only by Init or HandleNullException, so code that reads the
/// fields before Init has run sees null.
/// </summary>
public class DlgPetBehaviour : Game.UI.UICommon.XUIPanel 
{

    /// <summary>
    /// The buttons are looked up by their bare name. Some labels below are looked up as children of
    /// these buttons, such as Label_BattleLv under ImageButton_Battle, so renaming a button in the
    /// UI resources also breaks the matching label path.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button_Integrate;   //  按钮 合体 
    public Game.UI.UICommon.IXUIButton m_ImageButton_Battle;   //  按钮 出战 
    public Game.UI.UICommon.IXUIButton m_ImageButton_Free;   //  按钮 休息 
    public Game.UI.UICommon.IXUIButton m_ImageButton_Select;   //  按钮 选择 
    public Game.UI.UICommon.IXUIButton m_ImageButton_Intensify;   //  按钮 强化 
    public Game.UI.UICommon.IXUIButton m_ImageButton_Recall;   //  按钮 召回 
    public Game.UI.UICommon.IXUIButton m_Button_IntegrateCancel;   //  按钮 合体取消 
    /// <summary>
    /// Label paths include their parent object. Label_Ar is found under ImageButton_Attribute, even
    /// though that button has no field of its own in this class.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_IntegrateLv;   //  通用子项名字少宠.动态动作效果层[IntegrateLv] 
    public Game.UI.UICommon.IXUILabel m_Label_Ar;   //  通用子项名字少宠.动态动作效果层[Ar] 
    public Game.UI.UICommon.IXUILabel m_Label_BattleLv;   //  通用子项名字少宠.动态动作效果层[BattleLv] 
    public Game.UI.UICommon.IXUILabel m_Label_IntensifyLev;   //  通用子项名字少宠.动态动作效果层[强化等级] 
    public Game.UI.UICommon.IXUILabel m_Label_Lv;   //  通用子项名字少宠.动态动作效果层[等级] 
    public Game.UI.UICommon.IXUILabel m_Label_EXP;   //  通用子项名字少宠.动态动作效果层[EXP] 
    /// <summary>
    /// Growth, Nature and Quality all live under Group_Reborn, which has no field here, so all
    /// three depend on that parent's name.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Growth;   //  通用子项名字DelayLabel.动态动作效果层[成长率] 
    public Game.UI.UICommon.IXUILabel m_Label_Nature;   //  通用子项名字DelayLabel.动态动作效果层[性格] 
    public Game.UI.UICommon.IXUILabel m_Label_Quality;   //  通用子项名字DelayLabel.动态动作效果层[资质] 
    /// <summary>
    /// The four lists are found by top-level name and are only bound here; nothing in this class
    /// fills them.
    /// </summary>
    public Game.UI.UICommon.IXUIList m_List_Skill;   //  列表 列表技能 
    public Game.UI.UICommon.IXUIList m_List_GetStar;   //  列表 List_GetStar 
    public Game.UI.UICommon.IXUIList m_List_MaxStar;   //  列表 List_MaxStar 
    public Game.UI.UICommon.IXUIList m_List_Nature;   //  列表 列表 
    public Game.UI.UICommon.IXUIInput m_Input_ChangeName;   //  Input输入 修改宠物昵称 
    public Game.UI.UICommon.IXUISprite m_Sprite_Integrate;   //  精灵 精灵合体-遮罩 
    /// <summary>
    /// The progress bar is looked up on its own, and Label_EXP is looked up again as its child, so
    /// both lookups use the same parent name.
    /// </summary>
    public Game.UI.UICommon.IXUIProgress m_ProgressBar_EXP;   //  进度条 ProgressBar_EXP 
    public Game.UI.UICommon.IXUIGroup m_Group_AttackType2;   //  组 Group_AttackType2 
    public Game.UI.UICommon.IXUIGroup m_Group_AttackType1;   //  组 Group_AttackType1 


    /// <summary>
    /// Each lookup follows one pattern: FindUIObject by path, then an as cast that turns a wrong
    /// type into null instead of throwing, then a log when the result is null. A failed lookup does
    /// not stop the rest; every field is tried in declaration order.
    /// </summary>
    public override void Init() 
    {
        base.Init();

    	// Top-level controls use their bare name as the path.
    	m_Button_Integrate = FindUIObject("Button_Integrate") as Game.UI.UICommon.IXUIButton;
    	if(m_Button_Integrate == null)
    	{
    		UnityEngine.Debug.Log("Button_Integrate is null!");
    	}
    	m_ImageButton_Battle = FindUIObject("ImageButton_Battle") as Game.UI.UICommon.IXUIButton;
    	if(m_ImageButton_Battle == null)
    	{
    		UnityEngine.Debug.Log("ImageButton_Battle is null!");
    	}
    	m_ImageButton_Free = FindUIObject("ImageButton_Free") as Game.UI.UICommon.IXUIButton;
    	if(m_ImageButton_Free == null)
    	{
    		UnityEngine.Debug.Log("ImageButton_Free is null!");
    	}
    	m_ImageButton_Select = FindUIObject("ImageButton_Select") as Game.UI.UICommon.IXUIButton;
    	if(m_ImageButton_Select == null)
    	{
    		UnityEngine.Debug.Log("ImageButton_Select is null!");
    	}
    	m_ImageButton_Intensify = FindUIObject("ImageButton_Intensify") as Game.UI.UICommon.IXUIButton;
    	if(m_ImageButton_Intensify == null)
    	{
    		UnityEngine.Debug.Log("ImageButton_Intensify is null!");
    	}
    	m_ImageButton_Recall = FindUIObject("ImageButton_Recall") as Game.UI.UICommon.IXUIButton;
    	if(m_ImageButton_Recall == null)
    	{
    		UnityEngine.Debug.Log("ImageButton_Recall is null!");
    	}
    	m_Button_IntegrateCancel = FindUIObject("Button_IntegrateCancel") as Game.UI.UICommon.IXUIButton;
    	if(m_Button_IntegrateCancel == null)
    	{
    		UnityEngine.Debug.Log("Button_IntegrateCancel is null!");
    	}
    	// Slash-separated paths reach into children. Label_IntegrateLv sits under
    	// Button_Integrate, so both names must match the resources for this field to bind.
    	m_Label_IntegrateLv = FindUIObject("Button_Integrate/Label_IntegrateLv") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_IntegrateLv == null)
    	{
    		UnityEngine.Debug.Log("Label_IntegrateLv is null!");
    	}
    	// The parent here is ImageButton_Attribute, a control that is not bound to any field in
    	// this class.
    	m_Label_Ar = FindUIObject("ImageButton_Attribute/Label_Ar") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_Ar == null)
    	{
    		UnityEngine.Debug.Log("Label_Ar is null!");
    	}
    	m_Label_BattleLv = FindUIObject("ImageButton_Battle/Label_BattleLv") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_BattleLv == null)
    	{
    		UnityEngine.Debug.Log("Label_BattleLv is null!");
    	}
    	m_Label_IntensifyLev = FindUIObject("Label_IntensifyLev") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_IntensifyLev == null)
    	{
    		UnityEngine.Debug.Log("Label_IntensifyLev is null!");
    	}
    	m_Label_Lv = FindUIObject("Label_Lv") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_Lv == null)
    	{
    		UnityEngine.Debug.Log("Label_Lv is null!");
    	}
    	// This is the same ProgressBar_EXP that is bound at the end of Init; the label is resolved
    	// through it by path, independent of that later lookup.
    	m_Label_EXP = FindUIObject("ProgressBar_EXP/Label_EXP") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_EXP == null)
    	{
    		UnityEngine.Debug.Log("Label_EXP is null!");
    	}
    	// The three Group_Reborn labels resolve independently, so one missing label does not
    	// affect the other two.
    	m_Label_Growth = FindUIObject("Group_Reborn/Label_Growth") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_Growth == null)
    	{
    		UnityEngine.Debug.Log("Label_Growth is null!");
    	}
    	m_Label_Nature = FindUIObject("Group_Reborn/Label_Nature") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_Nature == null)
    	{
    		UnityEngine.Debug.Log("Label_Nature is null!");
    	}
    	m_Label_Quality = FindUIObject("Group_Reborn/Label_Quality") as Game.UI.UICommon.IXUILabel;
    	if(m_Label_Quality == null)
    	{
    		UnityEngine.Debug.Log("Label_Quality is null!");
    	}
    	m_List_Skill = FindUIObject("List_Skill") as Game.UI.UICommon.IXUIList;
    	if(m_List_Skill == null)
    	{
    		UnityEngine.Debug.Log("List_Skill is null!");
    	}
    	m_List_GetStar = FindUIObject("List_GetStar") as Game.UI.UICommon.IXUIList;
    	if(m_List_GetStar == null)
    	{
    		UnityEngine.Debug.Log("List_GetStar is null!");
    	}
    	m_List_MaxStar = FindUIObject("List_MaxStar") as Game.UI.UICommon.IXUIList;
    	if(m_List_MaxStar == null)
    	{
    		UnityEngine.Debug.Log("List_MaxStar is null!");
    	}
    	m_List_Nature = FindUIObject("List_Nature") as Game.UI.UICommon.IXUIList;
    	if(m_List_Nature == null)
    	{
    		UnityEngine.Debug.Log("List_Nature is null!");
    	}
    	// The name input is bound like the others. A wrong control type here yields null through
    	// the as cast, not an exception.
    	m_Input_ChangeName = FindUIObject("Input_ChangeName") as Game.UI.UICommon.IXUIInput;
    	if(m_Input_ChangeName == null)
    	{
    		UnityEngine.Debug.Log("Input_ChangeName is null!");
    	}
    	m_Sprite_Integrate = FindUIObject("Sprite_Integrate") as Game.UI.UICommon.IXUISprite;
    	if(m_Sprite_Integrate == null)
    	{
    		UnityEngine.Debug.Log("Sprite_Integrate is null!");
    	}
    	m_ProgressBar_EXP = FindUIObject("ProgressBar_EXP") as Game.UI.UICommon.IXUIProgress;
    	if(m_ProgressBar_EXP == null)
    	{
    		UnityEngine.Debug.Log("ProgressBar_EXP is null!");
    	}
    	m_Group_AttackType2 = FindUIObject("Group_AttackType2") as Game.UI.UICommon.IXUIGroup;
    	if(m_Group_AttackType2 == null)
    	{
    		UnityEngine.Debug.Log("Group_AttackType2 is null!");
    	}
    	m_Group_AttackType1 = FindUIObject("Group_AttackType1") as Game.UI.UICommon.IXUIGroup;
    	if(m_Group_AttackType1 == null)
    	{
    		UnityEngine.Debug.Log("Group_AttackType1 is null!");
    	}


		// Substitution happens only when the factory's Check returns true. Otherwise any control
		// that failed to bind stays null, and every caller of that field must cope with null.
		if (ServiceLocator<UIFactory>.Get().Check())
	    {
		    HandleNullException();
	    }
    }


	/// <summary>
	/// Replaces each still-null field with a control from UIFactory.CreateControl, chosen by a type
	/// name that mirrors the field's interface, for example "XUILabel" for IXUILabel. Fields
	/// already bound are left alone, so a second call creates nothing for them. The as cast can
	/// still leave a field null if the factory returns an object of another type.
	/// </summary>
	public void HandleNullException()
	{
        if(m_Button_Integrate == null)
        {
            // The warnings tag the dialog as DlgPet, not as the class name, so search the logs for
            // that tag.
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Button_Integrate------ is null. ");
            m_Button_Integrate = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }

        if(m_ImageButton_Battle == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : ImageButton_Battle------ is null. ");
            m_ImageButton_Battle = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }

        if(m_ImageButton_Free == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : ImageButton_Free------ is null. ");
            m_ImageButton_Free = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }

        if(m_ImageButton_Select == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : ImageButton_Select------ is null. ");
            m_ImageButton_Select = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }

        if(m_ImageButton_Intensify == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : ImageButton_Intensify------ is null. ");
            m_ImageButton_Intensify = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }

        if(m_ImageButton_Recall == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : ImageButton_Recall------ is null. ");
            m_ImageButton_Recall = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }

        if(m_Button_IntegrateCancel == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Button_IntegrateCancel------ is null. ");
            m_Button_IntegrateCancel = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }

        if(m_Label_IntegrateLv == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Label_IntegrateLv------ is null. ");
            // Label fields switch to the "XUILabel" type name; the checks stay in the same order
            // as the field declarations.
            m_Label_IntegrateLv = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_Ar == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Label_Ar------ is null. ");
            m_Label_Ar = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_BattleLv == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Label_BattleLv------ is null. ");
            m_Label_BattleLv = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_IntensifyLev == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Label_IntensifyLev------ is null. ");
            m_Label_IntensifyLev = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_Lv == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Label_Lv------ is null. ");
            m_Label_Lv = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_EXP == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Label_EXP------ is null. ");
            m_Label_EXP = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_Growth == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Label_Growth------ is null. ");
            m_Label_Growth = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_Nature == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Label_Nature------ is null. ");
            m_Label_Nature = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_Label_Quality == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Label_Quality------ is null. ");
            m_Label_Quality = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }

        if(m_List_Skill == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : List_Skill------ is null. ");
            // List fields ask the factory for "XUIList".
            m_List_Skill = ServiceLocator<UIFactory>.Get().CreateControl("XUIList") as IXUIList;
        }

        if(m_List_GetStar == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : List_GetStar------ is null. ");
            m_List_GetStar = ServiceLocator<UIFactory>.Get().CreateControl("XUIList") as IXUIList;
        }

        if(m_List_MaxStar == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : List_MaxStar------ is null. ");
            m_List_MaxStar = ServiceLocator<UIFactory>.Get().CreateControl("XUIList") as IXUIList;
        }

        if(m_List_Nature == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : List_Nature------ is null. ");
            m_List_Nature = ServiceLocator<UIFactory>.Get().CreateControl("XUIList") as IXUIList;
        }

        if(m_Input_ChangeName == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Input_ChangeName------ is null. ");
            // The input field asks for "XUIInput", and the next three use "XUISprite",
            // "XUIProgress" and "XUIGroup".
            m_Input_ChangeName = ServiceLocator<UIFactory>.Get().CreateControl("XUIInput") as IXUIInput;
        }

        if(m_Sprite_Integrate == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Sprite_Integrate------ is null. ");
            m_Sprite_Integrate = ServiceLocator<UIFactory>.Get().CreateControl("XUISprite") as IXUISprite;
        }

        if(m_ProgressBar_EXP == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : ProgressBar_EXP------ is null. ");
            m_ProgressBar_EXP = ServiceLocator<UIFactory>.Get().CreateControl("XUIProgress") as IXUIProgress;
        }

        if(m_Group_AttackType2 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Group_AttackType2------ is null. ");
            m_Group_AttackType2 = ServiceLocator<UIFactory>.Get().CreateControl("XUIGroup") as IXUIGroup;
        }

        if(m_Group_AttackType1 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgPet : Group_AttackType1------ is null. ");
            m_Group_AttackType1 = ServiceLocator<UIFactory>.Get().CreateControl("XUIGroup") as IXUIGroup;
        }

	}

}
