using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgEctypeInfoBehaviour : XUIPanel
{
		public IXUIGroup m_Group_ReturnReset;
		public IXUIGroup m_Group_Reset;
		public IXUIGroup m_Group_Return;
		public IXUIGroup m_Group_Exit;
		public IXUIButton m_Button_Reset;
		public IXUIButton m_Button_Return;
		public IXUIButton m_Button_Exit;
		public IXUILabel m_Label_Title;
		public IXUILabel m_Label_Time;

        public override void Init()
        {
            base.Init();

            m_Group_ReturnReset = FindUIObject("Anchor_TopRight/Group_ReturnReset") as IXUIGroup;
            if (m_Group_ReturnReset == null)
            {
                UnityEngine.Debug.Log("Group_ReturnReset is null!");
            }
            m_Group_Reset = FindUIObject("Anchor_TopRight/Group_ReturnReset/Group_Reset") as IXUIGroup;
            if (m_Group_Reset == null)
            {
                UnityEngine.Debug.Log("Group_Reset is null!");
            }
            m_Group_Return = FindUIObject("Anchor_TopRight/Group_ReturnReset/Group_Return") as IXUIGroup;
            if (m_Group_Return == null)
            {
                UnityEngine.Debug.Log("Group_Return is null!");
            }
            m_Group_Exit = FindUIObject("Anchor_TopRight/Group_Exit") as IXUIGroup;
            if (m_Group_Exit == null)
            {
                UnityEngine.Debug.Log("Group_Exit is null!");
            }
            m_Button_Reset = FindUIObject("Anchor_TopRight/Group_ReturnReset/Group_Reset/Button_Reset") as IXUIButton;
            if (m_Button_Reset == null)
            {
                UnityEngine.Debug.Log("Button_Reset is null!");
            }
            m_Button_Return = FindUIObject("Anchor_TopRight/Group_ReturnReset/Group_Return/Button_Return") as IXUIButton;
            if (m_Button_Return == null)
            {
                UnityEngine.Debug.Log("Button_Return is null!");
            }
            m_Button_Exit = FindUIObject("Anchor_TopRight/Group_Exit/Button_Exit") as IXUIButton;
            if (m_Button_Exit == null)
            {
                UnityEngine.Debug.Log("Button_Exit is null!");
            }
            m_Label_Title = FindUIObject("Anchor_TopRight/Group_Time/Label_Title") as IXUILabel;
            if (m_Label_Title == null)
            {
                UnityEngine.Debug.Log("Label_Title is null!");
            }
            m_Label_Time = FindUIObject("Anchor_TopRight/Group_Time/Label_Time") as IXUILabel;
            if (m_Label_Time == null)
            {
                UnityEngine.Debug.Log("Label_Time is null!");
            }
            if (ServiceLocator<UIFactory>.Instance().IsDebug())
            {
                HandleNullException();
            }
        }

        public void HandleNullException()
        {
            if (m_Group_ReturnReset == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeInfo : Group_ReturnReset------ is null. ");
                m_Group_ReturnReset = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIGroup") as IXUIGroup;
            }
            if (m_Group_Reset == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeInfo : Group_Reset------ is null. ");
                m_Group_Reset = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIGroup") as IXUIGroup;
            }
            if (m_Group_Return == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeInfo : Group_Return------ is null. ");
                m_Group_Return = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIGroup") as IXUIGroup;
            }
            if (m_Group_Exit == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeInfo : Group_Exit------ is null. ");
                m_Group_Exit = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIGroup") as IXUIGroup;
            }
            if (m_Button_Reset == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeInfo : Button_Reset------ is null. ");
                m_Button_Reset = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIButton") as IXUIButton;
            }
            if (m_Button_Return == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeInfo : Button_Return------ is null. ");
                m_Button_Return = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIButton") as IXUIButton;
            }
            if (m_Button_Exit == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeInfo : Button_Exit------ is null. ");
                m_Button_Exit = ServiceLocator<UIFactory>.Instance().CreateDummy("XUIButton") as IXUIButton;
            }
            if (m_Label_Title == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeInfo : Label_Title------ is null. ");
                m_Label_Title = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }
            if (m_Label_Time == null)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeInfo : Label_Time------ is null. ");
                m_Label_Time = ServiceLocator<UIFactory>.Instance().CreateDummy("XUILabel") as IXUILabel;
            }

        }
}
