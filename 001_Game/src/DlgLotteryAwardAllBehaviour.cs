/*
 * Binds the lottery prize dialog's close button, award list, two labels and title sprite when the
 * panel is initialised, logging each lookup that fails. When UIManager has ProtectionEnabled,
 * HandleNullException runs after all lookups and gives every still-null field a component from
 * UIManager by type name. Without it, missing controls stay null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI.UICommon.Pagination;


public class DlgLotteryAwardAllBehaviour : Game.UI.UICommon.XUIPanel
{
	#region XUIObject in Variable
	public Game.UI.UICommon.IXUIButton m_Button_Close;
	/// <summary>
	/// Group_AwardItem is bound as an IXUIList even though its name says Group.
	/// </summary>
	public Game.UI.UICommon.IXUIList m_Group_AwardItem;
	public Game.UI.UICommon.IXUILabel m_Label_Title;
	public Game.UI.UICommon.IXUILabel m_Label_Tip;
	public Game.UI.UICommon.IXUISprite m_Sprite_Title;

	public override void Init()
	{
		base.Init();
	
		m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
		if(m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
	
		m_Group_AwardItem = FindUIObject("Group_AwardItem") as Game.UI.UICommon.IXUIList;
		if(m_Group_AwardItem == null)
		{
			Debug.Log("Group_AwardItem is null!");
		}
	
		m_Label_Title = FindUIObject("Label_Title") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Title == null)
		{
			Debug.Log("Label_Title is null!");
		}
	
		m_Label_Tip = FindUIObject("Label_Tip") as Game.UI.UICommon.IXUILabel;
		if(m_Label_Tip == null)
		{
			Debug.Log("Label_Tip is null!");
		}
	
		// Only the title sprite uses a nested path, under Sprite_BG. The other four are found by
		// bare name.
		m_Sprite_Title = FindUIObject("Sprite_BG/Sprite_Title") as Game.UI.UICommon.IXUISprite;
		if(m_Sprite_Title == null)
		{
			Debug.Log("Sprite_Title is null!");
		}
	
		// Runs after every lookup, so all failures are known before any field is replaced.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// Replaces only null fields and logs each one as DlgLotteryAwardAll. The sprite requests
	/// XUISprite, and the others request the type matching their interface. A failed cast still
	/// leaves null.
	/// </summary>
	public void HandleNullException()
	{if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAwardAll : Button_Close------ is null. ");
			m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if (m_Group_AwardItem == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAwardAll : Group_AwardItem------ is null. ");
			m_Group_AwardItem = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if (m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAwardAll : Label_Title------ is null. ");
			m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Label_Tip == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAwardAll : Label_Tip------ is null. ");
			m_Label_Tip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if (m_Sprite_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryAwardAll : Sprite_Title------ is null. ");
			m_Sprite_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
	}
	#endregion
}
