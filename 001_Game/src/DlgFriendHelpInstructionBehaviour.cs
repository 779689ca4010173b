/*
 * Looks up the help page's close and OK buttons by name at Init and logs any that are missing. In
 * the editor, HandleNullException then fills missing buttons with a generic button model so that
 * RegisterEvent can still attach handlers.
 */
using UnityEngine;

using Game.UI.UICommon;
using Core;
using Platform;

public class DlgFriendHelpInstructionBehaviour : XUIPanel
{
        public IXUIButton m_Button_Close;
        public IXUIButton m_Button_OK;

        public override void Init()
        {
            base.Init();
            m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
            if( m_Button_Close == null )
            {
                Debug.Log("Button_Close is null!");
            }
            
            // This name uses upper-case OK, unlike Button_Ok in the main dialog, and must match
            // the prefab exactly.
            m_Button_OK = FindUIObject("Button_OK") as IXUIButton;
            if( m_Button_OK == null )
            {
                Debug.Log("Button_OK is null!");
            }
        
            if ( ServiceLocator<UIFactory>.singleton.IsInEditor()  )
            {
                HandleNullException();
            }
        }

        /// <summary>
        /// Called only from Init, and only in the editor.
        /// </summary>
        public void HandleNullException()
        {
            if ( m_Button_Close == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendHelpInstruction : Button_Close------ is null. ");
                m_Button_Close = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
            
            if ( m_Button_OK == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendHelpInstruction : Button_OK------ is null. ");
                m_Button_OK = ServiceLocator<UIFactory>.singleton.GetModel("XUIButton") as IXUIButton;
            }
        }
    }
