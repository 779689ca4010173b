/*
 * Binds the battle-helper panel's widgets to typed fields so the dialog class can drive them. Init
 * finds each widget by its path in the panel hierarchy and casts it to the expected widget
 * interface. It logs a message for each widget that is not found or is of another type. When the
 * UI factory's IsUseExcelResource returns true, HandleNullException runs next and puts a
 * factory-made widget of the same kind into each field that is still null, logging a warning that
 * names it. DlgBattleHelper reads these public fields after Init: it copies the four skill
 * checkbox, label and texture fields into its arrays and wires handlers to the rest.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// Holds only widget references and the code that fills them. All of the panel's behaviour lives in
/// DlgBattleHelper, which gets this object through GetBehaviour.
/// </summary>
public class DlgBattleHelperBehaviour : XUIPanel
{
    /// <summary>
    /// Close hides the dialog, and Start and Stop switch automatic fighting on and off.
    /// DlgBattleHelper shows Start or Stop depending on whether auto fighting is on.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_ImageButton_Start;
    public IXUIButton m_ImageButton_Stop;
    /// <summary>
    /// Group_Battle holds the settings widgets, and its visibility follows Checkbox_Battle, which
    /// sits under Group_Classify.
    /// </summary>
    public IXUIGroup m_Group_Battle;
    public IXUIGroup m_Group_Classify;
    /// <summary>
    /// DlgBattleHelper maps these two checkboxes to the MedicineEnable and ShopMedicineEnable
    /// config flags.
    /// </summary>
    public IXUICheckBox m_Checkbox_ShopMedicine;
    public IXUICheckBox m_Checkbox_Medicine;
    /// <summary>
    /// The four skill checkboxes, with the textures and labels below, are handled as numbered
    /// slots. Slot n lines up with SkillEnable[n] in the fight config.
    /// </summary>
    public IXUICheckBox m_Checkbox_Skill1;
    public IXUICheckBox m_Checkbox_Skill2;
    public IXUICheckBox m_Checkbox_Skill3;
    public IXUICheckBox m_Checkbox_Skill4;
    public IXUICheckBox m_Checkbox_Battle;
    /// <summary>
    /// Each texture path runs through the checkbox with the same suffix.
    /// </summary>
    public IXUIPicture m_Texture_ShopMedicine;
    public IXUIPicture m_Texture_Medicine;
    public IXUIPicture m_Texture_Skill1;
    public IXUIPicture m_Texture_Skill2;
    public IXUIPicture m_Texture_Skill3;
    public IXUIPicture m_Texture_Skill4;
    /// <summary>
    /// The MedicineHp label shows the medicine threshold as a whole percentage, and the HangRadius
    /// label shows the radius value from the config.
    /// </summary>
    public IXUILabel m_Label_MedicineHp;
    public IXUILabel m_Label_HangRadius;
    public IXUILabel m_Label_Skill1;
    public IXUILabel m_Label_Skill2;
    public IXUILabel m_Label_Skill3;
    public IXUILabel m_Label_Skill4;
    public IXUILabel m_Label_Information;
    public IXUILabel m_Label_Medicine;
    /// <summary>
    /// Both sliders carry a fraction. MedicineHp is stored as-is as the medicine threshold, and
    /// HangRadius is mapped linearly onto the radius range 3 to 100.
    /// </summary>
    public IXUISlider m_Slider_MedicineHp;
    public IXUISlider m_Slider_HangRadius;

    /// <summary>
    /// Must run before the dialog reads any field. Each lookup is independent, so one missing
    /// widget only leaves its own field null and logs, while the rest still bind.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Top-level names resolve directly under the panel. The as cast yields null both when
        // nothing is found and when the found object is not a button, and both cases log the same
        // message.
        this.m_Button_Close = base.FindUIObject("Button_Close") as IXUIButton;
        if (this.m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        // Start and Stop are looked up separately even though only one is shown at a time, and the
        // dialog's toggle logic needs both.
        this.m_ImageButton_Start = base.FindUIObject("ImageButton_Start") as IXUIButton;
        if (this.m_ImageButton_Start == null)
        {
            Debug.Log("ImageButton_Start is null!");
        }
        this.m_ImageButton_Stop = base.FindUIObject("ImageButton_Stop") as IXUIButton;
        if (this.m_ImageButton_Stop == null)
        {
            Debug.Log("ImageButton_Stop is null!");
        }
        // Both groups are addressed by name only, and the deeper paths below repeat these names as
        // prefixes.
        this.m_Group_Battle = base.FindUIObject("Group_Battle") as IXUIGroup;
        if (this.m_Group_Battle == null)
        {
            Debug.Log("Group_Battle is null!");
        }
        this.m_Group_Classify = base.FindUIObject("Group_Classify") as IXUIGroup;
        if (this.m_Group_Classify == null)
        {
            Debug.Log("Group_Classify is null!");
        }
        // Nested paths go through the group objects, so renaming or moving Group_Battle,
        // Group_AutoMedicine or Group_SkillSelect in the UI resource breaks every lookup beneath
        // it.
        this.m_Checkbox_ShopMedicine = base.FindUIObject("Group_Battle/Group_AutoMedicine/Checkbox_ShopMedicine") as IXUICheckBox;
        if (this.m_Checkbox_ShopMedicine == null)
        {
            Debug.Log("Checkbox_ShopMedicine is null!");
        }
        this.m_Checkbox_Medicine = base.FindUIObject("Group_Battle/Group_AutoMedicine/Checkbox_Medicine") as IXUICheckBox;
        if (this.m_Checkbox_Medicine == null)
        {
            Debug.Log("Checkbox_Medicine is null!");
        }
        // Skill slots follow one pattern, Group_SkillN/Checkbox_SkillN, with the texture under the
        // checkbox and the label beside it. A fifth slot would need all three lookups plus larger
        // arrays in DlgBattleHelper.
        this.m_Checkbox_Skill1 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill1/Checkbox_Skill1") as IXUICheckBox;
        if (this.m_Checkbox_Skill1 == null)
        {
            Debug.Log("Checkbox_Skill1 is null!");
        }
        this.m_Checkbox_Skill2 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill2/Checkbox_Skill2") as IXUICheckBox;
        if (this.m_Checkbox_Skill2 == null)
        {
            Debug.Log("Checkbox_Skill2 is null!");
        }
        this.m_Checkbox_Skill3 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill3/Checkbox_Skill3") as IXUICheckBox;
        if (this.m_Checkbox_Skill3 == null)
        {
            Debug.Log("Checkbox_Skill3 is null!");
        }
        this.m_Checkbox_Skill4 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill4/Checkbox_Skill4") as IXUICheckBox;
        if (this.m_Checkbox_Skill4 == null)
        {
            Debug.Log("Checkbox_Skill4 is null!");
        }
        // Checkbox_Battle sits under Group_Classify, so it is outside the group whose visibility
        // it toggles.
        this.m_Checkbox_Battle = base.FindUIObject("Group_Classify/Checkbox_Battle") as IXUICheckBox;
        if (this.m_Checkbox_Battle == null)
        {
            Debug.Log("Checkbox_Battle is null!");
        }
        // Each texture path extends the matching checkbox path by one step.
        this.m_Texture_ShopMedicine = base.FindUIObject("Group_Battle/Group_AutoMedicine/Checkbox_ShopMedicine/Texture_ShopMedicine") as IXUIPicture;
        if (this.m_Texture_ShopMedicine == null)
        {
            Debug.Log("Texture_ShopMedicine is null!");
        }
        this.m_Texture_Medicine = base.FindUIObject("Group_Battle/Group_AutoMedicine/Checkbox_Medicine/Texture_Medicine") as IXUIPicture;
        if (this.m_Texture_Medicine == null)
        {
            Debug.Log("Texture_Medicine is null!");
        }
        this.m_Texture_Skill1 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill1/Checkbox_Skill1/Texture_Skill1") as IXUIPicture;
        if (this.m_Texture_Skill1 == null)
        {
            Debug.Log("Texture_Skill1 is null!");
        }
        this.m_Texture_Skill2 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill2/Checkbox_Skill2/Texture_Skill2") as IXUIPicture;
        if (this.m_Texture_Skill2 == null)
        {
            Debug.Log("Texture_Skill2 is null!");
        }
        this.m_Texture_Skill3 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill3/Checkbox_Skill3/Texture_Skill3") as IXUIPicture;
        if (this.m_Texture_Skill3 == null)
        {
            Debug.Log("Texture_Skill3 is null!");
        }
        this.m_Texture_Skill4 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill4/Checkbox_Skill4/Texture_Skill4") as IXUIPicture;
        if (this.m_Texture_Skill4 == null)
        {
            Debug.Log("Texture_Skill4 is null!");
        }
        // Both the medicine-threshold label and the hang-radius label sit in Group_AutoMedicine.
        this.m_Label_MedicineHp = base.FindUIObject("Group_Battle/Group_AutoMedicine/Label_MedicineHp") as IXUILabel;
        if (this.m_Label_MedicineHp == null)
        {
            Debug.Log("Label_MedicineHp is null!");
        }
        this.m_Label_HangRadius = base.FindUIObject("Group_Battle/Group_AutoMedicine/Label_HangRadius") as IXUILabel;
        if (this.m_Label_HangRadius == null)
        {
            Debug.Log("Label_HangRadius is null!");
        }
        this.m_Label_Skill1 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill1/Label_Skill1") as IXUILabel;
        if (this.m_Label_Skill1 == null)
        {
            Debug.Log("Label_Skill1 is null!");
        }
        this.m_Label_Skill2 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill2/Label_Skill2") as IXUILabel;
        if (this.m_Label_Skill2 == null)
        {
            Debug.Log("Label_Skill2 is null!");
        }
        this.m_Label_Skill3 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill3/Label_Skill3") as IXUILabel;
        if (this.m_Label_Skill3 == null)
        {
            Debug.Log("Label_Skill3 is null!");
        }
        this.m_Label_Skill4 = base.FindUIObject("Group_Battle/Group_SkillSelect/Group_Skill4/Label_Skill4") as IXUILabel;
        if (this.m_Label_Skill4 == null)
        {
            Debug.Log("Label_Skill4 is null!");
        }
        this.m_Label_Information = base.FindUIObject("Group_Battle/Label_Information") as IXUILabel;
        if (this.m_Label_Information == null)
        {
            Debug.Log("Label_Information is null!");
        }
        this.m_Label_Medicine = base.FindUIObject("Group_Battle/Label_Medicine") as IXUILabel;
        if (this.m_Label_Medicine == null)
        {
            Debug.Log("Label_Medicine is null!");
        }
        // The sliders share Group_AutoMedicine with their labels, and DlgBattleHelper rewrites
        // each label whenever its slider changes.
        this.m_Slider_MedicineHp = base.FindUIObject("Group_Battle/Group_AutoMedicine/Slider_MedicineHp") as IXUISlider;
        if (this.m_Slider_MedicineHp == null)
        {
            Debug.Log("Slider_MedicineHp is null!");
        }
        this.m_Slider_HangRadius = base.FindUIObject("Group_Battle/Group_AutoMedicine/Slider_HangRadius") as IXUISlider;
        if (this.m_Slider_HangRadius == null)
        {
            Debug.Log("Slider_HangRadius is null!");
        }
        // The fallback only runs when IsUseExcelResource returns true. Otherwise missing fields
        // stay null, and the first method call through one of them in DlgBattleHelper throws a
        // NullReferenceException.
        if (ServiceLocator<UIFactory>.Get().IsUseExcelResource())
        {
            this.HandleNullException();
        }
    }

    /// <summary>
    /// Init calls this last, after every lookup, so only fields the lookups left null get replaced.
    /// Fields that were found are not overwritten.
    /// </summary>
    public void HandleNullException()
    {
        // Each block is independent. It logs a warning naming the dialog and the widget, then asks
        // the factory for a new widget by type name and casts it to the field's interface.
        if (this.m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Button_Close------ is null. ");
            // Close, Start and Stop all receive XUIButton objects requested by the same type name.
            this.m_Button_Close = ServiceLocator<UIFactory>.Get().GetUIObject("XUIButton") as IXUIButton;
        }
        if (this.m_ImageButton_Start == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : ImageButton_Start------ is null. ");
            this.m_ImageButton_Start = ServiceLocator<UIFactory>.Get().GetUIObject("XUIButton") as IXUIButton;
        }
        if (this.m_ImageButton_Stop == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : ImageButton_Stop------ is null. ");
            this.m_ImageButton_Stop = ServiceLocator<UIFactory>.Get().GetUIObject("XUIButton") as IXUIButton;
        }
        if (this.m_Group_Battle == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Group_Battle------ is null. ");
            // The type name string must match one the factory knows, and the as cast leaves the
            // field null if the returned object lacks the interface.
            this.m_Group_Battle = ServiceLocator<UIFactory>.Get().GetUIObject("XUIGroup") as IXUIGroup;
        }
        if (this.m_Group_Classify == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Group_Classify------ is null. ");
            this.m_Group_Classify = ServiceLocator<UIFactory>.Get().GetUIObject("XUIGroup") as IXUIGroup;
        }
        if (this.m_Checkbox_ShopMedicine == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Checkbox_ShopMedicine------ is null. ");
            // All seven checkboxes, including Checkbox_Battle, get XUICheckBox objects.
            this.m_Checkbox_ShopMedicine = ServiceLocator<UIFactory>.Get().GetUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (this.m_Checkbox_Medicine == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Checkbox_Medicine------ is null. ");
            this.m_Checkbox_Medicine = ServiceLocator<UIFactory>.Get().GetUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (this.m_Checkbox_Skill1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Checkbox_Skill1------ is null. ");
            this.m_Checkbox_Skill1 = ServiceLocator<UIFactory>.Get().GetUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (this.m_Checkbox_Skill2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Checkbox_Skill2------ is null. ");
            this.m_Checkbox_Skill2 = ServiceLocator<UIFactory>.Get().GetUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (this.m_Checkbox_Skill3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Checkbox_Skill3------ is null. ");
            this.m_Checkbox_Skill3 = ServiceLocator<UIFactory>.Get().GetUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (this.m_Checkbox_Skill4 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Checkbox_Skill4------ is null. ");
            this.m_Checkbox_Skill4 = ServiceLocator<UIFactory>.Get().GetUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (this.m_Checkbox_Battle == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Checkbox_Battle------ is null. ");
            this.m_Checkbox_Battle = ServiceLocator<UIFactory>.Get().GetUIObject("XUICheckBox") as IXUICheckBox;
        }
        if (this.m_Texture_ShopMedicine == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Texture_ShopMedicine------ is null. ");
            // Six textures get XUIPicture objects, and a replacement texture still receives
            // SetTexture calls from the skill refresh.
            this.m_Texture_ShopMedicine = ServiceLocator<UIFactory>.Get().GetUIObject("XUIPicture") as IXUIPicture;
        }
        if (this.m_Texture_Medicine == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Texture_Medicine------ is null. ");
            this.m_Texture_Medicine = ServiceLocator<UIFactory>.Get().GetUIObject("XUIPicture") as IXUIPicture;
        }
        if (this.m_Texture_Skill1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Texture_Skill1------ is null. ");
            this.m_Texture_Skill1 = ServiceLocator<UIFactory>.Get().GetUIObject("XUIPicture") as IXUIPicture;
        }
        if (this.m_Texture_Skill2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Texture_Skill2------ is null. ");
            this.m_Texture_Skill2 = ServiceLocator<UIFactory>.Get().GetUIObject("XUIPicture") as IXUIPicture;
        }
        if (this.m_Texture_Skill3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Texture_Skill3------ is null. ");
            this.m_Texture_Skill3 = ServiceLocator<UIFactory>.Get().GetUIObject("XUIPicture") as IXUIPicture;
        }
        if (this.m_Texture_Skill4 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Texture_Skill4------ is null. ");
            this.m_Texture_Skill4 = ServiceLocator<UIFactory>.Get().GetUIObject("XUIPicture") as IXUIPicture;
        }
        if (this.m_Label_MedicineHp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Label_MedicineHp------ is null. ");
            // Eight labels get XUILabel objects.
            this.m_Label_MedicineHp = ServiceLocator<UIFactory>.Get().GetUIObject("XUILabel") as IXUILabel;
        }
        if (this.m_Label_HangRadius == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Label_HangRadius------ is null. ");
            this.m_Label_HangRadius = ServiceLocator<UIFactory>.Get().GetUIObject("XUILabel") as IXUILabel;
        }
        if (this.m_Label_Skill1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Label_Skill1------ is null. ");
            this.m_Label_Skill1 = ServiceLocator<UIFactory>.Get().GetUIObject("XUILabel") as IXUILabel;
        }
        if (this.m_Label_Skill2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Label_Skill2------ is null. ");
            this.m_Label_Skill2 = ServiceLocator<UIFactory>.Get().GetUIObject("XUILabel") as IXUILabel;
        }
        if (this.m_Label_Skill3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Label_Skill3------ is null. ");
            this.m_Label_Skill3 = ServiceLocator<UIFactory>.Get().GetUIObject("XUILabel") as IXUILabel;
        }
        if (this.m_Label_Skill4 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Label_Skill4------ is null. ");
            this.m_Label_Skill4 = ServiceLocator<UIFactory>.Get().GetUIObject("XUILabel") as IXUILabel;
        }
        if (this.m_Label_Information == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Label_Information------ is null. ");
            this.m_Label_Information = ServiceLocator<UIFactory>.Get().GetUIObject("XUILabel") as IXUILabel;
        }
        if (this.m_Label_Medicine == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Label_Medicine------ is null. ");
            this.m_Label_Medicine = ServiceLocator<UIFactory>.Get().GetUIObject("XUILabel") as IXUILabel;
        }
        if (this.m_Slider_MedicineHp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Slider_MedicineHp------ is null. ");
            // The two sliders come last. A replacement slider still gets value writes from
            // RefreshView and has its change handler registered.
            this.m_Slider_MedicineHp = ServiceLocator<UIFactory>.Get().GetUIObject("XUISlider") as IXUISlider;
        }
        if (this.m_Slider_HangRadius == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgBattleHelper : Slider_HangRadius------ is null. ");
            this.m_Slider_HangRadius = ServiceLocator<UIFactory>.Get().GetUIObject("XUISlider") as IXUISlider;
        }
    }
}
