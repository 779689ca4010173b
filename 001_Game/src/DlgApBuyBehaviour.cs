/*
 * Binds the AP purchase box: hint and count labels and the OK, No and top-up buttons. In
 * development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgApBuyBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_No;
	public IXUIButton m_Button_Ok;
	public IXUIButton m_Button_TopUp;
	public IXUIGroup m_Group_ApBuy;
	public IXUILabel m_Label_Hint;
	public IXUILabel m_Label_Num;

	public override void Init()
	{
		base.Init();

		m_Button_No = FindUIObject("Button_No") as IXUIButton;
		if (m_Button_No == null) { Debug.Log("Button_No is null!"); }

		m_Button_Ok = FindUIObject("Button_Ok") as IXUIButton;
		if (m_Button_Ok == null) { Debug.Log("Button_Ok is null!"); }

		m_Button_TopUp = FindUIObject("Button_TopUp") as IXUIButton;
		if (m_Button_TopUp == null) { Debug.Log("Button_TopUp is null!"); }

		m_Group_ApBuy = FindUIObject("Group_ApBuy") as IXUIGroup;
		if (m_Group_ApBuy == null) { Debug.Log("Group_ApBuy is null!"); }

		m_Label_Hint = FindUIObject("Label_Hint") as IXUILabel;
		if (m_Label_Hint == null) { Debug.Log("Label_Hint is null!"); }

		m_Label_Num = FindUIObject("Label_Num") as IXUILabel;
		if (m_Label_Num == null) { Debug.Log("Label_Num is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_No == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgApBuy : Button_No------ is null. ");
			m_Button_No = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Ok == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgApBuy : Button_Ok------ is null. ");
			m_Button_Ok = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_TopUp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgApBuy : Button_TopUp------ is null. ");
			m_Button_TopUp = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_ApBuy == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgApBuy : Group_ApBuy------ is null. ");
			m_Group_ApBuy = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_Hint == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgApBuy : Label_Hint------ is null. ");
			m_Label_Hint = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Num == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgApBuy : Label_Num------ is null. ");
			m_Label_Num = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
