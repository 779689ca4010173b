/*
 * Binds the guild dungeon result screen's layout to typed fields: a continue button and its label,
 * the result and win labels, three star sprites under Group_Star and the award item list. Init
 * looks up each element by its path in the prefab and logs every one it cannot resolve. When the
 * UI manager's ProtectionEnabled flag is on, HandleNullException then gives each field that is
 * still null a generic component from the UI manager.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;

public class DlgGuildEctypeRsultBehaviour : XUIPanel
{
    public IXUIButton m_Button_GoOn;
    public IXUILabel m_Label_GoOn;
    public IXUILabel m_Label_Result;
    public IXUILabel m_Label_Win;
    public IXUISprite m_Sprite_1;
    public IXUISprite m_Sprite_2;
    public IXUISprite m_Sprite_3;
    public IXUIList m_List_ShowItem;

	public override void Init()
	{
        base.Init();

        // Each lookup casts with as, so an element of another control type gives null just as a
        // failed lookup does. The Debug.Log lines only report the problem and do not stop Init.
        m_Button_GoOn = FindUIObject("Button_GoOn") as IXUIButton;
        if (m_Button_GoOn == null) { Debug.Log("Button_GoOn is null!");}
        // This path goes through the Button_GoOn node, so renaming that node in the prefab breaks
        // both this lookup and the one above.
        m_Label_GoOn = FindUIObject("Button_GoOn/Label_GoOn") as IXUILabel;
        if (m_Label_GoOn == null) { Debug.Log("Label_GoOn is null!");}
        m_Label_Result = FindUIObject("Label_Result") as IXUILabel;
        if (m_Label_Result == null) { Debug.Log("Label_Result is null!");}
        m_Label_Win = FindUIObject("Label_Win") as IXUILabel;
        if (m_Label_Win == null) { Debug.Log("Label_Win is null!");}
        m_Sprite_1 = FindUIObject("Group_Star/Sprite_1") as IXUISprite;
        if (m_Sprite_1 == null) { Debug.Log("Sprite_1 is null!");}
        m_Sprite_2 = FindUIObject("Group_Star/Sprite_2") as IXUISprite;
        if (m_Sprite_2 == null) { Debug.Log("Sprite_2 is null!");}
        m_Sprite_3 = FindUIObject("Group_Star/Sprite_3") as IXUISprite;
        if (m_Sprite_3 == null) { Debug.Log("Sprite_3 is null!");}
        m_List_ShowItem = FindUIObject("Award/List_ShowItem") as IXUIList;
        if (m_List_ShowItem == null) { Debug.Log("List_ShowItem is null!");}

        // The fallback step runs only after every lookup has finished, so it sees the final state
        // of all fields. With protection off, unresolved fields stay null.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
	}

    /// <summary>
    /// Checks the fields in the same order as Init. For each null field it logs a warning naming
    /// the dialog and the element, then assigns whatever the UI manager's GetComponent returns for
    /// that control type name, cast with as to the field's interface.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_GoOn == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctypeRsult : Button_GoOn------ is null. ");
            m_Button_GoOn = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_GoOn == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctypeRsult : Label_GoOn------ is null. ");
            m_Label_GoOn = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Result == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctypeRsult : Label_Result------ is null. ");
            m_Label_Result = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Win == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctypeRsult : Label_Win------ is null. ");
            m_Label_Win = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Sprite_1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctypeRsult : Sprite_1------ is null. ");
            m_Sprite_1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctypeRsult : Sprite_2------ is null. ");
            m_Sprite_2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctypeRsult : Sprite_3------ is null. ");
            m_Sprite_3 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_List_ShowItem == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildEctypeRsult : List_ShowItem------ is null. ");
            // A field added to this method must request the type name that matches its interface,
            // here XUIList for IXUIList, or the as cast yields null.
            m_List_ShowItem = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
    }
}
