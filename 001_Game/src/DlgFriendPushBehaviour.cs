/*
 * Binds the add-friend prompt's widgets to typed fields by looking up each one by path under the
 * panel root after base initialization. These are the player's details, an add button, a second
 * button, a close button and a reward list. Each failed lookup writes a log line and leaves its
 * field null. When the UI factory's BLongTest returns true, HandleNullException fills each
 * still-null field with a new factory object of the matching type. DlgFriendPush reads these
 * fields to register clicks, fill in the player's details and add the reward entry.
 */
using System.Collections.Generic;
using Core;
using Game.UI;
using Game.UI.UICommon;
using Platform;

public class DlgFriendPushBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// Player details and both image buttons sit under Group_Friend; only the list sits under
    /// Group_reward.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_ImageButton_Add;
    public IXUIButton m_ImageButton_Friend;
    public IXUILabel m_Label_Fighting;
    public IXUILabel m_Label_Level;
    public IXUILabel m_Label_Vip;
    public IXUILabel m_Label_Name;
    public IXUIPicture m_Texture_Head;
    public IXUIList m_List;
    /// <summary>
    /// Base initialization runs first, then each lookup in turn, then the optional fallback.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // A null result from the `as` cast covers both a missing node and a node whose widget is
        // not an IXUIButton.
        m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        m_ImageButton_Add = (FindUIObject("Group_Friend/ImageButton_Add") as IXUIButton);
        if (m_ImageButton_Add == null)
        {
            UnityEngine.Debug.Log("ImageButton_Add is null!");
        }
        m_ImageButton_Friend = (FindUIObject("Group_Friend/ImageButton_Friend") as IXUIButton);
        if (m_ImageButton_Friend == null)
        {
            UnityEngine.Debug.Log("ImageButton_Friend is null!");
        }
        m_Label_Fighting = (FindUIObject("Group_Friend/Label_Fighting") as IXUILabel);
        if (m_Label_Fighting == null)
        {
            UnityEngine.Debug.Log("Label_Fighting is null!");
        }
        m_Label_Level = (FindUIObject("Group_Friend/Label_Level") as IXUILabel);
        if (m_Label_Level == null)
        {
            UnityEngine.Debug.Log("Label_Level is null!");
        }
        m_Label_Vip = (FindUIObject("Group_Friend/Label_Vip") as IXUILabel);
        if (m_Label_Vip == null)
        {
            UnityEngine.Debug.Log("Label_Vip is null!");
        }
        m_Label_Name = (FindUIObject("Group_Friend/Label_Name") as IXUILabel);
        if (m_Label_Name == null)
        {
            UnityEngine.Debug.Log("Label_Name is null!");
        }
        // The head image is bound as an IXUIPicture; DlgFriendPush sets its texture from the
        // player's career and sex.
        m_Texture_Head = (FindUIObject("Group_Friend/Texture_Head") as IXUIPicture);
        if (m_Texture_Head == null)
        {
            UnityEngine.Debug.Log("Texture_Head is null!");
        }
        // DlgFriendPush adds its reward entry to this list and registers its click handler on it.
        m_List = (FindUIObject("Group_reward/List") as IXUIList);
        if (m_List == null)
        {
            UnityEngine.Debug.Log("List is null!");
        }
        // Only in this branch are null fields replaced; otherwise they stay null and later calls
        // through them would throw.
        if (ServiceLocator<UIFactory>.Get().BLongTest())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Touches only fields that are still null, so widgets bound by Init are kept and a repeated
    /// call has no effect on them.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPush : Button_Close------ is null. ");
            // The factory type name must match the interface in the cast, or the `as` cast leaves
            // the field null.
            m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Add == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPush : ImageButton_Add------ is null. ");
            m_ImageButton_Add = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Friend == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPush : ImageButton_Friend------ is null. ");
            m_ImageButton_Friend = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUIButton") as IXUIButton;
        }
        if (m_Label_Fighting == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPush : Label_Fighting------ is null. ");
            m_Label_Fighting = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUILabel") as IXUILabel;
        }
        if (m_Label_Level == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPush : Label_Level------ is null. ");
            m_Label_Level = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUILabel") as IXUILabel;
        }
        if (m_Label_Vip == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPush : Label_Vip------ is null. ");
            m_Label_Vip = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUILabel") as IXUILabel;
        }
        if (m_Label_Name == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPush : Label_Name------ is null. ");
            m_Label_Name = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUILabel") as IXUILabel;
        }
        if (m_Texture_Head == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPush : Texture_Head------ is null. ");
            m_Texture_Head = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUIPicture") as IXUIPicture;
        }
        if (m_List == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendPush : List------ is null. ");
            // The replacement list is a new factory object, so any entry added to it belongs to
            // that object rather than to the panel's own list.
            m_List = ServiceLocator<UIFactory>.Get().CreateUINewObject("XUIList") as IXUIList;
        }
    }
};
