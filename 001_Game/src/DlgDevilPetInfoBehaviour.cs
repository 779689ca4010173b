/*
 * Looks up the pet info panel's six controls by their paths in the loaded layout during Init, and
 * logs each one it cannot find. When the UI manager's protection flag is on, Init then calls
 * HandleNullException. That method fills each control that is still missing with a component of
 * the matching type taken from the UI manager itself. Code that runs after Init therefore sees a
 * non-null control whenever that component exists.
 */
using UnityEngine;

public class DlgDevilPetInfoBehaviour : Game.UI.UICommon.XUIPanel
{
	public Game.UI.UICommon.IXUIGroup m_Group_Button;
	public Game.UI.UICommon.IXUIGroup m_Group_LevelUp;
	public Game.UI.UICommon.IXUIButton m_Button_Ok;
	public Game.UI.UICommon.IXUILabel m_Label_Ok;
	public Game.UI.UICommon.IXUILabel m_Label_Info2;
	public Game.UI.UICommon.IXUILabel m_Label_Info3;
	
	/// <summary>
	/// Calls base.Init first, then looks up every control. A control that is missing from the
	/// layout, or that has another type so the as cast fails, is left null and only logged.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// Paths nest: the Ok button and its label sit under Group_Button, and the two info labels
		// sit under Group_LevelUp.
		m_Group_Button = FindUIObject("Group_Button") as Game.UI.UICommon.IXUIGroup;
		if(m_Group_Button == null)
		{
		    Debug.Log("Group_Button is null!");
		}
		m_Group_LevelUp = FindUIObject("Group_LevelUp") as Game.UI.UICommon.IXUIGroup;
		if(m_Group_LevelUp == null)
		{
		    Debug.Log("Group_LevelUp is null!");
		}
		m_Button_Ok = FindUIObject("Group_Button/Button_Ok") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Ok == null)
		{
		    Debug.Log("Button_Ok is null!");
		}
		m_Label_Ok = FindUIObject("Group_Button/Button_Ok/Label_Ok") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Ok == null)
		{
		    Debug.Log("Label_Ok is null!");
		}
		m_Label_Info2 = FindUIObject("Group_LevelUp/Label_Info2") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Info2 == null)
		{
		    Debug.Log("Label_Info2 is null!");
		}
		m_Label_Info3 = FindUIObject("Group_LevelUp/Label_Info3") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Info3 == null)
		{
		    Debug.Log("Label_Info3 is null!");
		}

        // The fallbacks run only when protection is on; otherwise missing controls stay null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
            HandleNullException();
    }

    /// <summary>
    /// Replaces only fields that are still null, so any control found in Init is kept, and each
    /// replacement is logged as a warning that names the panel and the control.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Group_Button == null)
        {
		    Debug.LogWarning("UI Resources and Code don't match! "+"------DlgDevilPetInfo : Group_Button------"+" is null. ");
		    // The replacement comes from the UI manager's own GameObject through GetComponent by
		    // type name, so if it has no such component the as cast gives null again. Both groups
		    // share that one component, and so do all three labels.
		    m_Group_Button = Game.Common.Singleton<Game.UIManager>.singleton
                .GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_LevelUp == null)
        {
		    Debug.LogWarning("UI Resources and Code don't match! "+"------DlgDevilPetInfo : Group_LevelUp------"+" is null. ");
		    m_Group_LevelUp = Game.Common.Singleton<Game.UIManager>.singleton
                .GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Button_Ok == null)
        {
		    Debug.LogWarning("UI Resources and Code don't match! "+"------DlgDevilPetInfo : Button_Ok------"+" is null. ");
		    m_Button_Ok = Game.Common.Singleton<Game.UIManager>.singleton
                .GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Label_Ok == null)
        {
		    Debug.LogWarning("UI Resources and Code don't match! "+"------DlgDevilPetInfo : Label_Ok------"+" is null. ");
		    m_Label_Ok = Game.Common.Singleton<Game.UIManager>.singleton
                .GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Info2 == null)
        {
		    Debug.LogWarning("UI Resources and Code don't match! "+"------DlgDevilPetInfo : Label_Info2------"+" is null. ");
		    m_Label_Info2 = Game.Common.Singleton<Game.UIManager>.singleton
                .GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Info3 == null)
        {
		    Debug.LogWarning("UI Resources and Code don't match! "+"------DlgDevilPetInfo : Label_Info3------"+" is null. ");
		    m_Label_Info3 = Game.Common.Singleton<Game.UIManager>.singleton
                .GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
    }
}
