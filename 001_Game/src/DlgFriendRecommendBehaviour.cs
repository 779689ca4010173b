/*
 * Binds the friend recommendation panel's two buttons and its friend list by path and logs any not
 * found. When UIManager protection is enabled, it fills the missing ones with substitute
 * components of the same type, so later code never receives null.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgFriendRecommendBehaviour : XUIPanel
{
    public IXUIButton m_Button_All;
    public IXUIButton m_Button_Close;
    public IXUIList m_List_Friend;
    public override void Init()
    {
        base.Init();
        m_Button_All = (FindUIObject("Button_All") as Game.UI.UICommon.IXUIButton);
        if (m_Button_All == null)
        {
            UnityEngine.Debug.Log("Button_All is null!");
        }
        m_Button_Close = (FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton);
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        // The list sits under Group_Clause, while the buttons are at the panel root. An object of
        // the wrong type is reported as missing too, because the as cast yields null.
        m_List_Friend = (FindUIObject("Group_Clause/List_Friend") as Game.UI.UICommon.IXUIList);
        if (m_List_Friend == null)
        {
            UnityEngine.Debug.Log("List_Friend is null!");
        }
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Replaces only null fields, logging a mismatch warning for each and taking the substitute
    /// from UIManager by the XUIButton or XUIList type name.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_All == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRecommend : Button_All------ is null. ");
            m_Button_All = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRecommend : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_List_Friend == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendRecommend : List_Friend------ is null. ");
            m_List_Friend = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
    }
}
