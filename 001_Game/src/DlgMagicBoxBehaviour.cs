/*
 * Binds the magic box dialog's widgets to typed fields by looking each one up by its path in the
 * panel hierarchy and casting it to the expected interface. Init does every lookup first and logs
 * a message for each field that ends up null. Only then, and only when the UI factory reports a
 * development build, does it call HandleNullException, which swaps each still-null field for a
 * newly created widget of the same kind. In other builds a widget that is missing or has the wrong
 * type simply stays null, so code using these public fields must allow for that.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;
public class DlgMagicBoxBehaviour : XUIPanel
{
	/// <summary>
	/// Groups are the top-level containers; the nested widgets below are found through paths that
	/// start with one of these group names.
	/// </summary>
	public IXUIGroup m_Group_SoulJade;
	public IXUIGroup m_Group_SoulJadeSuccess;
	public IXUIGroup m_Group_Magic;
	public IXUIGroup m_Group_Success;
	/// <summary>
	/// Both checkboxes live under Group_SoulJade, next to the soul jade list.
	/// </summary>
	public IXUICheckBox m_Checkbox_One;
	public IXUICheckBox m_Checkbox_All;
	public IXUIList m_List_SoulJade;
	public IXUIList m_List_Item;
	public IXUIList m_List_Result;
	/// <summary>
	/// Unlike the other buttons, this one is looked up at the panel root rather than inside a
	/// group.
	/// </summary>
	public IXUIButton m_ImageButton_Start;
	public IXUIButton m_Button_Brush;
	public IXUIButton m_Button_Buy;
	public IXUIButton m_Button_Information;
	public IXUIButton m_ImageButton_Quick;
	/// <summary>
	/// The cost label sits under a separate Money node, while the two rune labels are inside
	/// Group_Magic.
	/// </summary>
	public IXUILabel m_Label_CostMoney;
	public IXUILabel m_Label_RuneHave;
	public IXUILabel m_Label_RuneNeed;
	/// <summary>
	/// Calls base.Init before any lookup, then resolves every field from a path relative to this
	/// panel.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// The as cast yields null both when nothing exists at the path and when the object found
		// does not implement the interface, so either kind of mismatch reaches the check below.
		m_Group_SoulJade = FindUIObject("Group_SoulJade") as IXUIGroup;
		if(null == m_Group_SoulJade)
		{
			Debug.Log("Group_SoulJade is null!");
		}
		m_Group_SoulJadeSuccess = FindUIObject("Group_SoulJade/Group_SoulJadeSuccess") as IXUIGroup;
		if(null == m_Group_SoulJadeSuccess)
		{
			Debug.Log("Group_SoulJadeSuccess is null!");
		}
		m_Group_Magic = FindUIObject("Group_Magic") as IXUIGroup;
		if(null == m_Group_Magic)
		{
			Debug.Log("Group_Magic is null!");
		}
		m_Group_Success = FindUIObject("Group_Magic/Group_Success") as IXUIGroup;
		if(null == m_Group_Success)
		{
			Debug.Log("Group_Success is null!");
		}
		m_Checkbox_One = FindUIObject("Group_SoulJade/Checkbox_One") as IXUICheckBox;
		if(null == m_Checkbox_One)
		{
			Debug.Log("Checkbox_One is null!");
		}
		m_Checkbox_All = FindUIObject("Group_SoulJade/Checkbox_All") as IXUICheckBox;
		if(null == m_Checkbox_All)
		{
			Debug.Log("Checkbox_All is null!");
		}
		m_List_SoulJade = FindUIObject("Group_SoulJade/List_SoulJade") as IXUIList;
		if(null == m_List_SoulJade)
		{
			Debug.Log("List_SoulJade is null!");
		}
		m_List_Item = FindUIObject("Group_Magic/List_Item") as IXUIList;
		if(null == m_List_Item)
		{
			Debug.Log("List_Item is null!");
		}
		m_List_Result = FindUIObject("Group_Magic/List_Result") as IXUIList;
		if(null == m_List_Result)
		{
			Debug.Log("List_Result is null!");
		}
		m_ImageButton_Start = FindUIObject("ImageButton_Start") as IXUIButton;
		if(null == m_ImageButton_Start)
		{
			Debug.Log("ImageButton_Start is null!");
		}
		m_Button_Brush = FindUIObject("Group_Magic/Button_Brush") as IXUIButton;
		if(null == m_Button_Brush)
		{
			Debug.Log("Button_Brush is null!");
		}
		m_Button_Buy = FindUIObject("Group_Magic/Button_Buy") as IXUIButton;
		if(null == m_Button_Buy)
		{
			Debug.Log("Button_Buy is null!");
		}
		m_Button_Information = FindUIObject("Group_Magic/Button_Information") as IXUIButton;
		if(null == m_Button_Information)
		{
			Debug.Log("Button_Information is null!");
		}
		m_ImageButton_Quick = FindUIObject("Group_Magic/ImageButton_Quick") as IXUIButton;
		if(null == m_ImageButton_Quick)
		{
			Debug.Log("ImageButton_Quick is null!");
		}
		m_Label_CostMoney = FindUIObject("Money/Label_CostMoney") as IXUILabel;
		if(null == m_Label_CostMoney)
		{
			Debug.Log("Label_CostMoney is null!");
		}
		m_Label_RuneHave = FindUIObject("Group_Magic/Label_RuneHave") as IXUILabel;
		if(null == m_Label_RuneHave)
		{
			Debug.Log("Label_RuneHave is null!");
		}
		m_Label_RuneNeed = FindUIObject("Group_Magic/Label_RuneNeed") as IXUILabel;
		if(null == m_Label_RuneNeed)
		{
			Debug.Log("Label_RuneNeed is null!");
		}
		// This runs after all lookups, so every missing widget has already been logged before any
		// replacement is made.
		if(ServiceLocator<UIFactory>.GetInstance().IsDevelopment())
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Replaces each null field with a new widget that the factory builds from the type name
	/// matching the field's interface, so later calls on these fields do not hit a null reference.
	/// Fields that are already set are left as they are.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_Group_SoulJade)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Group_SoulJade------ is null. ");
			// The result goes through an as cast, so if the factory returns something that is not
			// an IXUIGroup, the field stays null.
			m_Group_SoulJade = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIGroup") as IXUIGroup;
		}
		if(null == m_Group_SoulJadeSuccess)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Group_SoulJadeSuccess------ is null. ");
			m_Group_SoulJadeSuccess = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIGroup") as IXUIGroup;
		}
		if(null == m_Group_Magic)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Group_Magic------ is null. ");
			m_Group_Magic = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIGroup") as IXUIGroup;
		}
		if(null == m_Group_Success)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Group_Success------ is null. ");
			m_Group_Success = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIGroup") as IXUIGroup;
		}
		if(null == m_Checkbox_One)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Checkbox_One------ is null. ");
			// Checkboxes get an XUICheckBox placeholder, lists get XUIList, buttons get XUIButton
			// and labels get XUILabel, matching each field's interface.
			m_Checkbox_One = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUICheckBox") as IXUICheckBox;
		}
		if(null == m_Checkbox_All)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Checkbox_All------ is null. ");
			m_Checkbox_All = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUICheckBox") as IXUICheckBox;
		}
		if(null == m_List_SoulJade)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : List_SoulJade------ is null. ");
			m_List_SoulJade = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIList") as IXUIList;
		}
		if(null == m_List_Item)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : List_Item------ is null. ");
			m_List_Item = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIList") as IXUIList;
		}
		if(null == m_List_Result)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : List_Result------ is null. ");
			m_List_Result = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIList") as IXUIList;
		}
		if(null == m_ImageButton_Start)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : ImageButton_Start------ is null. ");
			m_ImageButton_Start = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIButton") as IXUIButton;
		}
		if(null == m_Button_Brush)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Button_Brush------ is null. ");
			m_Button_Brush = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIButton") as IXUIButton;
		}
		if(null == m_Button_Buy)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Button_Buy------ is null. ");
			m_Button_Buy = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIButton") as IXUIButton;
		}
		if(null == m_Button_Information)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Button_Information------ is null. ");
			m_Button_Information = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIButton") as IXUIButton;
		}
		if(null == m_ImageButton_Quick)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : ImageButton_Quick------ is null. ");
			m_ImageButton_Quick = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUIButton") as IXUIButton;
		}
		if(null == m_Label_CostMoney)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Label_CostMoney------ is null. ");
			m_Label_CostMoney = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUILabel") as IXUILabel;
		}
		if(null == m_Label_RuneHave)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Label_RuneHave------ is null. ");
			m_Label_RuneHave = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUILabel") as IXUILabel;
		}
		if(null == m_Label_RuneNeed)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMagicBox : Label_RuneNeed------ is null. ");
			m_Label_RuneNeed = ServiceLocator<UIFactory>.GetInstance().NewXUI("XUILabel") as IXUILabel;
		}
	}
}
