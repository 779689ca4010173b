/*
 * Binds the profile dialog's six buttons and six labels by name when the panel initialises. Each
 * lookup that fails is logged and leaves its field null. In the editor, HandleNullException then
 * replaces every null with a generic model of the same widget kind, so DlgFriendInformation can
 * register handlers and set text while the prefab and code disagree. The names passed to
 * FindUIObject must match the prefab's object names exactly, because a mismatch shows up only in
 * the log.
 */
using UnityEngine;

using Game.UI.UICommon;
using Core;
using Platform;

public class DlgFriendInformationBehaviour : XUIPanel
{
        /// <summary>
        /// All button fields are registered by DlgFriendInformation.RegisterEvent; Add, Delete,
        /// view and challenge also have their visibility set by ShowDetails.
        /// </summary>
        public IXUIButton m_Button_AddFriend;
        /// <summary>
        /// Button_Team carries the view action and Button_TeamApply the challenge action in
        /// DlgFriendInformation.
        /// </summary>
        public IXUIButton m_Button_Team;
        public IXUIButton m_Button_Blackpull;
        public IXUIButton m_Button_Del;
        public IXUIButton m_Button_TeamApply;
        public IXUIButton m_Button_Chat;
        public IXUILabel m_Label_Mood;
        public IXUILabel m_Label_Info;
        /// <summary>
        /// The vocation, name and level labels receive text in ShowDetails each time the dialog is
        /// shown.
        /// </summary>
        public IXUILabel m_Label_Vocation;
        public IXUILabel m_Label_Name;
        public IXUILabel m_Label_Level;
        public IXUILabel m_Label_FamilyName;

        /// <summary>
        /// Each lookup is independent, so one missing widget does not stop the others from binding.
        /// </summary>
        public override void Init()
        {
            base.Init();
            m_Button_AddFriend = FindUIObject("Button_AddFriend") as IXUIButton;
            if( m_Button_AddFriend == null )
            {
                Debug.Log("Button_AddFriend is null!");
            }
            
            m_Button_Team = FindUIObject("Button_Team") as IXUIButton;
            if( m_Button_Team == null )
            {
                Debug.Log("Button_Team is null!");
            }
            
            m_Button_Blackpull = FindUIObject("Button_Blackpull") as IXUIButton;
            if( m_Button_Blackpull == null )
            {
                Debug.Log("Button_Blackpull is null!");
            }
            
            m_Button_Del = FindUIObject("Button_Del") as IXUIButton;
            if( m_Button_Del == null )
            {
                Debug.Log("Button_Del is null!");
            }
            
            m_Button_TeamApply = FindUIObject("Button_TeamApply") as IXUIButton;
            if( m_Button_TeamApply == null )
            {
                Debug.Log("Button_TeamApply is null!");
            }
            
            m_Button_Chat = FindUIObject("Button_Chat") as IXUIButton;
            if( m_Button_Chat == null )
            {
                Debug.Log("Button_Chat is null!");
            }
            
            m_Label_Mood = FindUIObject("Label_Mood") as IXUILabel;
            if( m_Label_Mood == null )
            {
                Debug.Log("Label_Mood is null!");
            }
            
            m_Label_Info = FindUIObject("Label_Info") as IXUILabel;
            if( m_Label_Info == null )
            {
                Debug.Log("Label_Info is null!");
            }
            
            m_Label_Vocation = FindUIObject("Label_Vocation") as IXUILabel;
            if( m_Label_Vocation == null )
            {
                Debug.Log("Label_Vocation is null!");
            }
            
            m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
            if( m_Label_Name == null )
            {
                Debug.Log("Label_Name is null!");
            }
            
            m_Label_Level = FindUIObject("Label_Level") as IXUILabel;
            if( m_Label_Level == null )
            {
                Debug.Log("Label_Level is null!");
            }
            
            m_Label_FamilyName = FindUIObject("Label_FamilyName") as IXUILabel;
            if( m_Label_FamilyName == null )
            {
                Debug.Log("Label_FamilyName is null!");
            }
        
            // Patching happens only in the editor; in a built game missing widgets stay null, and
            // the earlier log lines are the only record of them.
            if ( ServiceLocator<UIFactory>.singleton.IsInEditor()  )
            {
                HandleNullException();
            }
        }

        /// <summary>
        /// Each check is independent: it logs a warning that names the dialog and the widget, then
        /// fetches a fresh model from the UI factory by type name, XUIButton for buttons and
        /// XUILabel for labels. Fields that are already bound are left untouched.
        /// </summary>
        public void HandleNullException()
        {
            if ( m_Button_AddFriend == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Button_AddFriend------ is null. ");
                m_Button_AddFriend = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_Button_Team == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Button_Team------ is null. ");
                m_Button_Team = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_Button_Blackpull == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Button_Blackpull------ is null. ");
                m_Button_Blackpull = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_Button_Del == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Button_Del------ is null. ");
                m_Button_Del = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_Button_TeamApply == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Button_TeamApply------ is null. ");
                m_Button_TeamApply = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_Button_Chat == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Button_Chat------ is null. ");
                m_Button_Chat = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_Label_Mood == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Label_Mood------ is null. ");
                m_Label_Mood = ServiceLocator<UIFactory>.singleton.GetModel("XUILabel") as IXUILabel;
            }
            
            if ( m_Label_Info == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Label_Info------ is null. ");
                m_Label_Info = ServiceLocator<UIFactory>.singleton.GetModel("XUILabel") as IXUILabel;
            }
            
            if ( m_Label_Vocation == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Label_Vocation------ is null. ");
                m_Label_Vocation = ServiceLocator<UIFactory>.singleton.GetModel("XUILabel") as IXUILabel;
            }
            
            if ( m_Label_Name == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Label_Name------ is null. ");
                m_Label_Name = ServiceLocator<UIFactory>.singleton.GetModel("XUILabel") as IXUILabel;
            }
            
            if ( m_Label_Level == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Label_Level------ is null. ");
                m_Label_Level = ServiceLocator<UIFactory>.singleton.GetModel("XUILabel") as IXUILabel;
            }
            
            if ( m_Label_FamilyName == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendInformation : Label_FamilyName------ is null. ");
                m_Label_FamilyName = ServiceLocator<UIFactory>.singleton.GetModel("XUILabel") as IXUILabel;
            }
        }
    }
