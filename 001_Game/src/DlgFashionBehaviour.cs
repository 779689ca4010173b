/*
 * Finds the fashion dialog's controls by their child paths when the panel initializes and stores
 * them in public fields for other code to use. Each lookup result is cast with `as`, so a missing
 * object or one of the wrong control type leaves its field null and logs a message. When the UI
 * factory reports debug mode, HandleNullException then runs and replaces every field that is still
 * null with a newly created control of the same kind. In non-debug runs, missing controls stay
 * null.
 */
using UnityEngine;

using Game.UI.UICommon;
using Core;
using Platform;


/// <summary>
/// Fields are filled only by Init, and in debug mode also by HandleNullException. The paths they
/// come from show the layout: the labels sit under Info, and each item list sits inside its own
/// panel.
/// </summary>
public class DlgFashionBehaviour : XUIPanel
{
    public IXUIButton m_ImageButton_Left;
    public IXUIButton m_ImageButton_Right;
    public IXUIGroup m_Info;
    public IXUILabel m_Label_LV;
    public IXUILabel m_Label_LV1;
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_Pro;
    public IXUIList m_ItemList_Left;
    public IXUIList m_ItemList_Right;
    public IXUIPicture m_Texture_Me;
    public IXUICheckBox m_Checkbox_Show;

    public override void Init()
    {
        // Base initialization runs first, and the lookups below come after it.
        base.Init();

        // Paths are relative to this panel. A failed lookup or a wrong-type cast returns null
        // rather than throwing, so each line only logs and carries on.
        m_ImageButton_Left = FindUIObject("Group_TurnButton/ImageButton_Left") as IXUIButton; if (m_ImageButton_Left== null) { Debug.Log("ImageButton_Left is null!"); }
        m_ImageButton_Right = FindUIObject("Group_TurnButton/ImageButton_Right") as IXUIButton; if (m_ImageButton_Right== null) { Debug.Log("ImageButton_Right is null!"); }
        m_Info = FindUIObject("Info") as IXUIGroup; if (m_Info== null) { Debug.Log("Info is null!"); }
        m_Label_LV = FindUIObject("Info/Label_LV") as IXUILabel; if (m_Label_LV== null) { Debug.Log("Label_LV is null!"); }
        m_Label_LV1 = FindUIObject("Info/Label_LV1") as IXUILabel; if (m_Label_LV1== null) { Debug.Log("Label_LV1 is null!"); }
        m_Label_Name = FindUIObject("Info/Label_Name") as IXUILabel; if (m_Label_Name== null) { Debug.Log("Label_Name is null!"); }
        m_Label_Pro = FindUIObject("Info/Label_Pro") as IXUILabel; if (m_Label_Pro== null) { Debug.Log("Label_Pro is null!"); }
        m_ItemList_Left = FindUIObject("Panel_ItemList_Left/ItemList_Left") as IXUIList; if (m_ItemList_Left== null) { Debug.Log("ItemList_Left is null!"); }
        m_ItemList_Right = FindUIObject("Panel_ItemList_Right/ItemList_Right") as IXUIList; if (m_ItemList_Right== null) { Debug.Log("ItemList_Right is null!"); }
        m_Texture_Me = FindUIObject("Texture_Me") as IXUIPicture; if (m_Texture_Me== null) { Debug.Log("Texture_Me is null!"); }
        m_Checkbox_Show = FindUIObject("Checkbox_Show") as IXUICheckBox; if (m_Checkbox_Show== null) { Debug.Log("Checkbox_Show is null!"); }

        // Placeholder creation happens only when the factory is in debug mode. It runs after all
        // lookups so that it sees the final null state of every field.
        if(ServiceLocator<UIFactory>.Get().IsDebug()) HandleNullException();
    }

    /// <summary>
    /// Checks each field on its own and replaces only the null ones, so controls that were found
    /// are never overwritten and calling it again changes nothing. The type name passed to the
    /// factory matches the interface each field is cast to.
    /// </summary>
    public void HandleNullException()
    {
        if (m_ImageButton_Left== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : ImageButton_Left------ is null. "); 
            // Each placeholder is a control the factory creates on request rather than one found
            // under this panel. It lets code that uses the field run without a null reference.
            m_ImageButton_Left =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Right== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : ImageButton_Right------ is null. "); 
            m_ImageButton_Right =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUIButton") as IXUIButton;
        }
        if (m_Info== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : Info------ is null. "); 
            m_Info =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUIGroup") as IXUIGroup;
        }
        if (m_Label_LV== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : Label_LV------ is null. "); 
            m_Label_LV =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUILabel") as IXUILabel;
        }
        if (m_Label_LV1== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : Label_LV1------ is null. "); 
            m_Label_LV1 =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUILabel") as IXUILabel;
        }
        if (m_Label_Name== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : Label_Name------ is null. "); 
            m_Label_Name =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUILabel") as IXUILabel;
        }
        if (m_Label_Pro== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : Label_Pro------ is null. "); 
            m_Label_Pro =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUILabel") as IXUILabel;
        }
        if (m_ItemList_Left== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : ItemList_Left------ is null. "); 
            m_ItemList_Left =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUIList") as IXUIList;
        }
        if (m_ItemList_Right== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : ItemList_Right------ is null. "); 
            m_ItemList_Right =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUIList") as IXUIList;
        }
        if (m_Texture_Me== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : Texture_Me------ is null. "); 
            m_Texture_Me =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUIPicture") as IXUIPicture;
        }
        if (m_Checkbox_Show== null) 
        { 
            Debug.LogWarning("UI Resources and Code don't match! ------DlgFashion : Checkbox_Show------ is null. "); 
            m_Checkbox_Show =  ServiceLocator<UIFactory>.Get().CreateXUIControl("XUICheckBox") as IXUICheckBox;
        }
    }
}
