/*
 * Finds the minimap picture by its full path under the top-left anchor at Init. If it is missing,
 * this is logged, and in the editor a generic picture model is substituted so the click handler
 * can still be registered.
 */
using UnityEngine;

using Game.UI.UICommon;
using Core;
using Platform;

public class DlgFriendHelpMinBehaviour : XUIPanel
{
        public IXUIPicture m_Sprite_MinimapButton;

        public override void Init()
        {
            base.Init();
            m_Sprite_MinimapButton = FindUIObject("Anchor_TopLeft/Flash_FriendHelp/Sprite_MinimapButton") as IXUIPicture;
            if( m_Sprite_MinimapButton == null )
            {
                Debug.Log("Sprite_MinimapButton is null!");
            }
        
            if ( ServiceLocator<UIFactory>.singleton.IsInEditor()  )
            {
                HandleNullException();
            }
        }

        /// <summary>
        /// Runs only in the editor, from Init.
        /// </summary>
        public void HandleNullException()
        {
            if ( m_Sprite_MinimapButton == null )
            {
                Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendHelpMin : Sprite_MinimapButton------ is null. ");
                m_Sprite_MinimapButton = ServiceLocator<UIFactory>.singleton.GetModel("XUIPicture") as IXUIPicture;
            }
        }
    }
