using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgEctypeDFBehaviour : XUIPanel
{
		public IXUIButton m_Button_Information;
		public IXUIButton m_Button_RankList;
		public IXUIButton m_Button_Close;
		public IXUIButton m_Button_OK;
		public IXUIButton m_Button_Buy;
		public IXUILabel m_Label_OK;
		public IXUILabel m_Label_Num;
		public IXUILabel m_Label_Time;
		public IXUILabel m_Label_Name;
		public IXUILabel m_Label_Power;
		public IXUILabel m_Label_Title;
		public IXUILabel m_Label_HistoryAwardTitle;
		public IXUILabel m_Label_Index;
		public IXUILabel m_Label_AwardTitle;
		public IXUIGroup m_Animation_Finish;
		public IXUIGroup m_Group_EctypeEnter;
		public IXUIList m_List_CurAwardItem;
		public IXUIList m_List_HistoryAwardItem;
		public IXUIList m_List_Monster;
		public IXUIPicture m_Texture_Head;

        public override void Init()
        {
            base.Init();

            m_Button_Information = FindUIObject("Button_Information") as IXUIButton;
            if (m_Button_Information == null)
            {
                UnityEngine.Debug.Log("Button_Information is null!");
            }
            m_Button_RankList = FindUIObject("Button_RankList") as IXUIButton;
            if (m_Button_RankList == null)
            {
                UnityEngine.Debug.Log("Button_RankList is null!");
            }
            m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
            if (m_Button_Close == null)
            {
                UnityEngine.Debug.Log("Button_Close is null!");
            }
            m_Button_OK = FindUIObject("Button_OK") as IXUIButton;
            if (m_Button_OK == null)
            {
                UnityEngine.Debug.Log("Button_OK is null!");
            }
            m_Button_Buy = FindUIObject("Button_Buy") as IXUIButton;
            if (m_Button_Buy == null)
            {
                UnityEngine.Debug.Log("Button_Buy is null!");
            }
            m_Label_OK = FindUIObject("Button_OK/Label_OK") as IXUILabel;
            if (m_Label_OK == null)
            {
                UnityEngine.Debug.Log("Label_OK is null!");
            }
            m_Label_Num = FindUIObject("Button_Buy/Label_Num") as IXUILabel;
            if (m_Label_Num == null)
            {
                UnityEngine.Debug.Log("Label_Num is null!");
            }
            m_Label_Time = FindUIObject("Button_Buy/Label_Time") as IXUILabel;
            if (m_Label_Time == null)
            {
                UnityEngine.Debug.Log("Label_Time is null!");
            }
            m_Label_Name = FindUIObject("Group_EctypeEnter/Label_Name") as IXUILabel;
            if (m_Label_Name == null)
            {
                UnityEngine.Debug.Log("Label_Name is null!");
            }
            m_Label_Power = FindUIObject("Group_EctypeEnter/Label_Power") as IXUILabel;
            if (m_Label_Power == null)
            {
                UnityEngine.Debug.Log("Label_Power is null!");
            }
            m_Label_Title = FindUIObject("Group_EctypeEnter/Label_Title") as IXUILabel;
            if (m_Label_Title == null)
            {
                UnityEngine.Debug.Log("Label_Title is null!");
            }
            m_Label_HistoryAwardTitle = FindUIObject("Label_HistoryAwardTitle") as IXUILabel;
            if (m_Label_HistoryAwardTitle == null)
            {
                UnityEngine.Debug.Log("Label_HistoryAwardTitle is null!");
            }
            m_Label_Index = FindUIObject("Label_Index") as IXUILabel;
            if (m_Label_Index == null)
            {
                UnityEngine.Debug.Log("Label_Index is null!");
            }
            m_Label_AwardTitle = FindUIObject("Label_AwardTitle") as IXUILabel;
            if (m_Label_AwardTitle == null)
            {
                UnityEngine.Debug.Log("Label_AwardTitle is null!");
            }
            m_Animation_Finish = FindUIObject("Animation_Finish") as IXUIGroup;
            if (m_Animation_Finish == null)
            {
                UnityEngine.Debug.Log("Animation_Finish is null!");
            }
            m_Group_EctypeEnter = FindUIObject("Group_EctypeEnter") as IXUIGroup;
            if (m_Group_EctypeEnter == null)
            {
                UnityEngine.Debug.Log("Group_EctypeEnter is null!");
            }
            m_List_CurAwardItem = FindUIObject("List_CurAwardItem") as IXUIList;
            if (m_List_CurAwardItem == null)
            {
                UnityEngine.Debug.Log("List_CurAwardItem is null!");
            }
            m_List_HistoryAwardItem = FindUIObject("List_HistoryAwardItem") as IXUIList;
            if (m_List_HistoryAwardItem == null)
            {
                UnityEngine.Debug.Log("List_HistoryAwardItem is null!");
            }
            m_List_Monster = FindUIObject("Panel_EctypeFinish/List_Monster") as IXUIList;
            if (m_List_Monster == null)
            {
                UnityEngine.Debug.Log("List_Monster is null!");
            }
            m_Texture_Head = FindUIObject("Texture_Head") as IXUIPicture;
            if (m_Texture_Head == null)
            {
                UnityEngine.Debug.Log("Texture_Head is null!");
            }
            if (ServiceLocator<UIFactory>.Instance().IsDebug())
            {
                HandleNullException();
            }
        }

        public void HandleNullException()
        {
            if (m_Button_Information == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Button_Information------ is null. ");
                m_Button_Information = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIButton") as IXUIButton;
            }
            if (m_Button_RankList == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Button_RankList------ is null. ");
                m_Button_RankList = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIButton") as IXUIButton;
            }
            if (m_Button_Close == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Button_Close------ is null. ");
                m_Button_Close = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIButton") as IXUIButton;
            }
            if (m_Button_OK == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Button_OK------ is null. ");
                m_Button_OK = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIButton") as IXUIButton;
            }
            if (m_Button_Buy == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Button_Buy------ is null. ");
                m_Button_Buy = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIButton") as IXUIButton;
            }
            if (m_Label_OK == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Label_OK------ is null. ");
                m_Label_OK = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Num == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Label_Num------ is null. ");
                m_Label_Num = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Time == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Label_Time------ is null. ");
                m_Label_Time = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Name == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Label_Name------ is null. ");
                m_Label_Name = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Power == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Label_Power------ is null. ");
                m_Label_Power = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Title == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Label_Title------ is null. ");
                m_Label_Title = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_HistoryAwardTitle == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Label_HistoryAwardTitle------ is null. ");
                m_Label_HistoryAwardTitle = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Index == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Label_Index------ is null. ");
                m_Label_Index = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_AwardTitle == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Label_AwardTitle------ is null. ");
                m_Label_AwardTitle = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Animation_Finish == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Animation_Finish------ is null. ");
                m_Animation_Finish = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIGroup") as IXUIGroup;
            }
            if (m_Group_EctypeEnter == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Group_EctypeEnter------ is null. ");
                m_Group_EctypeEnter = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIGroup") as IXUIGroup;
            }
            if (m_List_CurAwardItem == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : List_CurAwardItem------ is null. ");
                m_List_CurAwardItem = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIList") as IXUIList;
            }
            if (m_List_HistoryAwardItem == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : List_HistoryAwardItem------ is null. ");
                m_List_HistoryAwardItem = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIList") as IXUIList;
            }
            if (m_List_Monster == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : List_Monster------ is null. ");
                m_List_Monster = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIList") as IXUIList;
            }
            if (m_Texture_Head == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeDF : Texture_Head------ is null. ");
                m_Texture_Head = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIPicture") as IXUIPicture;
            }

        }
}
