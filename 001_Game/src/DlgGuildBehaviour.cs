/*
 * Binds the guild panel's widgets to typed fields by looking each one up on a fixed path under the
 * panel and casting it to its widget interface. Init does every lookup and logs each one that
 * comes back null. If the UI factory reports fallback mode, HandleNullException then swaps every
 * remaining null field for a placeholder widget from the factory, so code using the panel can call
 * these fields without null checks. Outside fallback mode a missing widget stays null, and callers
 * must check it themselves.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Panel base for the guild dialog; the public fields are filled by Init and read by the dialog
/// logic that drives the panel.
/// </summary>
public class DlgGuildBehaviour : Game.UI.UICommon.XUIPanel
{
/// <summary>
/// Each field stays null until Init runs, and afterwards only if its widget was not found or had
/// the wrong type.
/// </summary>
public Game.UI.UICommon.IXUIButton m_ImageButton_Award;
public Game.UI.UICommon.IXUIButton m_ImageButton_FindWay;
public Game.UI.UICommon.IXUIButton m_ImageButton_Pay;
public Game.UI.UICommon.IXUIButton m_ImageButton_Pray;
public Game.UI.UICommon.IXUIButton m_ImageButton_Upgrade;
public Game.UI.UICommon.IXUIButton m_ImageButton_Message;
/// <summary>
/// Picture widget nested under the award button's path, so it exists only when that button's
/// subtree exists.
/// </summary>
public Game.UI.UICommon.IXUIPicture m_Texture_Award;
public Game.UI.UICommon.IXUILabel m_Label_Info;
public Game.UI.UICommon.IXUILabel m_Label_Title_Info;
public Game.UI.UICommon.IXUILabel m_Label_Title_Info_Text;
public Game.UI.UICommon.IXUILabel m_Label_GPName;
public Game.UI.UICommon.IXUILabel m_Label_Honor;
public Game.UI.UICommon.IXUILabel m_Label_Job;
public Game.UI.UICommon.IXUILabel m_Label_Level;
public Game.UI.UICommon.IXUILabel m_Label_GuildName;
public Game.UI.UICommon.IXUILabel m_Label_Money;
public Game.UI.UICommon.IXUILabel m_Label_Notice;
/// <summary>
/// Two separate lists, one under Group_List/Panel and one under Panel_Function; they are not
/// interchangeable.
/// </summary>
public Game.UI.UICommon.IXUIList m_List;
public Game.UI.UICommon.IXUIList m_List_Guild_Function;
/// <summary>
/// Shares the Group_Notice/Input path with m_Label_Notice: this field is the input widget itself,
/// and the label is its child.
/// </summary>
public Game.UI.UICommon.IXUIInput m_Input;

public override void Init()
{
    // The base panel has to be initialised before FindUIObject can resolve paths under it.
    base.Init();
    // The `as` cast gives null both when the path is missing and when the object found does not
    // implement IXUIButton, so either mismatch ends in the same log line.
    m_ImageButton_Award = FindUIObject("Group_Function/ImageButton_Award") as Game.UI.UICommon.IXUIButton;
    if (m_ImageButton_Award == null)
    {
        Debug.Log("ImageButton_Award is null!");
    }
    m_ImageButton_FindWay = FindUIObject("Group_Function/ImageButton_FindWay") as Game.UI.UICommon.IXUIButton;
    if (m_ImageButton_FindWay == null)
    {
        Debug.Log("ImageButton_FindWay is null!");
    }
    m_ImageButton_Pay = FindUIObject("Group_Function/ImageButton_Pay") as Game.UI.UICommon.IXUIButton;
    if (m_ImageButton_Pay == null)
    {
        Debug.Log("ImageButton_Pay is null!");
    }
    m_ImageButton_Pray = FindUIObject("Group_Function/ImageButton_Pray") as Game.UI.UICommon.IXUIButton;
    if (m_ImageButton_Pray == null)
    {
        Debug.Log("ImageButton_Pray is null!");
    }
    m_ImageButton_Upgrade = FindUIObject("Group_Function/ImageButton_Upgrade") as Game.UI.UICommon.IXUIButton;
    if (m_ImageButton_Upgrade == null)
    {
        Debug.Log("ImageButton_Upgrade is null!");
    }
    // Unlike the other buttons, this one lives under Group_List rather than Group_Function.
    m_ImageButton_Message = FindUIObject("Group_List/ImageButton_Message") as Game.UI.UICommon.IXUIButton;
    if (m_ImageButton_Message == null)
    {
        Debug.Log("ImageButton_Message is null!");
    }
    // The path goes through ImageButton_Award, so renaming or moving that button in the layout
    // also breaks this lookup.
    m_Texture_Award = FindUIObject("Group_Function/ImageButton_Award/Texture_Award") as Game.UI.UICommon.IXUIPicture;
    if (m_Texture_Award == null)
    {
        Debug.Log("Texture_Award is null!");
    }
    m_Label_Info = FindUIObject("Group_Function/Label_Info") as Game.UI.UICommon.IXUILabel;
    if (m_Label_Info == null)
    {
        Debug.Log("Label_Info is null!");
    }
    m_Label_Title_Info = FindUIObject("Group_Function/Label_Title_Info") as Game.UI.UICommon.IXUILabel;
    if (m_Label_Title_Info == null)
    {
        Debug.Log("Label_Title_Info is null!");
    }
    m_Label_Title_Info_Text = FindUIObject("Group_Function/Label_Title_Info_Text") as Game.UI.UICommon.IXUILabel;
    if (m_Label_Title_Info_Text == null)
    {
        Debug.Log("Label_Title_Info_Text is null!");
    }
    // The Group_Info labels hold the member's own guild details; each is looked up on its own, so
    // one missing label does not stop the others from binding.
    m_Label_GPName = FindUIObject("Group_Info/Label_GPName") as Game.UI.UICommon.IXUILabel;
    if (m_Label_GPName == null)
    {
        Debug.Log("Label_GPName is null!");
    }
    m_Label_Honor = FindUIObject("Group_Info/Label_Honor") as Game.UI.UICommon.IXUILabel;
    if (m_Label_Honor == null)
    {
        Debug.Log("Label_Honor is null!");
    }
    m_Label_Job = FindUIObject("Group_Info/Label_Job") as Game.UI.UICommon.IXUILabel;
    if (m_Label_Job == null)
    {
        Debug.Log("Label_Job is null!");
    }
    m_Label_Level = FindUIObject("Group_Info/Label_Level") as Game.UI.UICommon.IXUILabel;
    if (m_Label_Level == null)
    {
        Debug.Log("Label_Level is null!");
    }
    m_Label_GuildName = FindUIObject("Group_Info/Label_GuildName") as Game.UI.UICommon.IXUILabel;
    if (m_Label_GuildName == null)
    {
        Debug.Log("Label_GuildName is null!");
    }
    m_Label_Money = FindUIObject("Group_Info/Label_Money") as Game.UI.UICommon.IXUILabel;
    if (m_Label_Money == null)
    {
        Debug.Log("Label_Money is null!");
    }
    // Looked up through the input widget's path, so it is the text label inside the notice input
    // rather than a separate widget.
    m_Label_Notice = FindUIObject("Group_Notice/Input/Label_Notice") as Game.UI.UICommon.IXUILabel;
    if (m_Label_Notice == null)
    {
        Debug.Log("Label_Notice is null!");
    }
    // The list sits two levels deep under Group_List, inside the Panel container.
    m_List = FindUIObject("Group_List/Panel/List") as Game.UI.UICommon.IXUIList;
    if (m_List == null)
    {
        Debug.Log("List is null!");
    }
    m_List_Guild_Function = FindUIObject("Panel_Function/List_Guild_Function") as Game.UI.UICommon.IXUIList;
    if (m_List_Guild_Function == null)
    {
        Debug.Log("List_Guild_Function is null!");
    }
    m_Input = FindUIObject("Group_Notice/Input") as Game.UI.UICommon.IXUIInput;
    if (m_Input == null)
    {
        Debug.Log("Input is null!");
    }

    // Runs only after every lookup has been tried, so the fallback pass sees the final set of
    // nulls; outside fallback mode nothing replaces them.
    if (Core.ServiceLocator<Platform.UIFactory>.Instance().IsFallbackEnabled())
    {
        HandleNullException();
    }
}

/// <summary>
/// Replaces each still-null field with a placeholder created by the UI factory and leaves fields
/// that were bound untouched. Calling it again does nothing to fields already filled. It depends on
/// Init having run first; before that every field is null and all of them would be replaced.
/// </summary>
public void HandleNullException()
{
    if (m_ImageButton_Award == null)
    {
        // The warning names the dialog and the widget, so a mismatch between the layout asset and
        // this class can be traced to one field.
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "ImageButton_Award" + "------" + " is null. ");
        // CreateFallback is keyed by a type-name string that must match the field's interface,
        // because the `as` cast turns any other returned type back into null.
        m_ImageButton_Award = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIButton") as Game.UI.UICommon.IXUIButton;
    }
    if (m_ImageButton_FindWay == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "ImageButton_FindWay" + "------" + " is null. ");
        m_ImageButton_FindWay = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIButton") as Game.UI.UICommon.IXUIButton;
    }
    if (m_ImageButton_Pay == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "ImageButton_Pay" + "------" + " is null. ");
        m_ImageButton_Pay = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIButton") as Game.UI.UICommon.IXUIButton;
    }
    if (m_ImageButton_Pray == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "ImageButton_Pray" + "------" + " is null. ");
        m_ImageButton_Pray = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIButton") as Game.UI.UICommon.IXUIButton;
    }
    if (m_ImageButton_Upgrade == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "ImageButton_Upgrade" + "------" + " is null. ");
        m_ImageButton_Upgrade = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIButton") as Game.UI.UICommon.IXUIButton;
    }
    if (m_ImageButton_Message == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "ImageButton_Message" + "------" + " is null. ");
        m_ImageButton_Message = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIButton") as Game.UI.UICommon.IXUIButton;
    }
    if (m_Texture_Award == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Texture_Award" + "------" + " is null. ");
        // The only picture field, so it is the only one that asks for the XUIPicture placeholder
        // type.
        m_Texture_Award = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIPicture") as Game.UI.UICommon.IXUIPicture;
    }
    if (m_Label_Info == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_Info" + "------" + " is null. ");
        // The labels all use the same XUILabel placeholder; their text setters can then be called
        // without a null check.
        m_Label_Info = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_Label_Title_Info == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_Title_Info" + "------" + " is null. ");
        m_Label_Title_Info = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_Label_Title_Info_Text == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_Title_Info_Text" + "------" + " is null. ");
        m_Label_Title_Info_Text = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_Label_GPName == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_GPName" + "------" + " is null. ");
        m_Label_GPName = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_Label_Honor == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_Honor" + "------" + " is null. ");
        m_Label_Honor = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_Label_Job == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_Job" + "------" + " is null. ");
        m_Label_Job = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_Label_Level == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_Level" + "------" + " is null. ");
        m_Label_Level = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_Label_GuildName == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_GuildName" + "------" + " is null. ");
        m_Label_GuildName = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_Label_Money == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_Money" + "------" + " is null. ");
        m_Label_Money = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_Label_Notice == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Label_Notice" + "------" + " is null. ");
        m_Label_Notice = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUILabel") as Game.UI.UICommon.IXUILabel;
    }
    if (m_List == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "List" + "------" + " is null. ");
        // Both list fields get XUIList placeholders, which hold no real items from the layout.
        m_List = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIList") as Game.UI.UICommon.IXUIList;
    }
    if (m_List_Guild_Function == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "List_Guild_Function" + "------" + " is null. ");
        m_List_Guild_Function = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIList") as Game.UI.UICommon.IXUIList;
    }
    if (m_Input == null)
    {
        Debug.LogWarning("UI Resources and Code don't match! " + "------" + "DlgGuild" + " : " + "Input" + "------" + " is null. ");
        // The last field handled; after this every field the code covers is non-null as long as
        // the factory returned objects of the requested types.
        m_Input = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateFallback("XUIInput") as Game.UI.UICommon.IXUIInput;
    }
}

}
