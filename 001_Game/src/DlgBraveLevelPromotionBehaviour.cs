/*
 * Binds the ten controls of the bravery-level promotion dialog by path, in the same two steps as
 * the equipment dialog. Init resolves each path with FindUIObject, casts the result to the field's
 * interface and logs any null. If UIManager's ProtectionEnabled is set, it then calls
 * HandleNullException, which warns about each field still null and fills it from UIManager's
 * GetComponent using the matching XUI type name.
 */
using Game;
using Game.Common;
using Game.UI.UICommon;

public class DlgBraveLevelPromotionBehaviour : XUIPanel
{
    /// <summary>
    /// All ten fields stay null until Init runs, and with protection off a control that wasn't
    /// found stays null afterwards.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Promotion;
    public IXUIGroup m_Function1;
    public IXUIGroup m_Function2;
    public IXUILabel m_Label_Promotion;
    public IXUILabel m_Label_NeedPower;
    public IXUILabel m_Label_PromotionG;
    public IXUILabel m_Label_NeedPowerG;
    public IXUIList m_List_AwardItem;
    public IXUISprite m_Sprite_Title;

public override void Init()
{
	base.Init();
	m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
	if (null == m_Button_Close) UnityEngine.Debug.Log("Button_Close is null!");
	// Button_Promotion, Label_NeedPower and List_AwardItem are looked up under Function1, while
	// the G-suffixed labels come from the matching paths under Function2. Each lookup uses its
	// full path, not the m_Function1 or m_Function2 field.
	m_Button_Promotion = FindUIObject("Function1/Button_Promotion") as IXUIButton;
	if (null == m_Button_Promotion) UnityEngine.Debug.Log("Button_Promotion is null!");
	m_Function1 = FindUIObject("Function1") as IXUIGroup;
	if (null == m_Function1) UnityEngine.Debug.Log("Function1 is null!");
	m_Function2 = FindUIObject("Function2") as IXUIGroup;
	if (null == m_Function2) UnityEngine.Debug.Log("Function2 is null!");
	m_Label_Promotion = FindUIObject("Function1/Group_Brave/Label_Promotion") as IXUILabel;
	if (null == m_Label_Promotion) UnityEngine.Debug.Log("Label_Promotion is null!");
	m_Label_NeedPower = FindUIObject("Function1/Label_NeedPower") as IXUILabel;
	if (null == m_Label_NeedPower) UnityEngine.Debug.Log("Label_NeedPower is null!");
	m_Label_PromotionG = FindUIObject("Function2/Group_Brave/Label_PromotionG") as IXUILabel;
	if (null == m_Label_PromotionG) UnityEngine.Debug.Log("Label_PromotionG is null!");
	m_Label_NeedPowerG = FindUIObject("Function2/Label_NeedPowerG") as IXUILabel;
	if (null == m_Label_NeedPowerG) UnityEngine.Debug.Log("Label_NeedPowerG is null!");
	m_List_AwardItem = FindUIObject("Function1/List_AwardItem") as IXUIList;
	if (null == m_List_AwardItem) UnityEngine.Debug.Log("List_AwardItem is null!");
	// Sprite_Title sits under Group_Scale, outside both Function groups.
	m_Sprite_Title = FindUIObject("Group_Scale/Sprite_Title") as IXUISprite;
	if (null == m_Sprite_Title) UnityEngine.Debug.Log("Sprite_Title is null!");
	// Fallbacks run only with protection on and only after all ten lookups, so just the fields
	// still null are touched.
	if (Singleton<UIManager>.singleton.ProtectionEnabled)
	{
		HandleNullException();
	}
}

/// <summary>
/// Checks the fields in Init's order; each null one gets a warning naming DlgBraveLevelPromotion
/// and the field, then GetComponent's result for XUIButton, XUIGroup, XUILabel, XUIList or
/// XUISprite. A result that isn't of the field's interface leaves the field null after the cast,
/// and fields already filled are never replaced.
/// </summary>
public void HandleNullException()
{
	if (null == m_Button_Close)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : Button_Close------ is null. ");
		m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if (null == m_Button_Promotion)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : Button_Promotion------ is null. ");
		m_Button_Promotion = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
	}
	if (null == m_Function1)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : Function1------ is null. ");
		// Function1 and Function2 are both groups here, so both ask for XUIGroup.
		m_Function1 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
	}
	if (null == m_Function2)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : Function2------ is null. ");
		m_Function2 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
	}
	if (null == m_Label_Promotion)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : Label_Promotion------ is null. ");
		m_Label_Promotion = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if (null == m_Label_NeedPower)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : Label_NeedPower------ is null. ");
		m_Label_NeedPower = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if (null == m_Label_PromotionG)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : Label_PromotionG------ is null. ");
		m_Label_PromotionG = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if (null == m_Label_NeedPowerG)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : Label_NeedPowerG------ is null. ");
		m_Label_NeedPowerG = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
	}
	if (null == m_List_AwardItem)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : List_AwardItem------ is null. ");
		m_List_AwardItem = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
	}
	if (null == m_Sprite_Title)
	{
		UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgBraveLevelPromotion : Sprite_Title------ is null. ");
		m_Sprite_Title = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
	}
}

}
