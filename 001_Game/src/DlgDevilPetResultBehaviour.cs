/*
 * Binds six widget fields by name or child path, logs each one that is not found, and, when the UI
 * manager's ProtectionEnabled flag is set, swaps any still-null field for a component from the
 * manager. Init must run before the fields are used, and HandleNullException depends on the
 * lookups Init has already tried. Without protection, missing fields stay null after Init.
 */
using Game;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;

public class DlgDevilPetResultBehaviour : XUIPanel
{
	public IXUIButton m_Button_Award;

	public IXUIButton m_Static_Award;

	public IXUILabel m_Label_TitleX;

	public IXUILabel m_Label_CountDown;

	public IXUISprite m_Sprite_light001;

	public IXUISprite m_Sprite_light002;

	public override void Init()
	{
		base.Init();
		// The result is cast with "as", so an object of the wrong component type also gives null
		// and is logged the same way as a missing one.
		this.m_Button_Award = (this.FindUIObject("Button_Award") as IXUIButton);
		bool flag = this.m_Button_Award == null;
		if (flag)
		{
			Debug.Log("Button_Award is null!");
		}
		// The path names a child of Button_Award, but the child is still cast to a button
		// interface rather than a label or sprite.
		this.m_Static_Award = (this.FindUIObject("Button_Award/Static_Award") as IXUIButton);
		flag = (this.m_Static_Award == null);
		if (flag)
		{
			Debug.Log("Static_Award is null!");
		}
		this.m_Label_TitleX = (this.FindUIObject("Label_TitleX") as IXUILabel);
		flag = (this.m_Label_TitleX == null);
		if (flag)
		{
			Debug.Log("Label_TitleX is null!");
		}
		this.m_Label_CountDown = (this.FindUIObject("Label_CountDown") as IXUILabel);
		flag = (this.m_Label_CountDown == null);
		if (flag)
		{
			Debug.Log("Label_CountDown is null!");
		}
		this.m_Sprite_light001 = (this.FindUIObject("light/Sprite_light001") as IXUISprite);
		flag = (this.m_Sprite_light001 == null);
		if (flag)
		{
			Debug.Log("Sprite_light001 is null!");
		}
		this.m_Sprite_light002 = (this.FindUIObject("light/Sprite_light002") as IXUISprite);
		flag = (this.m_Sprite_light002 == null);
		if (flag)
		{
			Debug.Log("Sprite_light002 is null!");
		}
		// When this flag is off, callers must check each field for null themselves.
		bool protectionEnabled = Singleton<UIManager>.singleton.ProtectionEnabled;
		if (protectionEnabled)
		{
			this.HandleNullException();
		}
	}

	/// <summary>
	/// Only fields that are still null are changed, so widgets that were found are kept. A
	/// replacement that does not cast to the field's interface leaves that field null.
	/// </summary>
	public void HandleNullException()
	{
		bool flag = this.m_Button_Award == null;
		if (flag)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetResult : Button_Award------ is null. ");
			this.m_Button_Award = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		flag = (this.m_Static_Award == null);
		if (flag)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetResult : Static_Award------ is null. ");
			this.m_Static_Award = (Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton);
		}
		flag = (this.m_Label_TitleX == null);
		if (flag)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetResult : Label_TitleX------ is null. ");
			this.m_Label_TitleX = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		flag = (this.m_Label_CountDown == null);
		if (flag)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetResult : Label_CountDown------ is null. ");
			this.m_Label_CountDown = (Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel);
		}
		flag = (this.m_Sprite_light001 == null);
		if (flag)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetResult : Sprite_light001------ is null. ");
			this.m_Sprite_light001 = (Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite);
		}
		flag = (this.m_Sprite_light002 == null);
		if (flag)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDevilPetResult : Sprite_light002------ is null. ");
			this.m_Sprite_light002 = (Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite);
		}
	}
}
