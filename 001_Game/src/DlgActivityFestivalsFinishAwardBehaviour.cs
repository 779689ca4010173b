/*
 * Binds the festival reward panel's controls by their path in the UI hierarchy, logging each one
 * that is not found. When UIManager's protection mode is on, HandleNullException then fills each
 * missing field with a component fetched from UIManager by type name and writes a warning that
 * names the panel and the control.
 */
using UnityEngine;
using Game;
using Game.UI.UICommon;
using Game.UI;
using Game.Logic;
using Game.Common;

public class DlgActivityFestivalsFinishAwardBehaviour : XUIPanel
{
    /// <summary>
    /// The award button. The static button and the state label are found as its children.
    /// </summary>
    public IXUIButton m_Button_Award;
    public IXUIButton m_Static_Award;
    public IXUILabel m_Label_State;
    /// <summary>
    /// These are reward text labels. The first two are under Message1 and the two ending in _G are
    /// under Message2, both within Group_Award_G.
    /// </summary>
    public IXUILabel m_Label_RelicAwardInfo;
    public IXUILabel m_Label_RelicAwardInfo2;
    public IXUILabel m_Label_RelicAwardInfo_G;
    public IXUILabel m_Label_RelicAwardInfo2_G;
    public IXUILabel m_Label_TitleX;
    public IXUILabel m_Label_CountDown;
    /// <summary>
    /// m_Message1 and m_Message2 are the groups that hold the two sets of reward labels.
    /// </summary>
    public IXUIGroup m_Message1;
    public IXUIGroup m_Message2;
    /// <summary>
    /// These are background sprites, each under its own scale group inside Message1 or Message2.
    /// </summary>
    public IXUISprite m_SlicedSprite_BG1;
    public IXUISprite m_SlicedSprite_BG2;
    /// <summary>
    /// These are two sprites under the "light" node.
    /// </summary>
    public IXUISprite m_Sprite_light001;
    public IXUISprite m_Sprite_light002;
    public override void Init()
    {
        // The base panel setup runs before any child lookup.
        base.Init();
        // Each lookup casts the found object to the field's interface. A missing object or one of
        // another type leaves the field null, and only a log line records it.
        m_Button_Award = FindUIObject("Button_Award") as IXUIButton;
        if (m_Button_Award == null)
        {
            Debug.Log("Button_Award is null!");
        }
        m_Static_Award = FindUIObject("Button_Award/Static_Award") as IXUIButton;
        if (m_Static_Award == null)
        {
            Debug.Log("Static_Award is null!");
        }
        m_Label_State = FindUIObject("Button_Award/Static_Award/Label_State") as IXUILabel;
        if (m_Label_State == null)
        {
            Debug.Log("Label_State is null!");
        }
        m_Label_RelicAwardInfo = FindUIObject("Group_Award_G/Message1/Label_RelicAwardInfo") as IXUILabel;
        if (m_Label_RelicAwardInfo == null)
        {
            Debug.Log("Label_RelicAwardInfo is null!");
        }
        m_Label_RelicAwardInfo2 = FindUIObject("Group_Award_G/Message1/Label_RelicAwardInfo2") as IXUILabel;
        if (m_Label_RelicAwardInfo2 == null)
        {
            Debug.Log("Label_RelicAwardInfo2 is null!");
        }
        m_Label_RelicAwardInfo_G = FindUIObject("Group_Award_G/Message2/Label_RelicAwardInfo_G") as IXUILabel;
        if (m_Label_RelicAwardInfo_G == null)
        {
            Debug.Log("Label_RelicAwardInfo_G is null!");
        }
        m_Label_RelicAwardInfo2_G = FindUIObject("Group_Award_G/Message2/Label_RelicAwardInfo2_G") as IXUILabel;
        if (m_Label_RelicAwardInfo2_G == null)
        {
            Debug.Log("Label_RelicAwardInfo2_G is null!");
        }
        m_Label_TitleX = FindUIObject("Label_TitleX") as IXUILabel;
        if (m_Label_TitleX == null)
        {
            Debug.Log("Label_TitleX is null!");
        }
        m_Label_CountDown = FindUIObject("Label_CountDown") as IXUILabel;
        if (m_Label_CountDown == null)
        {
            Debug.Log("Label_CountDown is null!");
        }
        m_Message1 = FindUIObject("Group_Award_G/Message1") as IXUIGroup;
        if (m_Message1 == null)
        {
            Debug.Log("Message1 is null!");
        }
        m_Message2 = FindUIObject("Group_Award_G/Message2") as IXUIGroup;
        if (m_Message2 == null)
        {
            Debug.Log("Message2 is null!");
        }
        m_SlicedSprite_BG1 = FindUIObject("Group_Award_G/Message1/Group_Scale1/SlicedSprite_BG1") as IXUISprite;
        if (m_SlicedSprite_BG1 == null)
        {
            Debug.Log("SlicedSprite_BG1 is null!");
        }
        m_SlicedSprite_BG2 = FindUIObject("Group_Award_G/Message2/Group_Scale2/SlicedSprite_BG2") as IXUISprite;
        if (m_SlicedSprite_BG2 == null)
        {
            Debug.Log("SlicedSprite_BG2 is null!");
        }
        m_Sprite_light001 = FindUIObject("light/Sprite_light001") as IXUISprite;
        if (m_Sprite_light001 == null)
        {
            Debug.Log("Sprite_light001 is null!");
        }
        m_Sprite_light002 = FindUIObject("light/Sprite_light002") as IXUISprite;
        if (m_Sprite_light002 == null)
        {
            Debug.Log("Sprite_light002 is null!");
        }
	// Only in protection mode are null fields replaced. Otherwise they stay null after Init.
	if(Singleton<UIManager>.singleton.ProtectionEnabled) {
		HandleNullException();
	}
    }

