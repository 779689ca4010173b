/*
 * Binds the auction money-sell panel's seven widgets to typed fields and fills in any that are
 * missing. Init calls base.Init first. It then looks up each widget by name with FindUIObject and
 * casts it with as, so a missing object, or one of the wrong type, leaves the field null and only
 * logs a message. If the UI factory reports a mismatch through IsMatchProblem, Init ends by
 * calling HandleNullException, which replaces each still-null field with a placeholder that has no
 * widget. Without that report, the null fields stay null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgAuctionMoneySellBehaviour : XUIPanel
{
	public Game.UI.UICommon.IXUIButton m_ImageButton_Sell;
	public Game.UI.UICommon.IXUIButton m_ImageButton_Cancel;
	/// <summary>
	/// Input_Number and Input_Price are held as buttons, and the placeholder built for them in
	/// HandleNullException uses the same XUIButton type name.
	/// </summary>
	public Game.UI.UICommon.IXUIButton m_Input_Number;
	public Game.UI.UICommon.IXUIButton m_Input_Price;
	public Game.UI.UICommon.IXUILabel m_Label_Number;
	public Game.UI.UICommon.IXUILabel m_Label_Poundage;
	public Game.UI.UICommon.IXUILabel m_Label_SumPrice;

	public override void Init()
	{
		base.Init();
		// The lookup uses the child name relative to this panel. The log line is the only signal
		// of a miss at this point, and Init carries on with the field null.
		m_ImageButton_Sell = FindUIObject ("ImageButton_Sell") as Game.UI.UICommon.IXUIButton;
		if(null == m_ImageButton_Sell)
		{
			Debug.Log("ImageButton_Sell is null!");
		}
		m_ImageButton_Cancel = FindUIObject ("ImageButton_Cancel") as Game.UI.UICommon.IXUIButton;
		if(null == m_ImageButton_Cancel)
		{
			Debug.Log("ImageButton_Cancel is null!");
		}
		m_Input_Number = FindUIObject ("Input_Number") as Game.UI.UICommon.IXUIButton;
		if(null == m_Input_Number)
		{
			Debug.Log("Input_Number is null!");
		}
		m_Input_Price = FindUIObject ("Input_Price") as Game.UI.UICommon.IXUIButton;
		if(null == m_Input_Price)
		{
			Debug.Log("Input_Price is null!");
		}
		m_Label_Number = FindUIObject ("Label_Number") as Game.UI.UICommon.IXUILabel;
		if(null == m_Label_Number)
		{
			Debug.Log("Label_Number is null!");
		}
		m_Label_Poundage = FindUIObject ("Label_Poundage") as Game.UI.UICommon.IXUILabel;
		if(null == m_Label_Poundage)
		{
			Debug.Log("Label_Poundage is null!");
		}
		m_Label_SumPrice = FindUIObject ("Label_SumPrice") as Game.UI.UICommon.IXUILabel;
		if(null == m_Label_SumPrice)
		{
			Debug.Log("Label_SumPrice is null!");
		}
		// This check comes after all seven lookups, so HandleNullException sees the final set of
		// null fields.
		if(ServiceLocator<UIFactory>.Get().IsMatchProblem())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Each step touches a field only while it is still null, so widgets found in Init or already
	/// replaced are left alone. If the object the factory returns does not implement the field's
	/// interface, the as cast leaves the field null.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_ImageButton_Sell)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneySell : ImageButton_Sell------ is null. ");
			m_ImageButton_Sell = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_ImageButton_Cancel)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneySell : ImageButton_Cancel------ is null. ");
			m_ImageButton_Cancel = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Input_Number)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneySell : Input_Number------ is null. ");
			m_Input_Number = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Input_Price)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneySell : Input_Price------ is null. ");
			m_Input_Price = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if(null == m_Label_Number)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneySell : Label_Number------ is null. ");
			m_Label_Number = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_Poundage)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneySell : Label_Poundage------ is null. ");
			m_Label_Poundage = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if(null == m_Label_SumPrice)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionMoneySell : Label_SumPrice------ is null. ");
			m_Label_SumPrice = ServiceLocator<UIFactory>.Get().CreateXObjWithoutWidget("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
	}
}
