/*
 * Binds the relic treasure award panel's widgets by path, and logs each path that resolves to
 * nothing. The award button holds Static_Award, which holds the Label_State label. Under
 * Group_Award_G, Message1 and Message2 each hold two info labels and a background sprite inside
 * their own Group_Scale node. Two light sprites sit under light. Once every lookup has run, Init
 * calls HandleNullException if the UI manager's protection flag is set, and that method fills each
 * still-null field with a component fetched from the UI manager by type name.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;

/// <summary>
/// Every field stays null until Init, and a widget missing from the prefab stays null afterwards
/// unless protection is enabled.
/// </summary>
public class DlgRelicSeekTreasureAwardBehaviour : XUIPanel
{
	public IXUIButton m_Button_Award;
	public IXUIButton m_Static_Award;
	public IXUILabel m_Label_State;
	public IXUILabel m_Label_RelicAwardInfo;
	public IXUILabel m_Label_RelicAwardInfo2;
	public IXUILabel m_Label_RelicAwardInfo_G;
	public IXUILabel m_Label_RelicAwardInfo2_G;
	public IXUILabel m_Label_TitleX;
	public IXUILabel m_Label_CountDown;
	public IXUIGroup m_Message1;
	public IXUIGroup m_Message2;
	public IXUISprite m_SlicedSprite_BG1;
	public IXUISprite m_SlicedSprite_BG2;
	public IXUISprite m_Sprite_light001;
	public IXUISprite m_Sprite_light002;

	public override void Init()
	{
		base.Init();
		// Every lookup is cast with as, so a widget at the right path but of another type gives
		// null, the same as a missing one.
		m_Button_Award = FindUIObject("Button_Award") as IXUIButton;
		if (null == m_Button_Award)
		{
			Debug.Log("Button_Award is null!");
		}
		// Static_Award is looked up as an IXUIButton, so the object at this path must support that
		// interface or the field ends up null.
		m_Static_Award = FindUIObject("Button_Award/Static_Award") as IXUIButton;
		if (null == m_Static_Award)
		{
			Debug.Log("Static_Award is null!");
		}
		// This path depends on both Button_Award and Static_Award staying in place, so renaming
		// either one in the prefab breaks this label too.
		m_Label_State = FindUIObject("Button_Award/Static_Award/Label_State") as IXUILabel;
		if (null == m_Label_State)
		{
			Debug.Log("Label_State is null!");
		}
		// Group_Award_G itself is never bound; it only serves as part of the path for the message
		// widgets below it.
		m_Label_RelicAwardInfo = FindUIObject("Group_Award_G/Message1/Label_RelicAwardInfo") as IXUILabel;
		if (null == m_Label_RelicAwardInfo)
		{
			Debug.Log("Label_RelicAwardInfo is null!");
		}
		m_Label_RelicAwardInfo2 = FindUIObject("Group_Award_G/Message1/Label_RelicAwardInfo2") as IXUILabel;
		if (null == m_Label_RelicAwardInfo2)
		{
			Debug.Log("Label_RelicAwardInfo2 is null!");
		}
		m_Label_RelicAwardInfo_G = FindUIObject("Group_Award_G/Message2/Label_RelicAwardInfo_G") as IXUILabel;
		if (null == m_Label_RelicAwardInfo_G)
		{
			Debug.Log("Label_RelicAwardInfo_G is null!");
		}
		m_Label_RelicAwardInfo2_G = FindUIObject("Group_Award_G/Message2/Label_RelicAwardInfo2_G") as IXUILabel;
		if (null == m_Label_RelicAwardInfo2_G)
		{
			Debug.Log("Label_RelicAwardInfo2_G is null!");
		}
		m_Label_TitleX = FindUIObject("Label_TitleX") as IXUILabel;
		if (null == m_Label_TitleX)
		{
			Debug.Log("Label_TitleX is null!");
		}
		m_Label_CountDown = FindUIObject("Label_CountDown") as IXUILabel;
		if (null == m_Label_CountDown)
		{
			Debug.Log("Label_CountDown is null!");
		}
		// The message groups are looked up separately from their child labels, so a child label
		// can resolve even when its group's cast fails, and the reverse.
		m_Message1 = FindUIObject("Group_Award_G/Message1") as IXUIGroup;
		if (null == m_Message1)
		{
			Debug.Log("Message1 is null!");
		}
		m_Message2 = FindUIObject("Group_Award_G/Message2") as IXUIGroup;
		if (null == m_Message2)
		{
			Debug.Log("Message2 is null!");
		}
		// The background sprites sit one level deeper, under Group_Scale1 and Group_Scale2, and
		// must stay there for these paths to resolve.
		m_SlicedSprite_BG1 = FindUIObject("Group_Award_G/Message1/Group_Scale1/SlicedSprite_BG1") as IXUISprite;
		if (null == m_SlicedSprite_BG1)
		{
			Debug.Log("SlicedSprite_BG1 is null!");
		}
		m_SlicedSprite_BG2 = FindUIObject("Group_Award_G/Message2/Group_Scale2/SlicedSprite_BG2") as IXUISprite;
		if (null == m_SlicedSprite_BG2)
		{
			Debug.Log("SlicedSprite_BG2 is null!");
		}
		// Both light sprites are found under a node named light, which is not bound as a field
		// here.
		m_Sprite_light001 = FindUIObject("light/Sprite_light001") as IXUISprite;
		if (null == m_Sprite_light001)
		{
			Debug.Log("Sprite_light001 is null!");
		}
		m_Sprite_light002 = FindUIObject("light/Sprite_light002") as IXUISprite;
		if (null == m_Sprite_light002)
		{
			Debug.Log("Sprite_light002 is null!");
		}


        // Runs only after every lookup, so every miss has been logged before any field is
        // replaced.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
	        HandleNullException();
        }

	}

	/// <summary>
	/// Only null fields are replaced, so repeated calls leave resolved widgets alone. Each
	/// replacement comes from the UI manager's GetComponent with the type-name string that matches
	/// the field's kind: XUIButton, XUILabel, XUIGroup or XUISprite.
	/// </summary>
	public void HandleNullException()
	{
		if (null == m_Button_Award)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Button_Award------ is null. ");
			m_Button_Award = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == m_Static_Award)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Static_Award------ is null. ");
			// Static_Award gets the XUIButton component here because its field is typed as a
			// button.
			m_Static_Award = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (null == m_Label_State)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Label_State------ is null. ");
			m_Label_State = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_Label_RelicAwardInfo)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Label_RelicAwardInfo------ is null. ");
			m_Label_RelicAwardInfo = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_Label_RelicAwardInfo2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Label_RelicAwardInfo2------ is null. ");
			m_Label_RelicAwardInfo2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_Label_RelicAwardInfo_G)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Label_RelicAwardInfo_G------ is null. ");
			m_Label_RelicAwardInfo_G = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_Label_RelicAwardInfo2_G)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Label_RelicAwardInfo2_G------ is null. ");
			m_Label_RelicAwardInfo2_G = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_Label_TitleX)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Label_TitleX------ is null. ");
			m_Label_TitleX = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_Label_CountDown)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Label_CountDown------ is null. ");
			m_Label_CountDown = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (null == m_Message1)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Message1------ is null. ");
			// The message groups are replaced with XUIGroup components. A field stays null if
			// GetComponent returns nothing or an object that does not implement IXUIGroup.
			m_Message1 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == m_Message2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Message2------ is null. ");
			m_Message2 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (null == m_SlicedSprite_BG1)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : SlicedSprite_BG1------ is null. ");
			// The sprite fields get XUISprite components, and the same as-cast rule applies: an
			// object of the wrong type leaves the field null.
			m_SlicedSprite_BG1 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (null == m_SlicedSprite_BG2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : SlicedSprite_BG2------ is null. ");
			m_SlicedSprite_BG2 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (null == m_Sprite_light001)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Sprite_light001------ is null. ");
			m_Sprite_light001 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (null == m_Sprite_light002)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRelicSeekTreasureAward : Sprite_light002------ is null. ");
			m_Sprite_light002 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
	}
}
