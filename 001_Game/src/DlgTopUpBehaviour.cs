/*
 * Binds the top-up panel's widgets to fields by looking up each one by its path in the loaded
 * panel hierarchy. Init runs the lookups in a fixed order and logs every path that finds nothing.
 * Then, only when the UI manager's protection flag is set, it calls HandleNullException, which
 * fills each field that is still empty with a fallback component the UI manager returns for the
 * widget's type name. The two methods share only these fields, so HandleNullException must run
 * after the lookups to know which ones failed.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI.UICommon;

public class DlgTopUpBehaviour : XUIPanel
{
	/// <summary>
	/// Every field here is public and serialized, but Init reassigns all of them from path lookups.
	/// Any reference set in the Inspector is therefore replaced, and a failed lookup leaves the
	/// field null even if one was serialized.
	/// </summary>
	[SerializeField]
	public IXUIButton m_Button_Close;	//Auto Generated !!
	[SerializeField]
	public IXUIButton m_Button_Shop;	//Auto Generated !!
	[SerializeField]
	public IXUIButton m_Button_VIP;	//Auto Generated !!
	[SerializeField]
	public IXUIGroup m_Fuction2;	//Auto Generated !!
	[SerializeField]
	public IXUIGroup m_Fuction1;	//Auto Generated !!
	[SerializeField]
	public IXUIGroup m_Group_Shop;	//Auto Generated !!
	/// <summary>
	/// m_Group_List is found under Fuction2 and m_List_Recharge under Fuction1, each by its full
	/// path. Moving a list to the other group in the layout breaks its lookup.
	/// </summary>
	[SerializeField]
	public IXUIList m_Group_List;	//Auto Generated !!
	[SerializeField]
	public IXUIList m_List_Recharge;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_VipExp_1;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_H1;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Money;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Gold;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Present;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_NextVip;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_NowVip;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_VipExp;	//Auto Generated !!
	[SerializeField]
	public IXUILabel m_Label_Exp;	//Auto Generated !!
	/// <summary>
	/// m_Exp is found at Child/Exp and is also the parent node of m_VipExp and of the NowVip,
	/// NextVip and VipExp labels. m_Label_Exp sits beside it, directly under Child.
	/// </summary>
	[SerializeField]
	public IXUIProgress m_Exp;	//Auto Generated !!
	[SerializeField]
	public IXUIProgress m_VipExp;	//Auto Generated !!
	/// <summary>
	/// The four check boxes all live under Subtab, a node that has no field of its own here.
	/// </summary>
	[SerializeField]
	public IXUICheckBox m_Checkbox_Pandect;	//Auto Generated !!
	[SerializeField]
	public IXUICheckBox m_Checkbox_Strengthen;	//Auto Generated !!
	[SerializeField]
	public IXUICheckBox m_Checkbox_Sale;	//Auto Generated !!
	[SerializeField]
	public IXUICheckBox m_Checkbox_Servant;	//Auto Generated !!

	/// <summary>
	/// Resolves each widget with FindUIObject, passing a slash-separated path below the panel root,
	/// and casts the result with as. A missing node and a node of the wrong widget type both leave
	/// the field null and produce the same log line. Failures are only logged, and Init carries on,
	/// so every mismatch shows up in one run.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// Paths are literal strings: renaming or moving a node in the panel layout without
		// updating the string here makes the lookup fail, marked only by the Debug.Log line.
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_Shop = FindUIObject("Fuction1/Button_Shop") as IXUIButton;
		if (m_Button_Shop == null)
		{
			Debug.Log("Button_Shop is null!");
		}
		m_Button_VIP = FindUIObject("Child/Button_VIP") as IXUIButton;
		if (m_Button_VIP == null)
		{
			Debug.Log("Button_VIP is null!");
		}
		m_Fuction2 = FindUIObject("Fuction2") as IXUIGroup;
		if (m_Fuction2 == null)
		{
			Debug.Log("Fuction2 is null!");
		}
		m_Fuction1 = FindUIObject("Fuction1") as IXUIGroup;
		if (m_Fuction1 == null)
		{
			Debug.Log("Fuction1 is null!");
		}
		m_Group_Shop = FindUIObject("Child/Group_Shop") as IXUIGroup;
		if (m_Group_Shop == null)
		{
			Debug.Log("Group_Shop is null!");
		}
		m_Group_List = FindUIObject("Fuction2/Group_List") as IXUIList;
		if (m_Group_List == null)
		{
			Debug.Log("Group_List is null!");
		}
		m_List_Recharge = FindUIObject("Fuction1/List_Recharge") as IXUIList;
		if (m_List_Recharge == null)
		{
			Debug.Log("List_Recharge is null!");
		}
		m_Label_VipExp_1 = FindUIObject("Fuction2/Label_VipExp_1") as IXUILabel;
		if (m_Label_VipExp_1 == null)
		{
			Debug.Log("Label_VipExp_1 is null!");
		}
		m_Label_H1 = FindUIObject("Fuction2/Label_H1") as IXUILabel;
		if (m_Label_H1 == null)
		{
			Debug.Log("Label_H1 is null!");
		}
		// Label_Money and Label_Gold sit four levels deep, each under its own button inside
		// Child/Group_Shop. Label_Present shares Button_Gold as its parent with Label_Gold.
		m_Label_Money = FindUIObject("Child/Group_Shop/Button_Money/Label_Money") as IXUILabel;
		if (m_Label_Money == null)
		{
			Debug.Log("Label_Money is null!");
		}
		m_Label_Gold = FindUIObject("Child/Group_Shop/Button_Gold/Label_Gold") as IXUILabel;
		if (m_Label_Gold == null)
		{
			Debug.Log("Label_Gold is null!");
		}
		m_Label_Present = FindUIObject("Child/Group_Shop/Button_Gold/Label_Present") as IXUILabel;
		if (m_Label_Present == null)
		{
			Debug.Log("Label_Present is null!");
		}
		m_Label_NextVip = FindUIObject("Child/Exp/Label_NextVip") as IXUILabel;
		if (m_Label_NextVip == null)
		{
			Debug.Log("Label_NextVip is null!");
		}
		m_Label_NowVip = FindUIObject("Child/Exp/Label_NowVip") as IXUILabel;
		if (m_Label_NowVip == null)
		{
			Debug.Log("Label_NowVip is null!");
		}
		m_Label_VipExp = FindUIObject("Child/Exp/Label_VipExp") as IXUILabel;
		if (m_Label_VipExp == null)
		{
			Debug.Log("Label_VipExp is null!");
		}
		m_Label_Exp = FindUIObject("Child/Label_Exp") as IXUILabel;
		if (m_Label_Exp == null)
		{
			Debug.Log("Label_Exp is null!");
		}
		m_Exp = FindUIObject("Child/Exp") as IXUIProgress;
		if (m_Exp == null)
		{
			Debug.Log("Exp is null!");
		}
		m_VipExp = FindUIObject("Child/Exp/VipExp") as IXUIProgress;
		if (m_VipExp == null)
		{
			Debug.Log("VipExp is null!");
		}
		m_Checkbox_Pandect = FindUIObject("Subtab/Checkbox_Pandect") as IXUICheckBox;
		if (m_Checkbox_Pandect == null)
		{
			Debug.Log("Checkbox_Pandect is null!");
		}
		m_Checkbox_Strengthen = FindUIObject("Subtab/Checkbox_Strengthen") as IXUICheckBox;
		if (m_Checkbox_Strengthen == null)
		{
			Debug.Log("Checkbox_Strengthen is null!");
		}
		m_Checkbox_Sale = FindUIObject("Subtab/Checkbox_Sale") as IXUICheckBox;
		if (m_Checkbox_Sale == null)
		{
			Debug.Log("Checkbox_Sale is null!");
		}
		m_Checkbox_Servant = FindUIObject("Subtab/Checkbox_Servant") as IXUICheckBox;
		if (m_Checkbox_Servant == null)
		{
			Debug.Log("Checkbox_Servant is null!");
		}
		// The fallback pass is optional: with protection off, fields that failed to resolve stay
		// null, and calling a member on any of them throws a NullReferenceException.
		if(Singleton<UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Walks the same fields in the same order as Init. For each one still null, it logs a warning
	/// naming the panel and widget, then asks the UI manager for a component by the widget's type
	/// name. Fields that already resolved are left untouched, so calling it again only touches
	/// fields that are still null.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Button_Close------ is null. ");
			// The type-name string must fit the field's interface: a button field asks for
			// XUIButton, a list for XUIList, a progress bar for XUIProgress. If the returned
			// object doesn't implement the interface, the as cast leaves the field null.
			m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_Shop == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Button_Shop------ is null. ");
			m_Button_Shop = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Button_VIP == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Button_VIP------ is null. ");
			m_Button_VIP = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Fuction2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Fuction2------ is null. ");
			// Fuction2, Fuction1 and Group_Shop are all groups, so each falls back by the same
			// name, XUIGroup.
			m_Fuction2 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Fuction1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Fuction1------ is null. ");
			m_Fuction1 = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_Shop == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Group_Shop------ is null. ");
			m_Group_Shop = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if (m_Group_List == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Group_List------ is null. ");
			m_Group_List = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_List_Recharge == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : List_Recharge------ is null. ");
			m_List_Recharge = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
		if (m_Label_VipExp_1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Label_VipExp_1------ is null. ");
			m_Label_VipExp_1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_H1 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Label_H1------ is null. ");
			m_Label_H1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Money == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Label_Money------ is null. ");
			m_Label_Money = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Gold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Label_Gold------ is null. ");
			m_Label_Gold = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Present == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Label_Present------ is null. ");
			m_Label_Present = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_NextVip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Label_NextVip------ is null. ");
			m_Label_NextVip = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_NowVip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Label_NowVip------ is null. ");
			m_Label_NowVip = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_VipExp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Label_VipExp------ is null. ");
			m_Label_VipExp = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Exp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Label_Exp------ is null. ");
			m_Label_Exp = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Exp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Exp------ is null. ");
			// m_Exp and m_VipExp fall back independently even though VipExp is a child of Exp in
			// the layout, so one may be a found widget while the other is a fallback.
			m_Exp = Singleton<UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
		}
		if (m_VipExp == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : VipExp------ is null. ");
			m_VipExp = Singleton<UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
		}
		if (m_Checkbox_Pandect == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Checkbox_Pandect------ is null. ");
			m_Checkbox_Pandect = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Strengthen == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Checkbox_Strengthen------ is null. ");
			m_Checkbox_Strengthen = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Sale == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Checkbox_Sale------ is null. ");
			m_Checkbox_Sale = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if (m_Checkbox_Servant == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgTopUp : Checkbox_Servant------ is null. ");
			m_Checkbox_Servant = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
	}
}
