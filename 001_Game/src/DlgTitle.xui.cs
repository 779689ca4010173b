/*
 * Binds the title dialog's sixteen widgets. Init looks up each field by its path in the UI
 * hierarchy and logs each one that is missing. When the UIFactory service has null checking
 * switched on, Init then calls HandleNullException, which fills every field still null with a
 * placeholder object from the same factory and logs a mismatch warning for it. The DlgTitle
 * controller reaches these fields through GetUIBehaviour, so its calls depend on Init having run.
 * Unless null checking is on, they also depend on every path being present.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;
public class DlgTitleBehaviour : XUIPanel
{
    /// <summary>
    /// Fields are public so the DlgTitle controller can call them directly. Each one stays null
    /// after Init if its path is missing and null checking is off.
    /// </summary>
    public IXUIGroup m_Group_TitleInfor;
    public IXUIGroup m_Group_TitleAdmin;
    public IXUIList m_List_Infor;
    public IXUIList m_List_Class;
    public IXUIButton m_Button_Title;
    public IXUIButton m_Button_Equip;
    public IXUIButton m_Button_UnEquip;
    public IXUIButton m_Button_Information;
    public IXUILabel m_Label_Tips;
    public IXUILabel m_Label_TitleNumber;
    public IXUILabel m_Label_TitleIntroduce;
    public IXUILabel m_Label_AddPro;
    public IXUILabel m_Label_TimeTitle;
    public IXUILabel m_Label_TitleTime;
    public IXUILabel m_Label_CurrentTitle;
    public IXUILabel m_Label_TitlePro;
    /// <summary>
    /// The placeholder pass runs only after all lookups have finished, because it needs to know
    /// which fields the lookups left null.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // The as cast turns both a failed lookup and an object of another widget kind into null,
        // so each check below covers both cases. Debug.Log only reports the problem, and Init
        // carries on.
        this.m_Group_TitleInfor = (FindUIObject("Group_TitleInfor") as IXUIGroup);
        if (this.m_Group_TitleInfor == null)
        {
            Debug.Log("Group_TitleInfor is null!");
        }
        this.m_Group_TitleAdmin = (FindUIObject("Group_TitleAdmin") as IXUIGroup);
        if (this.m_Group_TitleAdmin == null)
        {
            Debug.Log("Group_TitleAdmin is null!");
        }
        // Paths are slash-separated. This one goes through Group_TitleInfor/Panel, so a renamed or
        // moved node anywhere on that path leaves the field null.
        this.m_List_Infor = (FindUIObject("Group_TitleInfor/Panel/List_Infor") as IXUIList);
        if (this.m_List_Infor == null)
        {
            Debug.Log("List_Infor is null!");
        }
        // Group_TitleList has no field of its own; only its List_Class child is bound. DlgTitle
        // fills that one list with either classes or owned titles, depending on its mode.
        this.m_List_Class = (FindUIObject("Group_TitleList/Panel/List_Class") as IXUIList);
        if (this.m_List_Class == null)
        {
            Debug.Log("List_Class is null!");
        }
        // Button_Title and Label_Tips sit under Group_Tips, which also has no field, so only the
        // two children are bound.
        this.m_Button_Title = (FindUIObject("Group_Tips/Button_Title") as IXUIButton);
        if (this.m_Button_Title == null)
        {
            Debug.Log("Button_Title is null!");
        }
        this.m_Button_Equip = (FindUIObject("Group_TitleAdmin/Button_Equip") as IXUIButton);
        if (this.m_Button_Equip == null)
        {
            Debug.Log("Button_Equip is null!");
        }
        this.m_Button_UnEquip = (FindUIObject("Group_TitleAdmin/Button_UnEquip") as IXUIButton);
        if (this.m_Button_UnEquip == null)
        {
            Debug.Log("Button_UnEquip is null!");
        }
        this.m_Button_Information = (FindUIObject("Button_Information") as IXUIButton);
        if (this.m_Button_Information == null)
        {
            Debug.Log("Button_Information is null!");
        }
        this.m_Label_Tips = (FindUIObject("Group_Tips/Label_Tips") as IXUILabel);
        if (this.m_Label_Tips == null)
        {
            Debug.Log("Label_Tips is null!");
        }
        this.m_Label_TitleNumber = (FindUIObject("Group_Tips/Label_TitleNumber") as IXUILabel);
        if (this.m_Label_TitleNumber == null)
        {
            Debug.Log("Label_TitleNumber is null!");
        }
        this.m_Label_TitleIntroduce = (FindUIObject("Group_TitleAdmin/Label_TitleIntroduce") as IXUILabel);
        if (this.m_Label_TitleIntroduce == null)
        {
            Debug.Log("Label_TitleIntroduce is null!");
        }
        this.m_Label_AddPro = (FindUIObject("Group_TitleAdmin/Label_AddPro") as IXUILabel);
        if (this.m_Label_AddPro == null)
        {
            Debug.Log("Label_AddPro is null!");
        }
        this.m_Label_TimeTitle = (FindUIObject("Group_TitleAdmin/Label_TimeTitle") as IXUILabel);
        if (this.m_Label_TimeTitle == null)
        {
            Debug.Log("Label_TimeTitle is null!");
        }
        // These two lookups and their warnings use the node name Group_CurrentTltle. They succeed
        // only if the node in the asset carries that exact name.
        this.m_Label_TitleTime = (FindUIObject("Group_CurrentTltle/Label_TitleTime") as IXUILabel);
        if (this.m_Label_TitleTime == null)
        {
            Debug.Log("Label_TitleTime is null!");
        }
        this.m_Label_CurrentTitle = (FindUIObject("Group_CurrentTltle/Label_CurrentTitle") as IXUILabel);
        if (this.m_Label_CurrentTitle == null)
        {
            Debug.Log("Label_CurrentTitle is null!");
        }
        this.m_Label_TitlePro = (FindUIObject("Group_TitlePro/Label_TitlePro") as IXUILabel);
        if (this.m_Label_TitlePro == null)
        {
            Debug.Log("Label_TitlePro is null!");
        }
        // Placeholders are created only when the factory's null-check switch is on. Otherwise a
        // missing widget stays null, and the first call DlgTitle makes on it throws a
        // NullReferenceException.
        if (ServiceLocator<UIFactory>.GetInstance().IsNullCheckEnabled())
        {
            this.HandleNullException();
        }
    }
    /// <summary>
    /// Each block checks its field again before replacing it, so calling this a second time
    /// replaces only fields that are still null and leaves found widgets untouched.
    /// </summary>
    public void HandleNullException()
    {
        if (this.m_Group_TitleInfor == null)
        {
            // The warning names the dialog and the node so the missing piece can be traced in the
            // asset. It is written before the placeholder hides the null.
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Group_TitleInfor------ is null. ");
            // CreateDummyObject takes the widget kind as a string. If the object it returns is not
            // an IXUIGroup, the as cast leaves the field null again.
            this.m_Group_TitleInfor = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_TitleAdmin == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Group_TitleAdmin------ is null. ");
            this.m_Group_TitleAdmin = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_List_Infor == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : List_Infor------ is null. ");
            // The kind string follows the field's interface: XUIGroup, XUIList, XUIButton or
            // XUILabel. A mismatched string yields null through the cast.
            this.m_List_Infor = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUIList") as IXUIList);
        }
        if (this.m_List_Class == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : List_Class------ is null. ");
            this.m_List_Class = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUIList") as IXUIList);
        }
        if (this.m_Button_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Button_Title------ is null. ");
            this.m_Button_Title = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUIButton") as IXUIButton);
        }
        if (this.m_Button_Equip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Button_Equip------ is null. ");
            this.m_Button_Equip = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUIButton") as IXUIButton);
        }
        if (this.m_Button_UnEquip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Button_UnEquip------ is null. ");
            this.m_Button_UnEquip = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUIButton") as IXUIButton);
        }
        if (this.m_Button_Information == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Button_Information------ is null. ");
            this.m_Button_Information = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUIButton") as IXUIButton);
        }
        if (this.m_Label_Tips == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Label_Tips------ is null. ");
            this.m_Label_Tips = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUILabel") as IXUILabel);
        }
        if (this.m_Label_TitleNumber == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Label_TitleNumber------ is null. ");
            this.m_Label_TitleNumber = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUILabel") as IXUILabel);
        }
        if (this.m_Label_TitleIntroduce == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Label_TitleIntroduce------ is null. ");
            this.m_Label_TitleIntroduce = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUILabel") as IXUILabel);
        }
        if (this.m_Label_AddPro == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Label_AddPro------ is null. ");
            this.m_Label_AddPro = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUILabel") as IXUILabel);
        }
        if (this.m_Label_TimeTitle == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Label_TimeTitle------ is null. ");
            this.m_Label_TimeTitle = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUILabel") as IXUILabel);
        }
        if (this.m_Label_TitleTime == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Label_TitleTime------ is null. ");
            this.m_Label_TitleTime = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUILabel") as IXUILabel);
        }
        if (this.m_Label_CurrentTitle == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Label_CurrentTitle------ is null. ");
            this.m_Label_CurrentTitle = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUILabel") as IXUILabel);
        }
        // The order of these checks has no effect on the result, since each block reads and writes
        // only its own field.
        if (this.m_Label_TitlePro == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTitle : Label_TitlePro------ is null. ");
            this.m_Label_TitlePro = (ServiceLocator<UIFactory>.GetInstance().CreateDummyObject("XUILabel") as IXUILabel);
        }
    }
}
