/*
 * Binds each widget of the plunder target-selection panel to a typed public field by looking it up
 * by name or path and casting it to the matching UI interface. Init does every lookup first,
 * logging each field that comes back null, and only then, if the UIManager singleton reports
 * ProtectionEnabled, calls HandleNullException. That second pass visits the same fields in the
 * same order and fills each one still null with a component that the UIManager returns for the
 * widget's type name, logging a warning. Other code can read the fields once Init has run.
 */
using UnityEngine;
using Game.UI.UICommon;

/// <summary>
/// Auto generated.
/// </summary>
public class DlgPlunderSelectBehaviour : XUIPanel
{
    /// <summary>
    /// Three slot groups plus the remove group. Each slot's labels and head picture are looked up
    /// under its group's path, so renaming a group in the layout also breaks every child lookup
    /// beneath it.
    /// </summary>
    public IXUIGroup m_Group_Select01;
    public IXUIGroup m_Group_Select02;
    public IXUIGroup m_Group_Select03;
    public IXUIGroup m_Group_Remove;
    /// <summary>
    /// Slot 1 labels, found under Group_Select01; slots 2 and 3 repeat the same four labels with
    /// suffixes 02 and 03 under their own groups.
    /// </summary>
    public IXUILabel m_Label_Power01;
    public IXUILabel m_Label_Name01;
    public IXUILabel m_Label_Level01;
    public IXUILabel m_Label_Server01;
    /// <summary>
    /// Endurance and Spend are looked up under Button_Plunder rather than at the panel root, so
    /// their paths start with the button's name.
    /// </summary>
    public IXUILabel m_Label_Endurance;
    public IXUILabel m_Label_Spend;
    /// <summary>
    /// TreasureNum and tip are looked up by bare name, with no parent prefix.
    /// </summary>
    public IXUILabel m_Label_TreasureNum;
    public IXUILabel m_Label_tip;
    public IXUILabel m_Label_Power02;
    public IXUILabel m_Label_Name02;
    public IXUILabel m_Label_Level02;
    public IXUILabel m_Label_Server02;
    public IXUILabel m_Label_Power03;
    public IXUILabel m_Label_Name03;
    public IXUILabel m_Label_Level03;
    public IXUILabel m_Label_Server03;
    /// <summary>
    /// Typed as IXUIPicture, not IXUISprite. The as cast in Init yields null if the object found
    /// does not implement this interface, and that is logged exactly like a missing widget.
    /// </summary>
    public IXUIPicture m_Text_Head01;
    public IXUIPicture m_Text_Head02;
    public IXUIPicture m_Text_Head03;
    public IXUIButton m_Button_Plunder;
    public IXUIButton m_Button_Close;
    /// <summary>
    /// Per-slot remove buttons under Group_Remove, numbered to match the three select groups.
    /// </summary>
    public IXUIButton m_Button_Remove01;
    public IXUIButton m_Button_Remove02;
    public IXUIButton m_Button_Remove03;
    /// <summary>
    /// Sprite_Endurance sits under Button_Plunder; Sprite_2 is looked up by bare name.
    /// </summary>
    public IXUISprite m_Sprite_Endurance;
    public IXUISprite m_Sprite_2;

