/*
 * Binds the pet picker panel's widgets by path. Init looks up the battle button, the close button,
 * the battle label and the pet list, and logs each one that is missing. When the UI manager's
 * ProtectionEnabled is set, HandleNullException replaces each still-null widget with a component
 * fetched by type name and logs a mismatch warning, so the dialog code receives an object in place
 * of null.
 */
using UnityEngine;

using Game.UI;
using Game.UI.UICommon;

/// <summary>
/// Widget holder paired with DlgPetBattle through DlgBase.
/// </summary>
public class DlgPetBattleBehaviour : XUIPanel
{
    #region declaration
    public IXUIButton m_Button_Battle;
    public IXUIButton m_Button_Close;
    public IXUILabel m_Label_Battle;
    public IXUIList m_List_Pet;
    #endregion

    #region override method
    public override void Init()
    {
        base.Init();

        m_Button_Battle = FindUIObject("Button_Battle") as IXUIButton;
        if (m_Button_Battle == null)
        {
            Debug.Log("Button_Battle is null!");
        }

        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }

        // The label is looked up under the battle button's path.
        m_Label_Battle = FindUIObject("Button_Battle/Label_Battle") as IXUILabel;
        if (m_Label_Battle == null)
        {
            Debug.Log("Label_Battle is null!");
        }

        m_List_Pet = FindUIObject("List_Pet") as IXUIList;
        if (m_List_Pet == null)
        {
            Debug.Log("List_Pet is null!");
        }
        // Runs after all the lookups, so every missing widget gets checked.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    public void HandleNullException()
    {
        if (m_Button_Battle == null)
        {
            Debug.LogWarning(@"UI Resources and Code don't match! ------DlgPetBattle : Button_Battle------ is null. ");
            m_Button_Battle = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning(@"UI Resources and Code don't match! ------DlgPetBattle : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_Battle == null)
        {
            Debug.LogWarning(@"UI Resources and Code don't match! ------DlgPetBattle : Label_Battle------ is null. ");
            m_Label_Battle = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_List_Pet == null)
        {
            Debug.LogWarning(@"UI Resources and Code don't match! ------DlgPetBattle : List_Pet------ is null. ");
            m_List_Pet = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
    }
    #endregion
}
