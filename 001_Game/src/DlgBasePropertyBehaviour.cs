/*
 * Binds the property panel's controls by path when the panel initialises. Each lookup that comes
 * back null is logged. After all lookups, if the UI factory's IsProtectionEnabled() check returns true,
 * HandleNullException gives every field that is still null an object built by the factory. Both
 * passes share only the public fields below, so Init must run before any of them is read.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Core;
using Platform;

/// <summary>
/// Holds one public field per control. Other code reaches the controls through these fields after
/// Init has bound them.
/// </summary>
public class DlgBasePropertyBehaviour : XUIPanel 
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_ImageButton_Left;
    public IXUIButton m_ImageButton_Right;
    public IXUIButton m_Button_StrengthInfo;
    public IXUIButton m_Button_ShipInfo;
    public IXUIGroup m_Info;
    public IXUILabel m_Label_LV;
    public IXUILabel m_Label_LV1;
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_Pro;
    public IXUILabel m_Label_StrengthInfo;
    public IXUILabel m_Label_ShipInfo;
    public IXUIList m_ItemList_Left;
    public IXUIList m_ItemList_Right;
    public IXUIPicture m_Texture_Me;

    /// <summary>
    /// Calls base.Init first, then resolves each slash-separated path, where the leading parts name
    /// the groups above the control. For example, Info/Label_LV is the Label_LV child of Info.
    /// Every result is cast with as, so an object of another type is treated like a missing one:
    /// the field stays null and is logged.
    /// </summary>
    public override void  Init ()
    {
        base.Init();
        m_Button_Close = FindUIObject( "Button_Close" ) as IXUIButton;
        if ( m_Button_Close == null )
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        // The two turn buttons both sit under Group_TurnButton, so renaming that group means
        // changing both paths.
        m_ImageButton_Left = FindUIObject( "Group_TurnButton/ImageButton_Left" ) as IXUIButton;
        if ( m_ImageButton_Left == null )
        {
            UnityEngine.Debug.Log("ImageButton_Left is null!");
        }
        m_ImageButton_Right = FindUIObject( "Group_TurnButton/ImageButton_Right" ) as IXUIButton;
        if ( m_ImageButton_Right == null )
        {
            UnityEngine.Debug.Log("ImageButton_Right is null!");
        }
        m_Button_StrengthInfo = FindUIObject( "Group_StrengthInfo/Button_StrengthInfo" ) as IXUIButton;
        if ( m_Button_StrengthInfo == null )
        {
            UnityEngine.Debug.Log("Button_StrengthInfo is null!");
        }
        m_Button_ShipInfo = FindUIObject( "Group_ShipInfo/Button_ShipInfo" ) as IXUIButton;
        if ( m_Button_ShipInfo == null )
        {
            UnityEngine.Debug.Log("Button_ShipInfo is null!");
        }
        m_Info = FindUIObject( "Info" ) as IXUIGroup;
        if ( m_Info == null )
        {
            UnityEngine.Debug.Log("Info is null!");
        }
        m_Label_LV = FindUIObject( "Info/Label_LV" ) as IXUILabel;
        if ( m_Label_LV == null )
        {
            UnityEngine.Debug.Log("Label_LV is null!");
        }
        m_Label_LV1 = FindUIObject( "Info/Label_LV1" ) as IXUILabel;
        if ( m_Label_LV1 == null )
        {
            UnityEngine.Debug.Log("Label_LV1 is null!");
        }
        m_Label_Name = FindUIObject( "Info/Label_Name" ) as IXUILabel;
        if ( m_Label_Name == null )
        {
            UnityEngine.Debug.Log("Label_Name is null!");
        }
        m_Label_Pro = FindUIObject( "Info/Label_Pro" ) as IXUILabel;
        if ( m_Label_Pro == null )
        {
            UnityEngine.Debug.Log("Label_Pro is null!");
        }
        // The strength and ship labels sit inside their buttons, so their paths extend the button
        // paths by one step. Moving a button in the layout means updating its label path as well.
        m_Label_StrengthInfo = FindUIObject( "Group_StrengthInfo/Button_StrengthInfo/Label_StrengthInfo" ) as IXUILabel;
        if ( m_Label_StrengthInfo == null )
        {
            UnityEngine.Debug.Log("Label_StrengthInfo is null!");
        }
        m_Label_ShipInfo = FindUIObject( "Group_ShipInfo/Button_ShipInfo/Label_ShipInfo" ) as IXUILabel;
        if ( m_Label_ShipInfo == null )
        {
            UnityEngine.Debug.Log("Label_ShipInfo is null!");
        }
        // Each item list is one level below its own panel object, not directly under the root.
        m_ItemList_Left = FindUIObject( "Panel_ItemList_Left/ItemList_Left" ) as IXUIList;
        if ( m_ItemList_Left == null )
        {
            UnityEngine.Debug.Log("ItemList_Left is null!");
        }
        m_ItemList_Right = FindUIObject( "Panel_ItemList_Right/ItemList_Right" ) as IXUIList;
        if ( m_ItemList_Right == null )
        {
            UnityEngine.Debug.Log("ItemList_Right is null!");
        }
        m_Texture_Me = FindUIObject( "Texture_Me" ) as IXUIPicture;
        if ( m_Texture_Me == null )
        {
            UnityEngine.Debug.Log("Texture_Me is null!");
        }

        // This check decides whether missing controls get replacements. When it returns false, any
        // field whose lookup failed is still null after Init.
        if( ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Visits every field in declaration order and touches only the ones that are null, so calling
    /// it again after a full bind changes nothing. Each replacement is requested by a type name
    /// matching the field's interface, such as XUIButton for IXUIButton or XUIList for IXUIList. If
    /// the factory result does not implement that interface, the as cast leaves the field null.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
        	// Each warning names the dialog and the control, so a mismatch can be traced to its
        	// layout entry.
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Button_Close------ is null. ");
        	m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Left == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : ImageButton_Left------ is null. ");
        	m_ImageButton_Left = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Right == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : ImageButton_Right------ is null. ");
        	m_ImageButton_Right = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_StrengthInfo == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Button_StrengthInfo------ is null. ");
        	m_Button_StrengthInfo = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_ShipInfo == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Button_ShipInfo------ is null. ");
        	m_Button_ShipInfo = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (m_Info == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Info------ is null. ");
        	// Info is the only group field and is requested as XUIGroup. Its child labels are
        	// checked separately and do not depend on it.
        	m_Info = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Label_LV == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Label_LV------ is null. ");
        	m_Label_LV = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_LV1 == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Label_LV1------ is null. ");
        	m_Label_LV1 = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Name == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Label_Name------ is null. ");
        	m_Label_Name = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Pro == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Label_Pro------ is null. ");
        	m_Label_Pro = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_StrengthInfo == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Label_StrengthInfo------ is null. ");
        	m_Label_StrengthInfo = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_ShipInfo == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Label_ShipInfo------ is null. ");
        	m_Label_ShipInfo = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (m_ItemList_Left == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : ItemList_Left------ is null. ");
        	m_ItemList_Left = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
        }
        if (m_ItemList_Right == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : ItemList_Right------ is null. ");
        	m_ItemList_Right = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
        }
        if (m_Texture_Me == null)
        {
        	UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBaseProperty : Texture_Me------ is null. ");
        	// Texture_Me is the only picture field and is requested as XUIPicture.
        	m_Texture_Me = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
        }
        
    }
}