    /// <summary>
    /// Each lookup is independent: a null result is only logged with Debug.Log and the method
    /// carries on, so Init never stops on a missing widget and may leave any field null.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Paths use a slash between parent and child names. For example,
        // Group_Select01/Label_Power01 names Label_Power01 inside Group_Select01, and the name
        // must match the layout exactly.
        m_Group_Select01 = FindUIObject("Group_Select01") as IXUIGroup;
        if (m_Group_Select01 == null) 
        {
            // This is an info-level log. The warning-level message for the same widget comes later
            // from HandleNullException, and only when protection is on.
            Debug.Log("Group_Select01 is null!");
        }
        m_Group_Select02 = FindUIObject("Group_Select02") as IXUIGroup;
        if (m_Group_Select02 == null) 
        {
            Debug.Log("Group_Select02 is null!");
        }
        m_Group_Select03 = FindUIObject("Group_Select03") as IXUIGroup;
        if (m_Group_Select03 == null) 
        {
            Debug.Log("Group_Select03 is null!");
        }
        m_Group_Remove = FindUIObject("Group_Remove") as IXUIGroup;
        if (m_Group_Remove == null) 
        {
            Debug.Log("Group_Remove is null!");
        }
        // A null here can mean either that the path was not found or that the object found is not
        // an IXUILabel, because as returns null on a type mismatch.
        m_Label_Power01 = FindUIObject("Group_Select01/Label_Power01") as IXUILabel;
        if (m_Label_Power01 == null) 
        {
            Debug.Log("Label_Power01 is null!");
        }
        m_Label_Name01 = FindUIObject("Group_Select01/Label_Name01") as IXUILabel;
        if (m_Label_Name01 == null) 
        {
            Debug.Log("Label_Name01 is null!");
        }
        m_Label_Level01 = FindUIObject("Group_Select01/Label_Level01") as IXUILabel;
        if (m_Label_Level01 == null) 
        {
            Debug.Log("Label_Level01 is null!");
        }
        m_Label_Server01 = FindUIObject("Group_Select01/Label_Server01") as IXUILabel;
        if (m_Label_Server01 == null) 
        {
            Debug.Log("Label_Server01 is null!");
        }
        m_Label_Endurance = FindUIObject("Button_Plunder/Label_Endurance") as IXUILabel;
        if (m_Label_Endurance == null) 
        {
            Debug.Log("Label_Endurance is null!");
        }
        m_Label_Spend = FindUIObject("Button_Plunder/Label_Spend") as IXUILabel;
        if (m_Label_Spend == null) 
        {
            Debug.Log("Label_Spend is null!");
        }
        m_Label_TreasureNum = FindUIObject("Label_TreasureNum") as IXUILabel;
        if (m_Label_TreasureNum == null) 
        {
            Debug.Log("Label_TreasureNum is null!");
        }
        m_Label_tip = FindUIObject("Label_tip") as IXUILabel;
        if (m_Label_tip == null) 
        {
            Debug.Log("Label_tip is null!");
        }
        m_Label_Power02 = FindUIObject("Group_Select02/Label_Power02") as IXUILabel;
        if (m_Label_Power02 == null) 
        {
            Debug.Log("Label_Power02 is null!");
        }
        m_Label_Name02 = FindUIObject("Group_Select02/Label_Name02") as IXUILabel;
        if (m_Label_Name02 == null) 
        {
            Debug.Log("Label_Name02 is null!");
        }
        m_Label_Level02 = FindUIObject("Group_Select02/Label_Level02") as IXUILabel;
        if (m_Label_Level02 == null) 
        {
            Debug.Log("Label_Level02 is null!");
        }
        m_Label_Server02 = FindUIObject("Group_Select02/Label_Server02") as IXUILabel;
        if (m_Label_Server02 == null) 
        {
            Debug.Log("Label_Server02 is null!");
        }
        m_Label_Power03 = FindUIObject("Group_Select03/Label_Power03") as IXUILabel;
        if (m_Label_Power03 == null) 
        {
            Debug.Log("Label_Power03 is null!");
        }
        m_Label_Name03 = FindUIObject("Group_Select03/Label_Name03") as IXUILabel;
        if (m_Label_Name03 == null) 
        {
            Debug.Log("Label_Name03 is null!");
        }
        m_Label_Level03 = FindUIObject("Group_Select03/Label_Level03") as IXUILabel;
        if (m_Label_Level03 == null) 
        {
            Debug.Log("Label_Level03 is null!");
        }
        m_Label_Server03 = FindUIObject("Group_Select03/Label_Server03") as IXUILabel;
        if (m_Label_Server03 == null) 
        {
            Debug.Log("Label_Server03 is null!");
        }
        m_Text_Head01 = FindUIObject("Group_Select01/Text_Head01") as IXUIPicture;
        if (m_Text_Head01 == null) 
        {
            Debug.Log("Text_Head01 is null!");
        }
        m_Text_Head02 = FindUIObject("Group_Select02/Text_Head02") as IXUIPicture;
        if (m_Text_Head02 == null) 
        {
            Debug.Log("Text_Head02 is null!");
        }
        m_Text_Head03 = FindUIObject("Group_Select03/Text_Head03") as IXUIPicture;
        if (m_Text_Head03 == null) 
        {
            Debug.Log("Text_Head03 is null!");
        }
        m_Button_Plunder = FindUIObject("Button_Plunder") as IXUIButton;
        if (m_Button_Plunder == null) 
        {
            Debug.Log("Button_Plunder is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null) 
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Remove01 = FindUIObject("Group_Remove/Button_Remove01") as IXUIButton;
        if (m_Button_Remove01 == null) 
        {
            Debug.Log("Button_Remove01 is null!");
        }
        m_Button_Remove02 = FindUIObject("Group_Remove/Button_Remove02") as IXUIButton;
        if (m_Button_Remove02 == null) 
        {
            Debug.Log("Button_Remove02 is null!");
        }
        m_Button_Remove03 = FindUIObject("Group_Remove/Button_Remove03") as IXUIButton;
        if (m_Button_Remove03 == null) 
        {
            Debug.Log("Button_Remove03 is null!");
        }
        m_Sprite_Endurance = FindUIObject("Button_Plunder/Sprite_Endurance") as IXUISprite;
        if (m_Sprite_Endurance == null) 
        {
            Debug.Log("Sprite_Endurance is null!");
        }
        m_Sprite_2 = FindUIObject("Sprite_2") as IXUISprite;
        if (m_Sprite_2 == null) 
        {
            Debug.Log("Sprite_2 is null!");
        }
        // The fallback pass runs only when ProtectionEnabled is true. When it is false, any field
        // logged as null above stays null, and a later member call on it throws
        // NullReferenceException.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            // Placed after all lookups so that it acts only on the fields that every lookup left
            // null.
            HandleNullException();
        }
    }

