/*
 * Binds a panel's two buttons, two lists and title sprite to fields by looking each up by its path
 * in the panel, and logs every one that is not found. If the UI manager's protection flag is set,
 * each field that is still null is then given a component that the UI manager returns for the
 * widget's type name, with a warning that the resources and code do not match.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI;

public class DlgItemBoxAwardBehaviour : Game.UI.UICommon.XUIPanel
{
	public Game.UI.UICommon.IXUIButton m_Button_Ok;
	public Game.UI.UICommon.IXUIButton m_Button_GoOn;
	public Game.UI.UICommon.IXUIList m_Group_ItemTen;
	public Game.UI.UICommon.IXUIList m_Group_ItemOne;
	public Game.UI.UICommon.IXUISprite m_Sprite_Title;

	/// <summary>
	/// The title sprite is looked up by the path Sprite_BG/Sprite_Title, so it must sit under
	/// Sprite_BG; the other four widgets are looked up by their names alone.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Button_Ok = FindUIObject("Button_Ok") as Game.UI.UICommon.IXUIButton;
		if (m_Button_Ok == null)
		{
			UnityEngine.Debug.Log("Button_Ok is null!");
		}
		m_Button_GoOn = FindUIObject("Button_GoOn") as Game.UI.UICommon.IXUIButton;
		if (m_Button_GoOn == null)
		{
			UnityEngine.Debug.Log("Button_GoOn is null!");
		}
		m_Group_ItemTen = FindUIObject("Group_ItemTen") as Game.UI.UICommon.IXUIList;
		if (m_Group_ItemTen == null)
		{
			UnityEngine.Debug.Log("Group_ItemTen is null!");
		}
		m_Group_ItemOne = FindUIObject("Group_ItemOne") as Game.UI.UICommon.IXUIList;
		if (m_Group_ItemOne == null)
		{
			UnityEngine.Debug.Log("Group_ItemOne is null!");
		}
		m_Sprite_Title = FindUIObject("Sprite_BG/Sprite_Title") as Game.UI.UICommon.IXUISprite;
		if (m_Sprite_Title == null)
		{
			UnityEngine.Debug.Log("Sprite_Title is null!");
		}
		// This runs only after all five lookups, so every field's result is known before any
		// substitute is chosen.
		if(Singleton<UIManager>.singleton.ProtectionEnabled)
		{
		HandleNullException();
		}
	}

    /// <summary>
    /// Only null fields are replaced, so widgets already bound keep their values. Each substitute
    /// is cast with as, so a component of another type leaves the field null.
    /// </summary>
    public void HandleNullException()
    {
		if (m_Button_Ok == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxAward : Button_Ok------ is null. ");
			m_Button_Ok = Singleton<UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Button_GoOn == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxAward : Button_GoOn------ is null. ");
			m_Button_GoOn = Singleton<UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Group_ItemTen == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxAward : Group_ItemTen------ is null. ");
			m_Group_ItemTen = Singleton<UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Group_ItemOne == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxAward : Group_ItemOne------ is null. ");
			m_Group_ItemOne = Singleton<UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Sprite_Title == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgItemBoxAward : Sprite_Title------ is null. ");
			m_Sprite_Title = Singleton<UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
	}
}
