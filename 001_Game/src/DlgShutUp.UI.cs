/*
 * Binds the controls of a panel with two sections: one holds three duration buttons and a target
 * label, the other holds confirm and cancel buttons with two info labels. A close button and a tip
 * background sprite sit outside both sections. Init looks up every field by its path in the
 * hierarchy and logs each one it cannot find. When the UI manager's protection flag is on, Init
 * then calls HandleNullException, which refills each field that is still null from the manager. No
 * handlers are registered here; other code reads these public fields after Init has run.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game;
using Game.UI;


/// <summary>
/// Holds one public reference per control. A field stays null after Init if its path is missing and
/// protection is off, so callers must check it before use.
/// </summary>
public class DlgShutUpBehaviour : Game.UI.UICommon.XUIPanel
{


		/// <summary>
		/// Looked up at the panel root, unlike the other buttons, which sit under Function1 or
		/// Function2.
		/// </summary>
		public Game.UI.UICommon.IXUIButton m_Button_Close;
		public Game.UI.UICommon.IXUIButton m_Button_No2;
		public Game.UI.UICommon.IXUIButton m_Button_Ok2;
		/// <summary>
		/// The three duration buttons share the Function1 parent with Label_Target, so their paths
		/// in Init must change together if that group is renamed.
		/// </summary>
		public Game.UI.UICommon.IXUIButton m_Button_1hour;
		public Game.UI.UICommon.IXUIButton m_Button_3hour;
		public Game.UI.UICommon.IXUIButton m_Button_24hour;
		public Game.UI.UICommon.IXUIGroup m_Function2;
		public Game.UI.UICommon.IXUIGroup m_Function1;
		/// <summary>
		/// Label_No2 and Label_Ok2 are children of their buttons, while Label_Info1 and Label_Info2
		/// sit directly under Function2.
		/// </summary>
		public Game.UI.UICommon.IXUILabel m_Label_No2;
		public Game.UI.UICommon.IXUILabel m_Label_Ok2;
		public Game.UI.UICommon.IXUILabel m_Label_Info2;
		public Game.UI.UICommon.IXUILabel m_Label_Info1;
		public Game.UI.UICommon.IXUILabel m_Label_Target;
		public Game.UI.UICommon.IXUISprite m_Sprite_Tip_BG;

		public override void Init()
		{
			base.Init();
			
			// Each path names the control's place in the hierarchy, parent first. Because of the
			// as cast, the field is null both when the lookup fails and when the found object is
			// of a different type.
			m_Button_Close = this.FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
			if(m_Button_Close == null)
			{
				// This only logs, so Init carries on and every missing control is reported in one
				// pass.
				Debug.Log("Button_Close is null!");
			}
			m_Button_No2 = this.FindUIObject("Function2/Button_No2") as Game.UI.UICommon.IXUIButton;
			if(m_Button_No2 == null)
			{
				Debug.Log("Button_No2 is null!");
			}
			m_Button_Ok2 = this.FindUIObject("Function2/Button_Ok2") as Game.UI.UICommon.IXUIButton;
			if(m_Button_Ok2 == null)
			{
				Debug.Log("Button_Ok2 is null!");
			}
			m_Button_1hour = this.FindUIObject("Function1/Button_1hour") as Game.UI.UICommon.IXUIButton;
			if(m_Button_1hour == null)
			{
				Debug.Log("Button_1hour is null!");
			}
			m_Button_3hour = this.FindUIObject("Function1/Button_3hour") as Game.UI.UICommon.IXUIButton;
			if(m_Button_3hour == null)
			{
				Debug.Log("Button_3hour is null!");
			}
			m_Button_24hour = this.FindUIObject("Function1/Button_24hour") as Game.UI.UICommon.IXUIButton;
			if(m_Button_24hour == null)
			{
				Debug.Log("Button_24hour is null!");
			}
			m_Function2 = this.FindUIObject("Function2") as Game.UI.UICommon.IXUIGroup;
			if(m_Function2 == null)
			{
				Debug.Log("Function2 is null!");
			}
			m_Function1 = this.FindUIObject("Function1") as Game.UI.UICommon.IXUIGroup;
			if(m_Function1 == null)
			{
				Debug.Log("Function1 is null!");
			}
			m_Label_No2 = this.FindUIObject("Function2/Button_No2/Label_No2") as Game.UI.UICommon.IXUILabel;
			if(m_Label_No2 == null)
			{
				Debug.Log("Label_No2 is null!");
			}
			m_Label_Ok2 = this.FindUIObject("Function2/Button_Ok2/Label_Ok2") as Game.UI.UICommon.IXUILabel;
			if(m_Label_Ok2 == null)
			{
				Debug.Log("Label_Ok2 is null!");
			}
			m_Label_Info2 = this.FindUIObject("Function2/Label_Info2") as Game.UI.UICommon.IXUILabel;
			if(m_Label_Info2 == null)
			{
				Debug.Log("Label_Info2 is null!");
			}
			m_Label_Info1 = this.FindUIObject("Function2/Label_Info1") as Game.UI.UICommon.IXUILabel;
			if(m_Label_Info1 == null)
			{
				Debug.Log("Label_Info1 is null!");
			}
			m_Label_Target = this.FindUIObject("Function1/Label_Target") as Game.UI.UICommon.IXUILabel;
			if(m_Label_Target == null)
			{
				Debug.Log("Label_Target is null!");
			}
			m_Sprite_Tip_BG = this.FindUIObject("Sprite_Tip/Sprite_Tip_BG") as Game.UI.UICommon.IXUISprite;
			if(m_Sprite_Tip_BG == null)
			{
				Debug.Log("Sprite_Tip_BG is null!");
			}
			// This check runs after all lookups, so HandleNullException sees the final lookup
			// results. With protection off, missing controls stay null.
			if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
			{
               HandleNullException();
			}
		}
		/// <summary>
		/// Checks each field in the same order as Init and logs a warning naming the dialog and the
		/// control. It then assigns whatever the UIManager singleton returns from GetComponent for
		/// the control's type name (XUIButton, XUIGroup, XUILabel or XUISprite). Fields already
		/// found are left untouched, so calling it again only acts on the ones still null.
		/// </summary>
		public void HandleNullException()
		{
			
			if (m_Button_Close == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Button_Close------ is null. ");
				// The result goes through the same as cast, so if the manager returns an object of
				// another type, the field is still null afterwards.
				m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			}
			if (m_Button_No2 == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Button_No2------ is null. ");
				m_Button_No2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			}
			if (m_Button_Ok2 == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Button_Ok2------ is null. ");
				m_Button_Ok2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			}
			if (m_Button_1hour == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Button_1hour------ is null. ");
				m_Button_1hour = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			}
			if (m_Button_3hour == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Button_3hour------ is null. ");
				m_Button_3hour = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			}
			if (m_Button_24hour == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Button_24hour------ is null. ");
				m_Button_24hour = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
			}
			if (m_Function2 == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Function2------ is null. ");
				m_Function2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
			}
			if (m_Function1 == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Function1------ is null. ");
				m_Function1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
			}
			if (m_Label_No2 == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Label_No2------ is null. ");
				m_Label_No2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			}
			if (m_Label_Ok2 == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Label_Ok2------ is null. ");
				m_Label_Ok2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			}
			if (m_Label_Info2 == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Label_Info2------ is null. ");
				m_Label_Info2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			}
			if (m_Label_Info1 == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Label_Info1------ is null. ");
				m_Label_Info1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			}
			if (m_Label_Target == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Label_Target------ is null. ");
				m_Label_Target = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
			}
			if (m_Sprite_Tip_BG == null)
			{
				Debug.LogWarning("UI Resources and Code don't match! ------DlgShutUp : Sprite_Tip_BG------ is null. ");
				m_Sprite_Tip_BG = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
			}
		}
	}
