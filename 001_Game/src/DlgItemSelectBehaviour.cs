/*
 * Binds the controls of an item-selection panel: a close button, left and right page buttons,
 * three checkboxes under List_Kind, a page label, and an item list inside Panel_ItemList. This
 * file only looks the controls up. Each one is found by name or path through FindUIObject and cast
 * with as, so an object of the wrong type gives null just as a missing object does, and each miss
 * is logged.
 */
using UnityEngine;
using Game;
using Game.UI;
using Game.UI.UICommon;
using Game.Data;
using Game.UI.Tutorial;
using Game.Logic;
using Game.Logic.NewBieGuideLogic;
using Game.Logic.Beloning;
using Game.Logic.MergeLogic;
using Game.Common;

public class DlgItemSelectBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Right;
    public IXUIButton m_Button_Left;
    /// <summary>
    /// Checkboxes found under List_Kind, one for each kind named in its path.
    /// </summary>
    public IXUICheckBox m_Checkbox_Equip;
    public IXUICheckBox m_Checkbox_Item;
    public IXUICheckBox m_Checkbox_PetItem;
    public IXUILabel m_Label_Page;
    public IXUIGroup m_Panel_ItemList;
    /// <summary>
    /// Found by the path Panel_ItemList/List_Item, so it sits inside m_Panel_ItemList.
    /// </summary>
    public IXUIList m_List_Item;
    /// <summary>
    /// Runs base.Init first, then the lookups, then the optional extra pass. The order matters
    /// because that pass fills only fields that are still null after the lookups.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
        if (m_Button_Right == null)
        {
            Debug.Log("Button_Right is null!");
        }
        m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
        if (m_Button_Left == null)
        {
            Debug.Log("Button_Left is null!");
        }
        m_Checkbox_Equip = FindUIObject("List_Kind/Checkbox_Equip") as IXUICheckBox;
        if (m_Checkbox_Equip == null)
        {
            Debug.Log("Checkbox_Equip is null!");
        }
        m_Checkbox_Item = FindUIObject("List_Kind/Checkbox_Item") as IXUICheckBox;
        if (m_Checkbox_Item == null)
        {
            Debug.Log("Checkbox_Item is null!");
        }
        m_Checkbox_PetItem = FindUIObject("List_Kind/Checkbox_PetItem") as IXUICheckBox;
        if (m_Checkbox_PetItem == null)
        {
            Debug.Log("Checkbox_PetItem is null!");
        }
        m_Label_Page = FindUIObject("Label_Page") as IXUILabel;
        if (m_Label_Page == null)
        {
            Debug.Log("Label_Page is null!");
        }
        m_Panel_ItemList = FindUIObject("Panel_ItemList") as IXUIGroup;
        if (m_Panel_ItemList == null)
        {
            Debug.Log("Panel_ItemList is null!");
        }
        m_List_Item = FindUIObject("Panel_ItemList/List_Item") as IXUIList;
        if (m_List_Item == null)
        {
            Debug.Log("List_Item is null!");
        }
        // The extra pass runs only when ProtectionEnabled is set on the UIManager singleton.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
            HandleNullException();
    }
    /// <summary>
    /// Each missing control is requested from the UIManager singleton through GetComponent with the
    /// type name, not from this panel as in the other dialogs. A warning naming the control is
    /// logged first, and the returned value can still be null.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgItemSelect : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Right == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgItemSelect : Button_Right------ is null. ");
            m_Button_Right = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Left == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgItemSelect : Button_Left------ is null. ");
            m_Button_Left = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Checkbox_Equip == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgItemSelect : Checkbox_Equip------ is null. ");
            m_Checkbox_Equip = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_Item == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgItemSelect : Checkbox_Item------ is null. ");
            m_Checkbox_Item = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Checkbox_PetItem == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgItemSelect : Checkbox_PetItem------ is null. ");
            m_Checkbox_PetItem = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Label_Page == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgItemSelect : Label_Page------ is null. ");
            m_Label_Page = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Panel_ItemList == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgItemSelect : Panel_ItemList------ is null. ");
            m_Panel_ItemList = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_List_Item == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgItemSelect : List_Item------ is null. ");
            m_List_Item = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
    }
}
