/*
 * Binds the bag's item list, pack tabs, page buttons and label, sort and close buttons, and the money, gold, action point and PK labels.
 * In development mode each part the UI file lacks becomes a fresh placeholder control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgBagBehaviour : Game.UI.UICommon.XUIPanel
{
	// Equipment-soul upgrade items; the shipped item table holds no such rows, so the ids sit where no item is.
	public enum EnumEquipSoul
	{
		Soul_Excalibur20Upgrade = int.MaxValue - 17,
		Soul_Excalibur30Upgrade,
		Soul_Excalibur40Upgrade,
		Soul_Excalibur50Upgrade,
		Soul_Excalibur60Upgrade,
		Soul_Excalibur70Upgrade,
		Soul_IronBow20Upgrade,
		Soul_IronBow30Upgrade,
		Soul_IronBow40Upgrade,
		Soul_IronBow50Upgrade,
		Soul_IronBow60Upgrade,
		Soul_IronBow70Upgrade,
		Soul_DemonBlade20Upgrade,
		Soul_DemonBlade30Upgrade,
		Soul_DemonBlade40Upgrade,
		Soul_DemonBlade50Upgrade,
		Soul_DemonBlade60Upgrade,
		Soul_DemonBlade70Upgrade,
	}

	public IXUIList m_List_Item;
	public IXUIList m_List_PackType;
	public IXUIButton m_Button_PrePage;
	public IXUIButton m_Button_NextPage;
	public IXUILabel m_Label_Page;
	public IXUIButton m_Button_Sort;
	public IXUIButton m_Button_Close;
	public IXUILabel m_Label_Money;
	public IXUILabel m_Label_Gold;
	public IXUILabel m_Label_Ap;
	public IXUILabel m_Label_PK;

	public override void Init()
	{
		base.Init();

		m_List_Item = FindUIObject("Group_Item/List_Item") as IXUIList;
		if (m_List_Item == null) { Debug.Log("List_Item is null!"); }

		m_List_PackType = FindUIObject("List_PackType") as IXUIList;
		if (m_List_PackType == null) { Debug.Log("List_PackType is null!"); }

		m_Button_PrePage = FindUIObject("Group_Item/Button_PrePage") as IXUIButton;
		if (m_Button_PrePage == null) { Debug.Log("Button_PrePage is null!"); }

		m_Button_NextPage = FindUIObject("Group_Item/Button_NextPage") as IXUIButton;
		if (m_Button_NextPage == null) { Debug.Log("Button_NextPage is null!"); }

		m_Label_Page = FindUIObject("Group_Item/Label_Page") as IXUILabel;
		if (m_Label_Page == null) { Debug.Log("Label_Page is null!"); }

		m_Button_Sort = FindUIObject("Button_Sort") as IXUIButton;
		if (m_Button_Sort == null) { Debug.Log("Button_Sort is null!"); }

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null) { Debug.Log("Button_Close is null!"); }

		m_Label_Money = FindUIObject("Group_Money/Label_Money") as IXUILabel;
		if (m_Label_Money == null) { Debug.Log("Label_Money is null!"); }

		m_Label_Gold = FindUIObject("Group_Money/Label_Gold") as IXUILabel;
		if (m_Label_Gold == null) { Debug.Log("Label_Gold is null!"); }

		m_Label_Ap = FindUIObject("Group_Money/Label_Ap") as IXUILabel;
		if (m_Label_Ap == null) { Debug.Log("Label_Ap is null!"); }

		m_Label_PK = FindUIObject("Group_Money/Label_PK") as IXUILabel;
		if (m_Label_PK == null) { Debug.Log("Label_PK is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_List_Item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : List_Item------ is null. ");
			m_List_Item = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_PackType == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : List_PackType------ is null. ");
			m_List_PackType = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_Button_PrePage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : Button_PrePage------ is null. ");
			m_Button_PrePage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_NextPage == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : Button_NextPage------ is null. ");
			m_Button_NextPage = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Page == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : Label_Page------ is null. ");
			m_Label_Page = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Button_Sort == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : Button_Sort------ is null. ");
			m_Button_Sort = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : Label_Money------ is null. ");
			m_Label_Money = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Gold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : Label_Gold------ is null. ");
			m_Label_Gold = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_Ap == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : Label_Ap------ is null. ");
			m_Label_Ap = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_Label_PK == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgBag : Label_PK------ is null. ");
			m_Label_PK = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
	}
}
