/*
 * Binds the arena-choice dialog's two arena buttons, its close button and a sprite inside each
 * arena button, using the same look-up-then-log pattern and, when UIManager protection is on, the
 * same warn-and-fill step for fields still null.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;

public class DlgRealArenaMainBehaviour : XUIPanel
{
	public IXUIButton				m_Button_Arena;
	public IXUIButton				m_Button_RealArena;
	public IXUIButton				m_Button_Close;
	public IXUISprite				m_Sprite_XArena;
	public IXUISprite				m_Sprite_XRealArena;
	public override void Init()
	{
		base.Init();
		m_Button_Arena = FindUIObject("Button_Arena") as IXUIButton;
		if (m_Button_Arena == null)
		{
			Debug.Log("Button_Arena is null!");
		}
		m_Button_RealArena = FindUIObject("Button_RealArena") as IXUIButton;
		if (m_Button_RealArena == null)
		{
			Debug.Log("Button_RealArena is null!");
		}
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		// Each sprite sits under its button's Group_Scale node, so its path begins with the
		// button's name; renaming a button node means changing both strings.
		m_Sprite_XArena = FindUIObject("Button_Arena/Group_Scale/Sprite_XArena") as IXUISprite;
		if (m_Sprite_XArena == null)
		{
			Debug.Log("Sprite_XArena is null!");
		}
		m_Sprite_XRealArena = FindUIObject("Button_RealArena/Group_Scale/Sprite_XRealArena") as IXUISprite;
		if (m_Sprite_XRealArena == null)
		{
			Debug.Log("Sprite_XRealArena is null!");
		}
		// Runs after all five lookups, so HandleNullException sees exactly which ones failed.
		if (Singleton<UIManager>.singleton.ProtectionEnabled)
		{ HandleNullException(); }
	}
	/// <summary>
	/// Replaces only null fields, each after a warning tagged DlgRealArenaMain; button fields get
	/// an XUIButton component and sprite fields an XUISprite one from UIManager.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Arena == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaMain : Button_Arena------ is null. ");
			m_Button_Arena = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_RealArena == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaMain : Button_RealArena------ is null. ");
			m_Button_RealArena = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaMain : Button_Close------ is null. ");
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Sprite_XArena == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaMain : Sprite_XArena------ is null. ");
			// A result from GetComponent that is not an IXUISprite leaves the field null, since
			// the cast is `as`.
			m_Sprite_XArena = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if (m_Sprite_XRealArena == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgRealArenaMain : Sprite_XRealArena------ is null. ");
			m_Sprite_XRealArena = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
		}
	}
}
