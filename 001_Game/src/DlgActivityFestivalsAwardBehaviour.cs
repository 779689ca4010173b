/*
 * Binds the festival reward window to its widgets. Init looks up the main group, the achievement
 * list nested inside it and the close button, and logs each one that ends up null. When
 * UIManager's ProtectionEnabled is set, HandleNullException fills the remaining nulls from
 * UIManager.GetComponent by type name.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game;
using Game.Common;
using Game.UI;

public class DlgActivityFestivalsAwardBehaviour : XUIPanel
{
    public IXUIGroup m_FunctionMain;
    public IXUIList m_Achievement_List;
    public IXUIButton m_Button_Close;


	public override void Init()
    {
        base.Init();
        
        m_FunctionMain = FindUIObject("FunctionMain") as IXUIGroup;
        if (m_FunctionMain == null)
        {
            Debug.Log("FunctionMain is null!");
        }
        // The list is looked up by its full path under FunctionMain, not through m_FunctionMain,
        // so it is found or missed independently of the group field.
        m_Achievement_List = FindUIObject("FunctionMain/Achievement_List") as IXUIList;
        if (m_Achievement_List == null)
        {
            Debug.Log("Achievement_List is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    
    /// <summary>
    /// As in the sale window, only null fields are touched. Each one is filled with the
    /// GetComponent result cast to its own interface, which is null if the cast fails.
    /// </summary>
    public void HandleNullException()
    {
        if (m_FunctionMain == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsAward : FunctionMain------ is null. ");
            m_FunctionMain = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Achievement_List == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsAward : Achievement_List------ is null. ");
            m_Achievement_List = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsAward : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
	}
}
