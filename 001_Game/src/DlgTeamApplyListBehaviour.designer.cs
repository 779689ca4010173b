using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;

    
public class DlgTeamApplyListBehaviour : XUIPanel
{
    public Game.UI.UICommon.IXUIButton m_Button_Close = null;
    public Game.UI.UICommon.IXUILabel m_Label_Title = null;
    public Game.UI.UICommon.IXUIList m_List_ApplyList = null;

    public override void Init()
    {
        base.Init();


        #region IXUIButton
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }
        #endregion
        #region IXUILabel
        m_Label_Title = FindUIObject("Label_Title") as Game.UI.UICommon.IXUILabel;
        if (null == m_Label_Title)
        {
            Debug.Log("Label_Title is null!");
        }
        #endregion
        #region IXUIList
        m_List_ApplyList = FindUIObject("Panel_ApplyList/List_ApplyList") as Game.UI.UICommon.IXUIList;
        if (null == m_List_ApplyList)
        {
            Debug.Log("List_ApplyList is null!");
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
        if (null == m_Button_Close)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamApplyList : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (null == m_Label_Title)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamApplyList : Label_Title------ is null. ");
            m_Label_Title = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (null == m_List_ApplyList)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamApplyList : List_ApplyList------ is null. ");
            m_List_ApplyList = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIList") as Game.UI.UICommon.IXUIList;
        }
    }
    #endregion

}
