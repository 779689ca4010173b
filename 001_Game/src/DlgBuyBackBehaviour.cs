/*
 * Binds the buy-back item list and close button.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgBuyBackBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIList m_ItemList;
	public IXUIButton m_Button_Close;

	public override void Init()
	{
		base.Init();

		m_ItemList = FindUIObject("ItemList") as IXUIList;
		if (m_ItemList == null) { Debug.Log("ItemList is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_ItemList == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBuyBack : ItemList------ is null. ");
			m_ItemList = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBuyBack : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
	}
}