    /// <summary>
    /// Each branch assigns only when its field is null, so calling this again leaves widgets that
    /// were found untouched and retries only the ones still null.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Group_Select01 == null)
        {
            // Each branch logs a warning naming the dialog and the widget. It then asks the
            // UIManager singleton's GetComponent for a component by type-name string and casts the
            // result to the field's interface.
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Group_Select01------ is null. ");
            // If GetComponent returns null or an object that does not implement IXUIGroup, the
            // cast yields null and the field stays null with no further log.
            m_Group_Select01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Group_Select02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Group_Select02------ is null. ");
            m_Group_Select02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Group_Select03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Group_Select03------ is null. ");
            m_Group_Select03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Group_Remove == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Group_Remove------ is null. ");
            m_Group_Remove = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Label_Power01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Power01------ is null. ");
            // Labels use the type name XUILabel. The string must match the field's interface,
            // otherwise the cast yields null.
            m_Label_Power01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Name01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Name01------ is null. ");
            m_Label_Name01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Level01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Level01------ is null. ");
            m_Label_Level01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Server01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Server01------ is null. ");
            m_Label_Server01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Endurance == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Endurance------ is null. ");
            m_Label_Endurance = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Spend == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Spend------ is null. ");
            m_Label_Spend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_TreasureNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_TreasureNum------ is null. ");
            m_Label_TreasureNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_tip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_tip------ is null. ");
            m_Label_tip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Power02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Power02------ is null. ");
            m_Label_Power02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Name02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Name02------ is null. ");
            m_Label_Name02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Level02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Level02------ is null. ");
            m_Label_Level02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Server02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Server02------ is null. ");
            m_Label_Server02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Power03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Power03------ is null. ");
            m_Label_Power03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Name03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Name03------ is null. ");
            m_Label_Name03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Level03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Level03------ is null. ");
            m_Label_Level03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Server03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Label_Server03------ is null. ");
            m_Label_Server03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Text_Head01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Text_Head01------ is null. ");
            // Head fields map to XUIPicture, matching their IXUIPicture type, not XUISprite.
            m_Text_Head01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
        if (m_Text_Head02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Text_Head02------ is null. ");
            m_Text_Head02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
        if (m_Text_Head03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Text_Head03------ is null. ");
            m_Text_Head03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
        if (m_Button_Plunder == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Button_Plunder------ is null. ");
            // Buttons map to XUIButton.
            m_Button_Plunder = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Remove01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Button_Remove01------ is null. ");
            m_Button_Remove01 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Remove02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Button_Remove02------ is null. ");
            m_Button_Remove02 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Remove03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Button_Remove03------ is null. ");
            m_Button_Remove03 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Sprite_Endurance == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Sprite_Endurance------ is null. ");
            // Sprites map to XUISprite.
            m_Sprite_Endurance = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderSelect : Sprite_2------ is null. ");
            // This is the last field. A widget added to the class needs both a lookup in Init and
            // a branch here, or it gets no fallback.
            m_Sprite_2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
    }
}
