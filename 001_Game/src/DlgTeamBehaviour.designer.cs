using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;

    
public class DlgTeamBehaviour : XUIPanel
{
    public Game.UI.UICommon.IXUIList m_List_Player1 = null;
    public Game.UI.UICommon.IXUIList m_List_Player2 = null;
    public Game.UI.UICommon.IXUIList m_List_Player4 = null;
    public Game.UI.UICommon.IXUIList m_List_Player3 = null;
    public Game.UI.UICommon.IXUIList m_List_TeamMember = null;
    public Game.UI.UICommon.IXUIButton m_ImageButton_Apply = null;
    public Game.UI.UICommon.IXUIButton m_ImageButton_Create = null;
    public Game.UI.UICommon.IXUIButton m_ImageButton_Disband = null;
    public Game.UI.UICommon.IXUIButton m_ImageButton_Exit = null;
    public Game.UI.UICommon.IXUIButton m_ImageButton_Near = null;

    public override void Init()
    {
        base.Init();


        #region IXUIList
        m_List_Player1 = FindUIObject("Group_Player1/Panel/List_Player1") as Game.UI.UICommon.IXUIList;
        if (null == m_List_Player1)
        {
            Debug.Log("List_Player1 is null!");
        }
        #endregion
        #region IXUIList
        m_List_Player2 = FindUIObject("Group_Player2/Panel/List_Player2") as Game.UI.UICommon.IXUIList;
        if (null == m_List_Player2)
        {
            Debug.Log("List_Player2 is null!");
        }
        #endregion
        #region IXUIList
        m_List_Player4 = FindUIObject("Group_Player4/Panel/List_Player4") as Game.UI.UICommon.IXUIList;
        if (null == m_List_Player4)
        {
            Debug.Log("List_Player4 is null!");
        }
        #endregion
        #region IXUIList
        m_List_Player3 = FindUIObject("Group_Player3/Panel/List_Player3") as Game.UI.UICommon.IXUIList;
        if (null == m_List_Player3)
        {
            Debug.Log("List_Player3 is null!");
        }
        #endregion
        #region IXUIList
        m_List_TeamMember = FindUIObject("List_TeamMember") as Game.UI.UICommon.IXUIList;
        if (null == m_List_TeamMember)
        {
            Debug.Log("List_TeamMember is null!");
        }
        #endregion
        #region IXUIButton
        m_ImageButton_Apply = FindUIObject("ImageButton_Apply") as Game.UI.UICommon.IXUIButton;
        if (null == m_ImageButton_Apply)
        {
            Debug.Log("ImageButton_Apply is null!");
        }
        #endregion
        #region IXUIButton
        m_ImageButton_Create = FindUIObject("ImageButton_Create") as Game.UI.UICommon.IXUIButton;
        if (null == m_ImageButton_Create)
        {
            Debug.Log("ImageButton_Create is null!");
        }
        #endregion
        #region IXUIButton
        m_ImageButton_Disband = FindUIObject("ImageButton_Disband") as Game.UI.UICommon.IXUIButton;
        if (null == m_ImageButton_Disband)
        {
            Debug.Log("ImageButton_Disband is null!");
        }
        #endregion
        #region IXUIButton
        m_ImageButton_Exit = FindUIObject("ImageButton_Exit") as Game.UI.UICommon.IXUIButton;
        if (null == m_ImageButton_Exit)
        {
            Debug.Log("ImageButton_Exit is null!");
        }
        #endregion
        #region IXUIButton
        m_ImageButton_Near = FindUIObject("ImageButton_Near") as Game.UI.UICommon.IXUIButton;
        if (null == m_ImageButton_Near)
        {
            Debug.Log("ImageButton_Near is null!");
        }
        #endregion
    
        #region object sisgleton
        if (ServiceLocator<UIFactory>.GetInstance().IsDebugMode())
        {
            HandleNullException();
        }
        #endregion
    }     
    #region 不匹配代码处理
    public void HandleNullException()
    {
        if (null == m_List_Player1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : List_Player1------ is null. ");
            m_List_Player1 = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (null == m_List_Player2)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : List_Player2------ is null. ");
            m_List_Player2 = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (null == m_List_Player4)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : List_Player4------ is null. ");
            m_List_Player4 = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (null == m_List_Player3)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : List_Player3------ is null. ");
            m_List_Player3 = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (null == m_List_TeamMember)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : List_TeamMember------ is null. ");
            m_List_TeamMember = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (null == m_ImageButton_Apply)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : ImageButton_Apply------ is null. ");
            m_ImageButton_Apply = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (null == m_ImageButton_Create)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : ImageButton_Create------ is null. ");
            m_ImageButton_Create = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (null == m_ImageButton_Disband)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : ImageButton_Disband------ is null. ");
            m_ImageButton_Disband = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (null == m_ImageButton_Exit)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : ImageButton_Exit------ is null. ");
            m_ImageButton_Exit = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (null == m_ImageButton_Near)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeam : ImageButton_Near------ is null. ");
            m_ImageButton_Near = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
    }
    #endregion

}
