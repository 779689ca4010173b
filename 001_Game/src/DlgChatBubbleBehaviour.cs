/*
 * Looks up the chat bubble panel's three widgets under fixed paths below Anchor_Bottom during Init
 * and logs each one that is missing. After the lookups, editor mode alone runs a fallback that
 * swaps any still-null widget for a newly created one of matching kind. Outside editor mode a
 * missing widget stays null.
 */
using UnityEngine;
using Core;
using Platform;
using Game;
using Game.UI;
using Game.UI.UICommon;

public class DlgChatBubbleBehaviour : XUIPanel
{
    public IXUIButton m_Button_Max;
	public IXUISprite m_Sprite_BG;
	public IXUITextList m_TextList_Chat;
   
	public override void Init()
	{
		base.Init(); 
        m_Button_Max = FindUIObject("Anchor_Bottom/Button_Max") as IXUIButton;
        if(m_Button_Max==null)
		{
			Debug.Log("Button_Max is null!");
		}
        m_Sprite_BG = FindUIObject("Anchor_Bottom/Group_Scale/Sprite_BG") as IXUISprite;
        if(m_Sprite_BG==null)
		{
			Debug.Log("Sprite_BG is null!");
		}
        m_TextList_Chat = FindUIObject("Anchor_Bottom/TextList_Chat") as IXUITextList;
        if(m_TextList_Chat==null)
		{
			Debug.Log("TextList_Chat is null!");
		}
        
	    // The fallback must run after all three lookups so it only replaces widgets that were
	    // really not found.
	    if (true == ServiceLocator<UIFactory>.Get().IsEditorMode())
	    {
	        HandleNullException();
	    }
	}


	/// <summary>
	/// Creates a replacement only for fields that are still null. Found widgets are left as they
	/// are, and each replacement is logged as a warning.
	/// </summary>
	public void HandleNullException()
    {
        if (m_Button_Max == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatBubble : Button_Max------ is null. ");
			m_Button_Max = ServiceLocator<UIFactory>.Get().CreateWidget("XUIButton") as IXUIButton;
        }
        if (m_Sprite_BG == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatBubble : Sprite_BG------ is null. ");
			m_Sprite_BG = ServiceLocator<UIFactory>.Get().CreateWidget("XUISprite") as IXUISprite;
        }
        if (m_TextList_Chat == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatBubble : TextList_Chat------ is null. ");
			// The text list fallback is built as a rich text list. The result goes through the as
			// operator, so the field stays null if the created widget does not implement
			// IXUITextList.
			m_TextList_Chat = ServiceLocator<UIFactory>.Get().CreateWidget("XUIRichTextList") as IXUITextList;
        }
    }
}
