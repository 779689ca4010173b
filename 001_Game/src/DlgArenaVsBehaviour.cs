/*
 * Binds the arena versus panel's widgets. Init looks up each button, label and picture by its path
 * under the panel and logs any that come back null. There is one set of widgets under Group_Me and
 * a parallel set, suffixed 1, under Group_Vs. When the UI manager's ProtectionEnabled flag is set,
 * HandleNullException then replaces every field still null with a component fetched from the UI
 * manager by class name. Without that flag, a missing widget simply stays null.
 */
using UnityEngine;
using Game.Common;
using Game.UI.UICommon;

public class DlgArenaVsBehaviour : XUIPanel
{
    /// <summary>
    /// Filled by Init. It can still be null when the layout lacks the object and protection is off.
    /// </summary>
    public IXUIButton m_Button_Cancel;
    public IXUIButton m_Button_Challenge;
    public IXUILabel m_Label_Power;
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_Rank;
    public IXUILabel m_Label_Name1;
    public IXUILabel m_Label_Power1;
    public IXUILabel m_Label_Rank1;
    public IXUIPicture m_Text_Head;
    public IXUIPicture m_Text_Head1;

    public override void Init()
    {
        base.Init();
        // The as cast also gives null when the found object is not that widget type, and the same
        // check logs that case.
        m_Button_Cancel = FindUIObject("Button_Cancel") as IXUIButton;
        if (m_Button_Cancel == null)
        {
            Debug.Log("Button_Cancel is null!");
        }
        m_Button_Challenge = FindUIObject("Button_Challenge") as IXUIButton;
        if (m_Button_Challenge == null)
        {
            Debug.Log("Button_Challenge is null!");
        }
        // The Group_Me and Group_Vs lookups mirror each other. The fields ending in 1 are the
        // Group_Vs side.
        m_Label_Power = FindUIObject("Group_Me/Label_Power") as IXUILabel;
        if (m_Label_Power == null)
        {
            Debug.Log("Label_Power is null!");
        }
        m_Label_Name = FindUIObject("Group_Me/Label_Name") as IXUILabel;
        if (m_Label_Name == null)
        {
            Debug.Log("Label_Name is null!");
        }
        m_Label_Rank = FindUIObject("Group_Me/Label_Rank") as IXUILabel;
        if (m_Label_Rank == null)
        {
            Debug.Log("Label_Rank is null!");
        }
        m_Label_Name1 = FindUIObject("Group_Vs/Label_Name1") as IXUILabel;
        if (m_Label_Name1 == null)
        {
            Debug.Log("Label_Name1 is null!");
        }
        m_Label_Power1 = FindUIObject("Group_Vs/Label_Power1") as IXUILabel;
        if (m_Label_Power1 == null)
        {
            Debug.Log("Label_Power1 is null!");
        }
        m_Label_Rank1 = FindUIObject("Group_Vs/Label_Rank1") as IXUILabel;
        if (m_Label_Rank1 == null)
        {
            Debug.Log("Label_Rank1 is null!");
        }
        m_Text_Head = FindUIObject("Group_Me/Text_Head") as IXUIPicture;
        if (m_Text_Head == null)
        {
            Debug.Log("Text_Head is null!");
        }
        m_Text_Head1 = FindUIObject("Group_Vs/Text_Head1") as IXUIPicture;
        if (m_Text_Head1 == null)
        {
            Debug.Log("Text_Head1 is null!");
        }


        // The fallback runs after all lookups, so it sees every field. It fills nulls only and
        // never overwrites a widget that was found.
        if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Checks each field on its own. For each null field it logs a warning naming the panel and
    /// widget, then substitutes the UI manager's component of the matching class, cast to the
    /// field's interface. If that cast fails, the field stays null.
    /// </summary>
    public void HandleNullException()
    {
		if (m_Button_Cancel == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Button_Cancel------ is null. "); 
			m_Button_Cancel = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;  
		}
				if (m_Button_Challenge == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Button_Challenge------ is null. "); 
			m_Button_Challenge = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;  
		}
				if (m_Label_Power == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Label_Power------ is null. "); 
			m_Label_Power = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;  
		}
				if (m_Label_Name == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Label_Name------ is null. "); 
			m_Label_Name = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;  
		}
				if (m_Label_Rank == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Label_Rank------ is null. "); 
			m_Label_Rank = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;  
		}
				if (m_Label_Name1 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Label_Name1------ is null. "); 
			m_Label_Name1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;  
		}
				if (m_Label_Power1 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Label_Power1------ is null. "); 
			m_Label_Power1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;  
		}
				if (m_Label_Rank1 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Label_Rank1------ is null. "); 
			m_Label_Rank1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;  
		}
				if (m_Text_Head == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Text_Head------ is null. "); 
			m_Text_Head = Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;  
		}
				if (m_Text_Head1 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------DlgArenaVs : Text_Head1------ is null. "); 
			m_Text_Head1 = Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;  
		}
	}
}
