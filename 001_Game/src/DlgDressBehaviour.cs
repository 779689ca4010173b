/*
 * Binds the dress panel: the dress list, attribute and power labels, the model texture and the
 * buttons. In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgDressBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_ChangeDress;
	public IXUIButton m_Button_Close;
	public IXUILabel m_Label_Attribute01;
	public IXUILabel m_Label_Attribute02;
	public IXUILabel m_Label_Attribute03;
	public IXUILabel m_Label_Attribute04;
	public IXUILabel m_Label_Attribute05;
	public IXUILabel m_Label_Attribute06;
	public IXUILabel m_Label_Power;
	public IXUIList m_List_Dress;
	public IXUISprite m_Sprite_BG;
	public IXUIPicture m_Texture_Me;

	public override void Init()
	{
		base.Init();

		m_Button_ChangeDress = FindUIObject("Button_ChangeDress") as IXUIButton;
		if (m_Button_ChangeDress == null) { Debug.Log("Button_ChangeDress is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Label_Attribute01 = FindUIObject("Label_Attribute01") as IXUILabel;
		if (m_Label_Attribute01 == null) { Debug.Log("Label_Attribute01 is null!"); }

		m_Label_Attribute02 = FindUIObject("Label_Attribute02") as IXUILabel;
		if (m_Label_Attribute02 == null) { Debug.Log("Label_Attribute02 is null!"); }

		m_Label_Attribute03 = FindUIObject("Label_Attribute03") as IXUILabel;
		if (m_Label_Attribute03 == null) { Debug.Log("Label_Attribute03 is null!"); }

		m_Label_Attribute04 = FindUIObject("Label_Attribute04") as IXUILabel;
		if (m_Label_Attribute04 == null) { Debug.Log("Label_Attribute04 is null!"); }

		m_Label_Attribute05 = FindUIObject("Label_Attribute05") as IXUILabel;
		if (m_Label_Attribute05 == null) { Debug.Log("Label_Attribute05 is null!"); }

		m_Label_Attribute06 = FindUIObject("Label_Attribute06") as IXUILabel;
		if (m_Label_Attribute06 == null) { Debug.Log("Label_Attribute06 is null!"); }

		m_Label_Power = FindUIObject("Label_Power") as IXUILabel;
		if (m_Label_Power == null) { Debug.Log("Label_Power is null!"); }

		m_List_Dress = FindUIObject("List_Dress") as IXUIList;
		if (m_List_Dress == null) { Debug.Log("List_Dress is null!"); }

		m_Sprite_BG = FindUIObject("Sprite_BG") as IXUISprite;
		if (m_Sprite_BG == null) { Debug.Log("Sprite_BG is null!"); }

		m_Texture_Me = FindUIObject("Texture_Me") as IXUIPicture;
		if (m_Texture_Me == null) { Debug.Log("Texture_Me is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_ChangeDress == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Button_ChangeDress------ is null. ");
			m_Button_ChangeDress = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Attribute01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Label_Attribute01------ is null. ");
			m_Label_Attribute01 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Attribute02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Label_Attribute02------ is null. ");
			m_Label_Attribute02 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Attribute03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Label_Attribute03------ is null. ");
			m_Label_Attribute03 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Attribute04 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Label_Attribute04------ is null. ");
			m_Label_Attribute04 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Attribute05 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Label_Attribute05------ is null. ");
			m_Label_Attribute05 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Attribute06 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Label_Attribute06------ is null. ");
			m_Label_Attribute06 = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Power == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Label_Power------ is null. ");
			m_Label_Power = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_Dress == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : List_Dress------ is null. ");
			m_List_Dress = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Sprite_BG == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Sprite_BG------ is null. ");
			m_Sprite_BG = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUISprite") as IXUISprite;
		}
		if (m_Texture_Me == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgDress : Texture_Me------ is null. ");
			m_Texture_Me = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIPicture") as IXUIPicture;
		}
	}
}
