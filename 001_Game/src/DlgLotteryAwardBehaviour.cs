/*
 * Binds the lottery reward panel's widgets: two buttons, the label inside Button_GoOn, the item
 * list Group_ItemTen and the title sprite under Sprite_BG. Each lookup that yields nothing of the
 * expected type is logged. As in the versus panel, HandleNullException runs only when the UI
 * manager's ProtectionEnabled is set. It swaps each remaining null for a component fetched from
 * the UI manager by class name.
 */
using UnityEngine;
using Game.Common;
using Game.UI.UICommon;

public class DlgLotteryAwardBehaviour : XUIPanel
{
    public IXUIButton m_Button_Ok;
    public IXUIButton m_Button_GoOn;
    public IXUILabel m_Label_GoOn;
    public IXUIList m_Group_ItemTen;
    public IXUISprite m_Sprite_Title;

    public override void Init()
    {
        base.Init();
        m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
        if (m_Button_Ok == null)
        {
            Debug.Log("Button_Ok is null!");
        }
        m_Button_GoOn = FindUIObject("Button_GoOn") as IXUIButton;
        if (m_Button_GoOn == null)
        {
            Debug.Log("Button_GoOn is null!");
        }
        // The label is looked up by a path through the button, so it depends on Label_GoOn staying
        // a child of Button_GoOn in the layout.
        m_Label_GoOn = FindUIObject("Button_GoOn/Label_GoOn") as IXUILabel;
        if (m_Label_GoOn == null)
        {
            Debug.Log("Label_GoOn is null!");
        }
        m_Group_ItemTen = FindUIObject("Group_ItemTen") as IXUIList;
        if (m_Group_ItemTen == null)
        {
            Debug.Log("Group_ItemTen is null!");
        }
        m_Sprite_Title = FindUIObject("Sprite_BG/Sprite_Title") as IXUISprite;
        if (m_Sprite_Title == null)
        {
            Debug.Log("Sprite_Title is null!");
        }


        if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
		if (m_Button_Ok == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAward : Button_Ok------ is null. "); 
			m_Button_Ok = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;  
		}
				if (m_Button_GoOn == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAward : Button_GoOn------ is null. "); 
			m_Button_GoOn = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;  
		}
				if (m_Label_GoOn == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAward : Label_GoOn------ is null. "); 
			m_Label_GoOn = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;  
		}
				if (m_Group_ItemTen == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAward : Group_ItemTen------ is null. "); 
			// The list fallback uses the XUIList class name and the sprite fallback uses
			// XUISprite. A cast that fails leaves the field null.
			m_Group_ItemTen = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;  
		}
				if (m_Sprite_Title == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAward : Sprite_Title------ is null. "); 
			m_Sprite_Title = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;  
		}
	}
}