	/// <summary>
	/// Checks the fields in the order Init assigns them. For each null field it logs a mismatch
	/// warning and fetches a component from UIManager by the type name matching that field's
	/// interface. Fields that were found are never touched.
	/// </summary>
	public void HandleNullException() {
		if(m_Button_Award == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Button_Award------ is null. ");
			// Buttons request "XUIButton", labels "XUILabel", groups "XUIGroup" and sprites
			// "XUISprite". Each name must match the cast that follows, or the cast leaves the
			// field null.
			m_Button_Award = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Static_Award == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Static_Award------ is null. ");
			m_Static_Award = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if(m_Label_State == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Label_State------ is null. ");
			m_Label_State = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_RelicAwardInfo == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Label_RelicAwardInfo------ is null. ");
			m_Label_RelicAwardInfo = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_RelicAwardInfo2 == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Label_RelicAwardInfo2------ is null. ");
			m_Label_RelicAwardInfo2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_RelicAwardInfo_G == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Label_RelicAwardInfo_G------ is null. ");
			m_Label_RelicAwardInfo_G = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_RelicAwardInfo2_G == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Label_RelicAwardInfo2_G------ is null. ");
			m_Label_RelicAwardInfo2_G = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_TitleX == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Label_TitleX------ is null. ");
			m_Label_TitleX = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_CountDown == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Label_CountDown------ is null. ");
			m_Label_CountDown = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if(m_Message1 == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Message1------ is null. ");
			m_Message1 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_Message2 == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Message2------ is null. ");
			m_Message2 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if(m_SlicedSprite_BG1 == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : SlicedSprite_BG1------ is null. ");
			m_SlicedSprite_BG1 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_SlicedSprite_BG2 == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : SlicedSprite_BG2------ is null. ");
			m_SlicedSprite_BG2 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_light001 == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Sprite_light001------ is null. ");
			m_Sprite_light001 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if(m_Sprite_light002 == null) {
Debug.LogWarning("UI Resources and Code don't match! ------DlgActivityFestivalsFinishAward : Sprite_light002------ is null. ");
			m_Sprite_light002 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
	}
}
