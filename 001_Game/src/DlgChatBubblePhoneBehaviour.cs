/*
 * Binds the phone chat bubble panel's button, background sprite and text list from the same
 * hierarchy paths the PC bubble uses, logging any lookup that fails. In editor mode,
 * HandleNullException then fills each null field with a newly created widget. The fields are
 * public and are read by DlgChatBubblePhone, for example to register the text list click handler.
 */
using UnityEngine;
using Core;
using Platform;
using Game;
using Game.UI;
using Game.UI.UICommon;

public class DlgChatBubblePhoneBehaviour : XUIPanel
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
        
	    // Only editor mode gets placeholder widgets. In other modes, callers touching a missing
	    // field receive null.
	    if (true == ServiceLocator<UIFactory>.Get().IsEditorMode())
	    {
	        HandleNullException();
	    }
	}

	/// <summary>
	/// Each check is independent, so one, two or all three placeholders may be created in a single
	/// call.
	/// </summary>
	public void HandleNullException()
    {
        if (m_Button_Max == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatBubblePhone : Button_Max------ is null. ");
			m_Button_Max = ServiceLocator<UIFactory>.Get().CreateWidget("XUIButton") as IXUIButton;
        }
        if (m_Sprite_BG == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatBubblePhone : Sprite_BG------ is null. ");
			m_Sprite_BG = ServiceLocator<UIFactory>.Get().CreateWidget("XUISprite") as IXUISprite;
        }
        if (m_TextList_Chat == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgChatBubblePhone : TextList_Chat------ is null. ");
			// The text list placeholder is created as a rich text list and cast with as, so a
			// failed cast leaves the field null.
			m_TextList_Chat = ServiceLocator<UIFactory>.Get().CreateWidget("XUIRichTextList") as IXUITextList;
        }
    }
}
