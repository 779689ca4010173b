/*
 * Binds the help dialog's title label, description label and close button by child name, logs each
 * one that is missing, and, when the UI factory turns on null handling, puts default elements in
 * place of the missing ones. DlgHelpInfo looks up a help entry by key, keeps its title and
 * description, and shows the dialog. When the dialog opens it copies the kept text into the
 * labels. The close button hides the dialog. The text is only as current as the last
 * ShowHelpForKey call, because _OnOpen reads the kept strings and does no lookup.
 */
using UnityEngine;
using Game.UI.UICommon;
using F;
using Catalog;
using Core;
using Platform;
using D;
using Localization;
using Game.UI;

public class DlgHelpInfoBehaviour : XUIPanel
{
    public IXUILabel m_Label_Title;
    public IXUILabel m_Label_Des;
    public IXUIButton m_Button_Close;
    public override void Init()
    {
        base.Init();
        Transform tmpTsf;
        // The lookup goes by exact child name, so a renamed node leaves the field null and only
        // this log line reports it.
        tmpTsf = this.transform.FindChild("Label_Title");
        if (null != tmpTsf)
        {
            m_Label_Title = tmpTsf.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Title)
        {
            UnityEngine.Debug.Log("Label_Title is null!");
        }
        tmpTsf = this.transform.FindChild("Label_Des");
        if (null != tmpTsf)
        {
            m_Label_Des = tmpTsf.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Des)
        {
            UnityEngine.Debug.Log("Label_Des is null!");
        }
        tmpTsf = this.transform.FindChild("Button_Close");
        if (null != tmpTsf)
        {
            m_Button_Close = tmpTsf.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Close)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        // When the factory flag is set, missing widgets are replaced so that later calls such as
        // SetText or RegisterClickEventHandler have an object to act on. Without the flag the
        // fields can stay null.
        if (ServiceLocator<UIFactory>.Instance.UseNullExceptionHandler)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Replaces each widget that is still null with a default element from the factory and logs one
    /// warning per replacement. Widgets that were bound in Init are left as they are.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Label_Title)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! " + "------DlgHelpInfo : Label_Title------ is null. ");
            m_Label_Title = ServiceLocator<UIFactory>.Instance.CreateDefaultUiElement("XUILabel")as IXUILabel;
        }
        if (null == m_Label_Des)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! " + "------DlgHelpInfo : Label_Des------ is null. ");
            m_Label_Des = ServiceLocator<UIFactory>.Instance.CreateDefaultUiElement("XUILabel")as IXUILabel;
        }
        if (null == m_Button_Close)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! " + "------DlgHelpInfo : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.Instance.CreateDefaultUiElement("XUIButton")as IXUIButton;
        }
    }
}

namespace Game.UI
{
    public class DlgHelpInfo : DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>
    {
        public enum enumHelpInfo
        {
            None = 0,
        }
        
        string mHelpTitle = string.Empty;
        string mHelpDesc = string.Empty;
        public override string fileName
        {
            get
            {
                return StringTable.HelpInfoFileName();
            }
        }
        public override int layer
        {
            get
            {
                return -1;
            }
        }
        public override void Init()
        {
        }
        /// <summary>
        /// Shows whatever ShowHelpForKey last kept. If no entry was found, both labels get empty
        /// strings.
        /// </summary>
        protected override void _OnOpen()
        {
            this.m_pkBehaviour.m_Label_Title.SetText(mHelpTitle);
            this.m_pkBehaviour.m_Label_Des.SetText(mHelpDesc);
        }
        public override void RegisterEvent()
        {
            this.m_pkBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
        }
        /// <summary>
        /// Clears the old text first so that a failed lookup shows blanks instead of stale help.
        /// With one or two dot-separated parts only the first part is used, for example
        /// "grail.intro" becomes "grail". With three or more parts the whole key goes to the lookup
        /// unchanged.
        /// </summary>
        public void ShowHelpForKey(string helpid)
        {
            mHelpTitle = string.Empty;
            mHelpDesc = string.Empty;
            string[] strID = helpid.Split('.');
            if (strID.Length == 1)
            {
                helpid = strID[0];
            }
            else if (strID.Length == 2)
            {
                helpid = strID[0];
            }
            HelpEntry cfg = HelpDatabase.Instance.GetEntry(helpid);
            if (cfg!=null)
            {
                
                mHelpTitle = cfg.GetTitle();
                mHelpDesc = cfg.GetDescription();
            }



            // The dialog is shown even when no entry matched.
            SetVisible( true);
        }
        bool OnClose(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }


    }
}
