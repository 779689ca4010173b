/*
 * Binds the widgets of the gold-prayer event panel to public fields. Init looks each one up by its
 * path under the panel root, casts it to the field's interface and logs the widget name when the
 * result is null. When the UI manager's ProtectionEnabled flag is set, HandleNullException then
 * gives each still-null field a component that the UI manager returns for the matching type name.
 * Each such fallback logs a warning naming the panel and the widget.
 */
using UnityEngine;

public class DlgPrayformoneyBehaviour : Game.UI.UICommon.XUIPanel 
{
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	public Game.UI.UICommon.IXUIButton m_Button_Join;
	/// <summary>
	/// Bound as a button even though it sits inside Button_Join; the cast succeeds only if the
	/// object at Button_Join/Static_Join implements IXUIButton.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Static_Join;
	public Game.UI.UICommon.IXUISprite m_Sprite_BG3;
	public Game.UI.UICommon.IXUISprite m_SlicedSprite_BG;
	public Game.UI.UICommon.IXUISprite m_Sprite_BGStretch;
	public Game.UI.UICommon.IXUISprite m_SlicedSprite_Gold;
	public Game.UI.UICommon.IXUISprite m_SlicedSprite_TreasureBox;
	public Game.UI.UICommon.IXUILabel m_Label_Info1;
	public Game.UI.UICommon.IXUILabel m_Label_Info3;
	public Game.UI.UICommon.IXUILabel m_Label_Info2;
	public Game.UI.UICommon.IXUILabel m_Label_Join;
	public Game.UI.UICommon.IXUIGroup m_Message1;
	/// <summary>
	/// The one dynamic label, with its own interface and its own fallback type name,
	/// XUIDynamicLabel.
	/// </summary>
	public Game.UI.UICommon.IXUIDynamicLabel m_Label_TowerAwardInfo;

	/// <summary>
	/// Lookups are independent of each other and all follow base.Init. A field ends up null when
	/// its path is missing or the object there lacks the cast interface.
	/// </summary>
	public override void Init()
	{
		base.Init();

		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_Join = FindUIObject("Button_Join") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Join == null)
		{
			Debug.Log("Button_Join is null!");
		}
		m_Static_Join = FindUIObject("Button_Join/Static_Join") as Game.UI.UICommon.IXUIButton;
		if (m_Static_Join == null)
		{
			Debug.Log("Static_Join is null!");
		}
		// This path goes through XXX_MainFrame, so renaming that node in the prefab leaves the
		// field null.
		m_Sprite_BG3 = FindUIObject("XXX_MainFrame/Sprite_BG3") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_BG3 == null)
		{
			Debug.Log("Sprite_BG3 is null!");
		}
		// These four sprites sit under Message1/Group_Scale and are found by full path, not
		// through m_Message1, which is looked up on its own.
		m_SlicedSprite_BG = FindUIObject("Message1/Group_Scale/SlicedSprite_BG") as Game.UI.UICommon.IXUISprite;
		if (m_SlicedSprite_BG == null)
		{
			Debug.Log("SlicedSprite_BG is null!");
		}
		m_Sprite_BGStretch = FindUIObject("Message1/Group_Scale/Sprite_BGStretch") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_BGStretch == null)
		{
			Debug.Log("Sprite_BGStretch is null!");
		}
		m_SlicedSprite_Gold = FindUIObject("Message1/Group_Scale/SlicedSprite_Gold") as Game.UI.UICommon.IXUISprite;
		if (m_SlicedSprite_Gold == null)
		{
			Debug.Log("SlicedSprite_Gold is null!");
		}
		m_SlicedSprite_TreasureBox = FindUIObject("Message1/Group_Scale/SlicedSprite_TreasureBox") as Game.UI.UICommon.IXUISprite;
		if (m_SlicedSprite_TreasureBox == null)
		{
			Debug.Log("SlicedSprite_TreasureBox is null!");
		}
		m_Label_Info1 = FindUIObject("Label_Info1") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Info1 == null)
		{
			Debug.Log("Label_Info1 is null!");
		}
		// Info labels are looked up in the order 1, 3, 2; since each lookup stands alone, the
		// order has no effect.
		m_Label_Info3 = FindUIObject("Label_Info3") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Info3 == null)
		{
			Debug.Log("Label_Info3 is null!");
		}
		m_Label_Info2 = FindUIObject("Label_Info2") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Info2 == null)
		{
			Debug.Log("Label_Info2 is null!");
		}
		// Three levels deep, under Button_Join and then Static_Join, so both parent names must
		// stay unchanged for this lookup to succeed.
		m_Label_Join = FindUIObject("Button_Join/Static_Join/Label_Join") as Game.UI.UICommon.IXUILabel;
		if (m_Label_Join == null)
		{
			Debug.Log("Label_Join is null!");
		}
		m_Message1 = FindUIObject("Message1") as Game.UI.UICommon.IXUIGroup;
		if (m_Message1 == null)
		{
			Debug.Log("Message1 is null!");
		}
		m_Label_TowerAwardInfo = FindUIObject("Message1/Label_TowerAwardInfo") as Game.UI.UICommon.IXUIDynamicLabel;
		if (m_Label_TowerAwardInfo == null)
		{
			Debug.Log("Label_TowerAwardInfo is null!");
		}

		// Without protection, null fields stay null and the log lines above are all that reports
		// them.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Touches only fields that are still null, so widgets found by Init are kept and a second call
	/// changes nothing for them.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Button_Close------ is null. ");
			// The type name passed must match the field's interface; Static_Join also falls back
			// to XUIButton because it is declared as a button.
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_Join == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Button_Join------ is null. ");
			m_Button_Join = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Static_Join == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Static_Join------ is null. ");
			m_Static_Join = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Sprite_BG3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Sprite_BG3------ is null. ");
			m_Sprite_BG3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_SlicedSprite_BG == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : SlicedSprite_BG------ is null. ");
			m_SlicedSprite_BG = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_BGStretch == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Sprite_BGStretch------ is null. ");
			m_Sprite_BGStretch = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_SlicedSprite_Gold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : SlicedSprite_Gold------ is null. ");
			m_SlicedSprite_Gold = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_SlicedSprite_TreasureBox == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : SlicedSprite_TreasureBox------ is null. ");
			m_SlicedSprite_TreasureBox = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Label_Info1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Label_Info1------ is null. ");
			m_Label_Info1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Info3 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Label_Info3------ is null. ");
			m_Label_Info3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Info2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Label_Info2------ is null. ");
			m_Label_Info2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Join == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Label_Join------ is null. ");
			m_Label_Join = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Message1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Message1------ is null. ");
			// Message1 falls back to an XUIGroup component, matching its IXUIGroup field.
			m_Message1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if (m_Label_TowerAwardInfo == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPrayformoney : Label_TowerAwardInfo------ is null. ");
			m_Label_TowerAwardInfo = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIDynamicLabel") as Game.UI.UICommon.IXUIDynamicLabel;
		}
	}

}
