/*
 * Looks up the controls of the bravery-level equipment-upgrade dialog by path and keeps them in
 * public fields for other code to use. Init calls the base Init, resolves each path with
 * FindUIObject, casts the result to the field's interface and logs every name that comes back
 * null. When UIManager has protection enabled, Init then calls HandleNullException. That method
 * revisits only the fields still null, warns again and fills each one with whatever UIManager's
 * GetComponent returns for the matching XUI type name. After Init, a field is null only if
 * protection was off or the replacement also failed the cast.
 */
using Game;
using Game.Common;
using Game.UI.UICommon;

/// <summary>
/// 勇气评级
/// </summary>
public class DlgBraveLevelEquipUpBehaviour : XUIPanel
{
    /// <summary>
    /// Each field stays null until Init runs and is written only by Init and HandleNullException
    /// here; with protection off, a control that wasn't found stays null.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Item_Equip;
    public IXUIButton m_ButtonGetWay;
    public IXUIGroup m_Function2;
    /// <summary>
    /// Six check pages, numbered 1 to 6; the Sprite_New field with the same number is looked up
    /// under that page's path, e.g. Sprite_New3 under
    /// Group_CheckPage/List_CheckPage/ListItem_CheckPage3.
    /// </summary>
    public IXUICheckBox m_ListItem_CheckPage1;
    public IXUICheckBox m_ListItem_CheckPage2;
    public IXUICheckBox m_ListItem_CheckPage3;
    public IXUICheckBox m_ListItem_CheckPage4;
    public IXUICheckBox m_ListItem_CheckPage5;
    public IXUICheckBox m_ListItem_CheckPage6;
    public IXUISprite m_Sprite_New1;
    public IXUISprite m_Sprite_New2;
    public IXUISprite m_Sprite_New3;
    public IXUISprite m_Sprite_New4;
    public IXUISprite m_Sprite_New5;
    public IXUISprite m_Sprite_New6;
    /// <summary>
    /// These five controls, from Sprite_BG1 to Text_Icon1, all share the Item_Equip path prefix.
    /// </summary>
    public IXUISprite m_Sprite_BG1;
    public IXUILabel m_Label_0Num;
    public IXUILabel m_Label_EquipInfo1;
    public IXUILabel m_Label_EquipInfo2;
    public IXUIPicture m_Text_Icon1;
    /// <summary>
    /// Cast to IXUIList, unlike Function2, which is a group; if the object at Function1 isn't a
    /// list, the cast yields null and is logged as if it were missing.
    /// </summary>
    public IXUIList m_Function1;

/// <summary>
/// Lookups run in field order and each is checked right after it. A null result covers both a path
/// with no object and an object that lacks the field's interface, since the as cast returns null
/// instead of throwing.
/// </summary>
public override void Init()
{
	base.Init();
	m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
	if (null == m_Button_Close) UnityEngine.Debug.Log("Button_Close is null!");
	m_Item_Equip = FindUIObject("Item_Equip") as IXUIButton;
	if (null == m_Item_Equip) UnityEngine.Debug.Log("Item_Equip is null!");
	m_ButtonGetWay = FindUIObject("ButtonGetWay") as IXUIButton;
	if (null == m_ButtonGetWay) UnityEngine.Debug.Log("ButtonGetWay is null!");
	m_Function2 = FindUIObject("Function2") as IXUIGroup;
	if (null == m_Function2) UnityEngine.Debug.Log("Function2 is null!");
	// The check pages share the Group_CheckPage/List_CheckPage prefix, so renaming that node in
	// the UI resource breaks all six page lookups and, with their sprites, twelve lookups in all.
	m_ListItem_CheckPage1 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage1") as IXUICheckBox;
	if (null == m_ListItem_CheckPage1) UnityEngine.Debug.Log("ListItem_CheckPage1 is null!");
	m_ListItem_CheckPage2 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage2") as IXUICheckBox;
	if (null == m_ListItem_CheckPage2) UnityEngine.Debug.Log("ListItem_CheckPage2 is null!");
	m_ListItem_CheckPage3 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage3") as IXUICheckBox;
	if (null == m_ListItem_CheckPage3) UnityEngine.Debug.Log("ListItem_CheckPage3 is null!");
	m_ListItem_CheckPage4 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage4") as IXUICheckBox;
	if (null == m_ListItem_CheckPage4) UnityEngine.Debug.Log("ListItem_CheckPage4 is null!");
	m_ListItem_CheckPage5 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage5") as IXUICheckBox;
	if (null == m_ListItem_CheckPage5) UnityEngine.Debug.Log("ListItem_CheckPage5 is null!");
	m_ListItem_CheckPage6 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage6") as IXUICheckBox;
	if (null == m_ListItem_CheckPage6) UnityEngine.Debug.Log("ListItem_CheckPage6 is null!");
	m_Sprite_New1 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage1/Sprite_New1") as IXUISprite;
	if (null == m_Sprite_New1) UnityEngine.Debug.Log("Sprite_New1 is null!");
	m_Sprite_New2 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage2/Sprite_New2") as IXUISprite;
	if (null == m_Sprite_New2) UnityEngine.Debug.Log("Sprite_New2 is null!");
	m_Sprite_New3 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage3/Sprite_New3") as IXUISprite;
	if (null == m_Sprite_New3) UnityEngine.Debug.Log("Sprite_New3 is null!");
	m_Sprite_New4 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage4/Sprite_New4") as IXUISprite;
	if (null == m_Sprite_New4) UnityEngine.Debug.Log("Sprite_New4 is null!");
	m_Sprite_New5 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage5/Sprite_New5") as IXUISprite;
	if (null == m_Sprite_New5) UnityEngine.Debug.Log("Sprite_New5 is null!");
	m_Sprite_New6 = FindUIObject("Group_CheckPage/List_CheckPage/ListItem_CheckPage6/Sprite_New6") as IXUISprite;
	if (null == m_Sprite_New6) UnityEngine.Debug.Log("Sprite_New6 is null!");
	m_Sprite_BG1 = FindUIObject("Item_Equip/Sprite_BG1") as IXUISprite;
	if (null == m_Sprite_BG1) UnityEngine.Debug.Log("Sprite_BG1 is null!");
	m_Label_0Num = FindUIObject("Item_Equip/Label_0Num") as IXUILabel;
	if (null == m_Label_0Num) UnityEngine.Debug.Log("Label_0Num is null!");
	m_Label_EquipInfo1 = FindUIObject("Item_Equip/Label_EquipInfo1") as IXUILabel;
	if (null == m_Label_EquipInfo1) UnityEngine.Debug.Log("Label_EquipInfo1 is null!");
	m_Label_EquipInfo2 = FindUIObject("Item_Equip/Label_EquipInfo2") as IXUILabel;
	if (null == m_Label_EquipInfo2) UnityEngine.Debug.Log("Label_EquipInfo2 is null!");
	m_Text_Icon1 = FindUIObject("Item_Equip/Text_Icon1") as IXUIPicture;
	if (null == m_Text_Icon1) UnityEngine.Debug.Log("Text_Icon1 is null!");
	m_Function1 = FindUIObject("Function1") as IXUIList;
	if (null == m_Function1) UnityEngine.Debug.Log("Function1 is null!");
	// Replacement happens only behind this flag and only after every lookup, so
	// HandleNullException sees the final set of nulls; with the flag off, Init ends with missing
	// fields left null.
	if (Singleton<UIManager>.singleton.ProtectionEnabled)
	{
		HandleNullException();
	}
}

/// <summary>
/// Works through the fields in the same order as Init. For each one still null, it logs a warning
/// naming the dialog and the field, then assigns the result of UIManager's GetComponent for the
/// concrete type name that matches the field's interface, e.g. XUIButton for IXUIButton. Fields
/// already holding a control are skipped, so a second call only retries those still null.
/// </summary>
public void HandleNullException()
{
	if (null == m_Button_Close)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Button_Close------ is null. ");
		// Example: if Button_Close is missing, Init has already logged "Button_Close is null!" and
		// this block adds the warning; if GetComponent's result isn't an IXUIButton, the field
		// stays null after the cast.
		m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if (null == m_Item_Equip)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Item_Equip------ is null. ");
		m_Item_Equip = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if (null == m_ButtonGetWay)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : ButtonGetWay------ is null. ");
		m_ButtonGetWay = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if (null == m_Function2)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Function2------ is null. ");
		m_Function2 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
	}
	if (null == m_ListItem_CheckPage1)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : ListItem_CheckPage1------ is null. ");
		m_ListItem_CheckPage1 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
	}
	if (null == m_ListItem_CheckPage2)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : ListItem_CheckPage2------ is null. ");
		m_ListItem_CheckPage2 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
	}
	if (null == m_ListItem_CheckPage3)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : ListItem_CheckPage3------ is null. ");
		m_ListItem_CheckPage3 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
	}
	if (null == m_ListItem_CheckPage4)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : ListItem_CheckPage4------ is null. ");
		m_ListItem_CheckPage4 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
	}
	if (null == m_ListItem_CheckPage5)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : ListItem_CheckPage5------ is null. ");
		m_ListItem_CheckPage5 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
	}
	if (null == m_ListItem_CheckPage6)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : ListItem_CheckPage6------ is null. ");
		m_ListItem_CheckPage6 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
	}
	// Each Sprite_New field is checked on its own, whether or not the check page at the start of
	// its path was found.
	if (null == m_Sprite_New1)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Sprite_New1------ is null. ");
		m_Sprite_New1 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
	}
	if (null == m_Sprite_New2)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Sprite_New2------ is null. ");
		m_Sprite_New2 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
	}
	if (null == m_Sprite_New3)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Sprite_New3------ is null. ");
		m_Sprite_New3 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
	}
	if (null == m_Sprite_New4)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Sprite_New4------ is null. ");
		m_Sprite_New4 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
	}
	if (null == m_Sprite_New5)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Sprite_New5------ is null. ");
		m_Sprite_New5 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
	}
	if (null == m_Sprite_New6)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Sprite_New6------ is null. ");
		m_Sprite_New6 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
	}
	if (null == m_Sprite_BG1)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Sprite_BG1------ is null. ");
		m_Sprite_BG1 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
	}
	// Label_0Num, Label_EquipInfo1 and Label_EquipInfo2 all ask GetComponent for XUILabel, so
	// whichever label is missing is filled the same way.
	if (null == m_Label_0Num)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Label_0Num------ is null. ");
		m_Label_0Num = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if (null == m_Label_EquipInfo1)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Label_EquipInfo1------ is null. ");
		m_Label_EquipInfo1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if (null == m_Label_EquipInfo2)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Label_EquipInfo2------ is null. ");
		m_Label_EquipInfo2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if (null == m_Text_Icon1)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Text_Icon1------ is null. ");
		// Text_Icon1 is a picture, so it asks for XUIPicture rather than XUISprite like Sprite_BG1
		// under the same Item_Equip path.
		m_Text_Icon1 = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
	}
	if (null == m_Function1)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelEquipUp : Function1------ is null. ");
		// Function1 asks for XUIList to match its IXUIList field; the promotion dialog asks for
		// XUIGroup for its own Function1.
		m_Function1 = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
	}
}

}
