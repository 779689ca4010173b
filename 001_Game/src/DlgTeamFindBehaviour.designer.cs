using UnityEngine;
using System.Collections.Generic;
using Core;
using Platform;
using Game.UI.UICommon;

    
public class DlgTeamFindBehaviour : XUIPanel
{
    public Game.UI.UICommon.IXUIGroup m_Group_Find = null;
    public Game.UI.UICommon.IXUIGroup m_Group_Enter = null;
    public Game.UI.UICommon.IXUIList m_List = null;
    public Game.UI.UICommon.IXUILabel m_Label_Time = null;
    public Game.UI.UICommon.IXUILabel m_Label_Finding = null;
    public Game.UI.UICommon.IXUIButton m_ImageButton_Open = null;

    public override void Init()
    {
        base.Init();


        #region IXUIGroup
        m_Group_Find = FindUIObject("Anchor_TopRight/Group_Find") as Game.UI.UICommon.IXUIGroup;
        if (null == m_Group_Find)
        {
            Debug.Log("Group_Find is null!");
        }
        #endregion
        #region IXUIGroup
        m_Group_Enter = FindUIObject("Anchor_TopRight/Group_Enter") as Game.UI.UICommon.IXUIGroup;
        if (null == m_Group_Enter)
        {
            Debug.Log("Group_Enter is null!");
        }
        #endregion
        #region IXUIList
        m_List = FindUIObject("Anchor_TopRight/Group_Find/Panel/List") as Game.UI.UICommon.IXUIList;
        if (null == m_List)
        {
            Debug.Log("List is null!");
        }
        #endregion
        #region IXUILabel
        m_Label_Time = FindUIObject("Anchor_TopRight/Group_Enter/Label_Time") as Game.UI.UICommon.IXUILabel;
        if (null == m_Label_Time)
        {
            Debug.Log("Label_Time is null!");
        }
        #endregion
        #region IXUILabel
        m_Label_Finding = FindUIObject("Anchor_TopRight/Label_Finding") as Game.UI.UICommon.IXUILabel;
        if (null == m_Label_Finding)
        {
            Debug.Log("Label_Finding is null!");
        }
        #endregion
        #region IXUIButton
        m_ImageButton_Open = FindUIObject("Anchor_TopRight/ImageButton_Open") as Game.UI.UICommon.IXUIButton;
        if (null == m_ImageButton_Open)
        {
            Debug.Log("ImageButton_Open is null!");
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
        if (null == m_Group_Find)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFind : Group_Find------ is null. ");
            m_Group_Find = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (null == m_Group_Enter)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFind : Group_Enter------ is null. ");
            m_Group_Enter = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (null == m_List)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFind : List------ is null. ");
            m_List = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (null == m_Label_Time)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFind : Label_Time------ is null. ");
            m_Label_Time = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (null == m_Label_Finding)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFind : Label_Finding------ is null. ");
            m_Label_Finding = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (null == m_ImageButton_Open)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgTeamFind : ImageButton_Open------ is null. ");
            m_ImageButton_Open = ServiceLocator<UIFactory>.GetInstance().LoadModul("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
    }
    #endregion

}
