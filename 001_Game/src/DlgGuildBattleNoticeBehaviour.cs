/*
 * Binds the guild battle notice panel's close, rule and rank buttons, an info label and an item
 * list by widget name. Init logs each missing widget. When the UI manager's ProtectionEnabled is
 * set, it then refills still-null fields with components fetched by type name.
 */
using Engine.Utility;
using UnityEngine;
using Game.UI.UICommon;
using table;
using Game.UI;

public class DlgGuildBattleNoticeBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Rule;
	public IXUIButton m_Button_Rank;
	public IXUILabel m_Label_Info2;
	/// <summary>
	/// Group_Item is bound as a list widget despite its group name, so the node must carry a list
	/// component.
	/// </summary>
	public IXUIList m_Group_Item;
	
	/// <summary>
	/// Each lookup casts with as, so a wrong-typed widget is treated like a missing one: logged and
	/// left null.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Button_Close =  FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
	
		m_Button_Rule =  FindUIObject("Button_Rule") as IXUIButton;
		if (m_Button_Rule == null)
		{
			Debug.Log("Button_Rule is null!");
		}
	
		m_Button_Rank =  FindUIObject("Button_Rank") as IXUIButton;
		if (m_Button_Rank == null)
		{
			Debug.Log("Button_Rank is null!");
		}
	
		m_Label_Info2 =  FindUIObject("Label_Info2") as IXUILabel;
		if (m_Label_Info2 == null)
		{
			Debug.Log("Label_Info2 is null!");
		}
	
		m_Group_Item =  FindUIObject("Group_Item") as IXUIList;
		if (m_Group_Item == null)
		{
			Debug.Log("Group_Item is null!");
		}
		// HandleNullException runs only here, after every lookup, and only when protection is
		// enabled.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	/// <summary>
	/// Warns for each null field and assigns a component by type name. Fields found by Init keep
	/// their bound widgets.
	/// </summary>
	public void HandleNullException()
	{
			
		if(m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleNotice : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Button_Rule == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleNotice : Button_Rule------ is null. ");
			m_Button_Rule = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Button_Rank == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleNotice : Button_Rank------ is null. ");
			m_Button_Rank = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
	
		if(m_Label_Info2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleNotice : Label_Info2------ is null. ");
			m_Label_Info2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	
		if(m_Group_Item == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleNotice : Group_Item------ is null. ");
			m_Group_Item = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
		}
	
	}
}
