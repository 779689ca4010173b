/*
 * Binds the friend-help dialog's widgets by hierarchy path when the panel initialises, and logs
 * each one that cannot be found. In the editor it then replaces every missing widget with a model
 * object from the UI factory, so DlgFriendHelp can register handlers and set text without null
 * references. Outside the editor, missing widgets stay null.
 */
using UnityEngine;

using Game.UI.UICommon;
using Core;
using Platform;

public class DlgFriendHelpBehaviour : XUIPanel
{
        /// <summary>
        /// These widgets are read by DlgFriendHelp through GetBehaviour(); each stays null until Init
        /// has run.
        /// </summary>
        public IXUIButton m_Button_Close;
        public IXUIButton m_Button_Instruction;
        public IXUIButton m_Button_Ok;
        /// <summary>
        /// m_List_Ready holds the fixed pick slots, which are overwritten in place, while
        /// m_List_Friend has its rows cleared and added on each show.
        /// </summary>
        public IXUIList m_List_Ready;
        public IXUIList m_List_Friend;

        public override void Init()
        {
            base.Init();
            m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
            if( m_Button_Close == null )
            {
                Debug.Log("Button_Close is null!");
            }
            
            m_Button_Instruction = FindUIObject("Button_Instruction") as IXUIButton;
            if( m_Button_Instruction == null )
            {
                Debug.Log("Button_Instruction is null!");
            }
            
            m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
            if( m_Button_Ok == null )
            {
                Debug.Log("Button_Ok is null!");
            }
            
            m_List_Ready = FindUIObject("List_Ready") as IXUIList;
            if( m_List_Ready == null )
            {
                Debug.Log("List_Ready is null!");
            }
            
            // Unlike the other widgets, this list is found under the Panel child, so the path has
            // to follow the prefab hierarchy.
            m_List_Friend = FindUIObject("Panel/List_Friend") as IXUIList;
            if( m_List_Friend == null )
            {
                Debug.Log("List_Friend is null!");
            }
        
            // Gaps are patched only in the editor; in a built game the missing fields stay null.
            if ( ServiceLocator<UIFactory>.singleton.IsInEditor()  )
            {
                HandleNullException();
            }
        }

        /// <summary>
        /// Logs a mismatch warning for each null widget and substitutes a generic model of the same
        /// kind, so the dialog keeps working while the prefab and the code disagree.
        /// </summary>
        public void HandleNullException()
        {
            if ( m_Button_Close == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendHelp : Button_Close------ is null. ");
                m_Button_Close = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_Button_Instruction == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendHelp : Button_Instruction------ is null. ");
                m_Button_Instruction = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_Button_Ok == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendHelp : Button_Ok------ is null. ");
                m_Button_Ok = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_List_Ready == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendHelp : List_Ready------ is null. ");
                m_List_Ready = ServiceLocator<UIFactory>.singleton.GetModel("XUIList") as IXUIList;
            }
            
            if ( m_List_Friend == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendHelp : List_Friend------ is null. ");
                m_List_Friend = ServiceLocator<UIFactory>.singleton.GetModel("XUIList") as IXUIList;
            }
        }
    }
