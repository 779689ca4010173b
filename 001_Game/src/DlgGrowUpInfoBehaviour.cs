/*
 * Binds the growth-info dialog's three buttons, three labels and one button group to public
 * fields. Init resolves each one by its path under the panel and logs a message when the lookup or
 * the interface cast gives null. If the UI manager's ProtectionEnabled flag is set,
 * HandleNullException then runs once over all seven fields. It warns about each missing one and
 * assigns a component fetched from the manager by type name; otherwise missing fields stay null
 * for callers to handle.
 */
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgGrowUpInfoBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIButton m_Button_Add;
    public Game.UI.UICommon.IXUIButton m_Button_Ok;
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUILabel m_Label_Time1;
    public Game.UI.UICommon.IXUILabel m_Label_Ok;
    public Game.UI.UICommon.IXUILabel m_Label_Gold;
    public Game.UI.UICommon.IXUIGroup m_Group_Button;
    public override void Init()
    {
        base.Init();
        m_Button_Add = FindUIObject("Button_Add") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Add == null)
        {
    		Debug.Log("Button_Add is null!");
        }
        // Button_Ok lives inside Group_Button, so its path includes the group. The group itself is
        // looked up last, which does not matter because every lookup uses a full path from the
        // panel rather than an earlier field.
        m_Button_Ok = FindUIObject("Group_Button/Button_Ok") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Ok == null)
        {
    		Debug.Log("Button_Ok is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
    		Debug.Log("Button_Close is null!");
        }
        m_Label_Time1 = FindUIObject("Label_Time1") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Time1 == null)
        {
    		Debug.Log("Label_Time1 is null!");
        }
        // Label_Ok is the text inside Button_Ok, two levels below Group_Button. It is kept in its
        // own label field, separate from the button.
        m_Label_Ok = FindUIObject("Group_Button/Button_Ok/Label_Ok") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Ok == null)
        {
    		Debug.Log("Label_Ok is null!");
        }
        m_Label_Gold = FindUIObject("Label_Gold") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Gold == null)
        {
    		Debug.Log("Label_Gold is null!");
        }
        m_Group_Button = FindUIObject("Group_Button") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Button == null)
        {
    		Debug.Log("Group_Button is null!");
        }
		if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
    }
    
    /// <summary>
    /// Each branch checks one field and leaves found controls alone. The name in each warning must
    /// be kept in step with the path used in Init. Buttons get the manager's XUIButton component,
    /// labels its XUILabel and the group its XUIGroup, each through an `as` cast that can still
    /// leave the field null.
    /// </summary>
    public void HandleNullException()
    {        if (m_Button_Add == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgGrowUpInfo" + " : " + "Button_Add" + "------ is null. ");
			m_Button_Add = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;		}
        if (m_Button_Ok == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgGrowUpInfo" + " : " + "Button_Ok" + "------ is null. ");
			m_Button_Ok = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;		}
        if (m_Button_Close == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgGrowUpInfo" + " : " + "Button_Close" + "------ is null. ");
			m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;		}
        if (m_Label_Time1 == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgGrowUpInfo" + " : " + "Label_Time1" + "------ is null. ");
			m_Label_Time1 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;		}
        if (m_Label_Ok == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgGrowUpInfo" + " : " + "Label_Ok" + "------ is null. ");
			m_Label_Ok = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;		}
        if (m_Label_Gold == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgGrowUpInfo" + " : " + "Label_Gold" + "------ is null. ");
			m_Label_Gold = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;		}
        if (m_Group_Button == null)
        {
			Debug.LogWarning("UI Resources and Code don't match! ------" + "DlgGrowUpInfo" + " : " + "Group_Button" + "------ is null. ");
			m_Group_Button = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;		}
    }
}
