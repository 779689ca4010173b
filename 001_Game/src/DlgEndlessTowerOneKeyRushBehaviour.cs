/*
 * Binds the widgets of the one-click tower rush panel to public fields by path, for the dialog
 * code to read. Init runs the base panel setup and then one FindUIObject lookup per field, logging
 * a plain message for each path that doesn't resolve to the expected widget type. When the UI
 * manager's ProtectionEnabled flag is set, HandleNullException then fills every still-null field.
 * It uses the UI manager's GetComponent with the matching type name and logs a warning naming this
 * dialog and the widget.
 */
using UnityEngine;

using Game.Common;
using Game.UI.UICommon;

public class DlgEndlessTowerOneKeyRushBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    /// <summary>
    /// The VIP1 and VIP7 buttons both sit under Group_Button2. Their text labels, m_Label_VIP1Use
    /// and m_Label_VIP7Use, are children of those buttons.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button_VIP1Use;
    public Game.UI.UICommon.IXUIButton m_Button_VIP7Use;
    /// <summary>
    /// The gold and money labels come from separate Currency/Gold and Currency/Money nodes.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Gold;
    public Game.UI.UICommon.IXUILabel m_Label_Money;
    /// <summary>
    /// Label_VIP1 and Label_VIP7 sit under Group_Label, separate from the button labels.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_VIP1;
    public Game.UI.UICommon.IXUILabel m_Label_VIP7;
    public Game.UI.UICommon.IXUILabel m_Label_VIP1Use;
    public Game.UI.UICommon.IXUILabel m_Label_VIP7Use;
    public Game.UI.UICommon.IXUIGroup m_Group_Button2;
    public Game.UI.UICommon.IXUISprite m_Sprite_Title;


    public override void Init()
    {
        base.Init();
        // The 'as' cast gives null both for a missing path and for an object of another widget
        // type, so both cases log the same line.
        m_Button_Close = (FindUIObject("Button_Close")) as Game.UI.UICommon.IXUIButton;
        if(m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_VIP1Use = (FindUIObject("Group_Button2/Button_VIP1Use")) as Game.UI.UICommon.IXUIButton;
        if(m_Button_VIP1Use == null)
        {
            Debug.Log("Button_VIP1Use is null!");
        }
        m_Button_VIP7Use = (FindUIObject("Group_Button2/Button_VIP7Use")) as Game.UI.UICommon.IXUIButton;
        if(m_Button_VIP7Use == null)
        {
            Debug.Log("Button_VIP7Use is null!");
        }
        m_Label_Gold = (FindUIObject("Currency/Gold/Label_Gold")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Gold == null)
        {
            Debug.Log("Label_Gold is null!");
        }
        m_Label_Money = (FindUIObject("Currency/Money/Label_Money")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Money == null)
        {
            Debug.Log("Label_Money is null!");
        }
        m_Label_VIP1 = (FindUIObject("Group_Label/Label_VIP1")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_VIP1 == null)
        {
            Debug.Log("Label_VIP1 is null!");
        }
        m_Label_VIP7 = (FindUIObject("Group_Label/Label_VIP7")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_VIP7 == null)
        {
            Debug.Log("Label_VIP7 is null!");
        }
        // This path runs through Button_VIP1Use, so renaming that button in the layout breaks both
        // this label's lookup and the button's.
        m_Label_VIP1Use = (FindUIObject("Group_Button2/Button_VIP1Use/Label_VIP1Use")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_VIP1Use == null)
        {
            Debug.Log("Label_VIP1Use is null!");
        }
        m_Label_VIP7Use = (FindUIObject("Group_Button2/Button_VIP7Use/Label_VIP7Use")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_VIP7Use == null)
        {
            Debug.Log("Label_VIP7Use is null!");
        }
        // The group is looked up on its own. The buttons inside it are found by full path and
        // don't depend on this lookup.
        m_Group_Button2 = (FindUIObject("Group_Button2")) as Game.UI.UICommon.IXUIGroup;
        if(m_Group_Button2 == null)
        {
            Debug.Log("Group_Button2 is null!");
        }
        // Sprite_Title comes from Group_Scale.
        m_Sprite_Title = (FindUIObject("Group_Scale/Sprite_Title")) as Game.UI.UICommon.IXUISprite;
        if(m_Sprite_Title == null)
        {
            Debug.Log("Sprite_Title is null!");
        }

        // The fallback runs only after every lookup and only while the flag is set. With the flag
        // off, missing widgets stay null.
        if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only fields that are still null are replaced, so a second call changes nothing. For example,
    /// a missing Label_Gold logs a warning naming DlgEndlessTowerOneKeyRush and Label_Gold. The
    /// field then gets what GetComponent("XUILabel") returns, cast with 'as'.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Button_Close------ is null. ");
            // Each null button makes its own GetComponent("XUIButton") call.
            m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_VIP1Use == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Button_VIP1Use------ is null. ");
            m_Button_VIP1Use = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_VIP7Use == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Button_VIP7Use------ is null. ");
            m_Button_VIP7Use = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Label_Gold == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Label_Gold------ is null. ");
            m_Label_Gold = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Money == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Label_Money------ is null. ");
            m_Label_Money = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_VIP1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Label_VIP1------ is null. ");
            m_Label_VIP1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_VIP7 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Label_VIP7------ is null. ");
            m_Label_VIP7 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_VIP1Use == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Label_VIP1Use------ is null. ");
            m_Label_VIP1Use = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_VIP7Use == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Label_VIP7Use------ is null. ");
            m_Label_VIP7Use = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Group_Button2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Group_Button2------ is null. ");
            // The group field uses "XUIGroup" and the sprite field below uses "XUISprite",
            // matching their interface types.
            m_Group_Button2 = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Sprite_Title == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerOneKeyRush : Sprite_Title------ is null. ");
            m_Sprite_Title = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
    }
}
