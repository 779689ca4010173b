 /// <summary>
 /// Looks up the mail dialog's close button and inbox label by their layout paths during Init, and
 /// logs each lookup that fails. When the UI manager's protection flag is set, Init then calls
 /// HandleNullException, which fills each still-null field with a component the manager returns by
 /// type name.
 /// </summary>
 public class DlgMailMainBehaviour : Game.UI.UICommon.XUIPanel
 {
        public Game.UI.UICommon.IXUIButton m_Button_Close;
        public Game.UI.UICommon.IXUILabel m_Label_Inbox;
        // The window's two tabs: the inbox and a new mail.
        public Game.UI.UICommon.IXUICheckBox m_Checkbox_Inbox;
        public Game.UI.UICommon.IXUICheckBox m_Checkbox_NewMail;
        public override void Init()
        {
            base.Init();
            
            // The as-cast gives null both when nothing exists at the path and when the object
            // there is not a button, so either case reaches the log below.
            m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
            if (null == m_Button_Close)
            {
                UnityEngine.Debug.Log("Button_Close is null!");
            }
            m_Label_Inbox = FindUIObject("Checkbox/Checkbox_Inbox/Label_Inbox") as Game.UI.UICommon.IXUILabel;
            if (null == m_Label_Inbox)
            {
                UnityEngine.Debug.Log("Label_Inbox is null!");
            }

            m_Checkbox_Inbox = FindUIObject("Checkbox/Checkbox_Inbox") as Game.UI.UICommon.IXUICheckBox;
            if (null == m_Checkbox_Inbox)
            {
                UnityEngine.Debug.Log("Checkbox_Inbox is null!");
            }
            m_Checkbox_NewMail = FindUIObject("Checkbox/Checkbox_NewMail") as Game.UI.UICommon.IXUICheckBox;
            if (null == m_Checkbox_NewMail)
            {
                UnityEngine.Debug.Log("Checkbox_NewMail is null!");
            }

            // Runs only after both lookups, so HandleNullException sees their final results.
            if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
            {
              HandleNullException();
            }
        }

        public void HandleNullException()
        {
            if (null == m_Button_Close)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMailMain : Button_Close------ is null. ");
                // The field stays null if the manager's component cannot be cast to the interface.
                m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
            }
            if (null == m_Label_Inbox)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMailMain : Label_Inbox------ is null. ");
                m_Label_Inbox = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
            }
            if (null == m_Checkbox_Inbox)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMailMain : Checkbox_Inbox------ is null. ");
                m_Checkbox_Inbox = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
            }
            if (null == m_Checkbox_NewMail)
            {
                UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMailMain : Checkbox_NewMail------ is null. ");
                m_Checkbox_NewMail = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUICheckBox") as Game.UI.UICommon.IXUICheckBox;
            }
        }
 }
