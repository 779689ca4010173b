using UnityEngine;
using Game;
using Game.Common;
using Game.UI.UICommon;

public class DlgGuildBattleAuditionRankBehaviour : XUIPanel
{
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_State;
	public IXUIButton m_Button_Audition;
	public IXUIButton m_Static_Audition;
	public IXUIButton m_Button_Point;
	public IXUIButton m_Static_Point;
	public IXUICheckBox m_Checkbox_GoldTeam;
	public IXUICheckBox m_Checkbox_PlatinumTeam;
	public IXUICheckBox m_Checkbox_CopperTeam;
	public IXUILabel m_Label_GoldTeam;
	public IXUILabel m_Label_PlatinumTeam;
	public IXUILabel m_Label_CopperTeam;
	public IXUILabel m_Label_State;
	public IXUILabel m_Label_Name;
	public IXUILabel m_Label_Text;
	public IXUIList m_Group_Ranking;
	
	public override void Init()
	{
		base.Init();
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if( null == m_Button_Close)
		{
			Debug.Log("Button_Close is null!");
		}

		m_Button_State = FindUIObject("Button_State") as IXUIButton;
		if( null == m_Button_State)
		{
			Debug.Log("Button_State is null!");
		}

		m_Button_Audition = FindUIObject("Button_Audition") as IXUIButton;
		if( null == m_Button_Audition)
		{
			Debug.Log("Button_Audition is null!");
		}

		m_Static_Audition = FindUIObject("Button_Audition/Static_Audition") as IXUIButton;
		if( null == m_Static_Audition)
		{
			Debug.Log("Static_Audition is null!");
		}

		m_Button_Point = FindUIObject("Button_Point") as IXUIButton;
		if( null == m_Button_Point)
		{
			Debug.Log("Button_Point is null!");
		}

		m_Static_Point = FindUIObject("Button_Point/Static_Point") as IXUIButton;
		if( null == m_Static_Point)
		{
			Debug.Log("Static_Point is null!");
		}

		m_Checkbox_GoldTeam = FindUIObject("Subtab/Checkbox_GoldTeam") as IXUICheckBox;
		if( null == m_Checkbox_GoldTeam)
		{
			Debug.Log("Checkbox_GoldTeam is null!");
		}

		m_Checkbox_PlatinumTeam = FindUIObject("Subtab/Checkbox_PlatinumTeam") as IXUICheckBox;
		if( null == m_Checkbox_PlatinumTeam)
		{
			Debug.Log("Checkbox_PlatinumTeam is null!");
		}

		m_Checkbox_CopperTeam = FindUIObject("Subtab/Checkbox_CopperTeam") as IXUICheckBox;
		if( null == m_Checkbox_CopperTeam)
		{
			Debug.Log("Checkbox_CopperTeam is null!");
		}

		m_Label_GoldTeam = FindUIObject("Subtab/Checkbox_GoldTeam/Label_GoldTeam") as IXUILabel;
		if( null == m_Label_GoldTeam)
		{
			Debug.Log("Label_GoldTeam is null!");
		}

		m_Label_PlatinumTeam = FindUIObject("Subtab/Checkbox_PlatinumTeam/Label_PlatinumTeam") as IXUILabel;
		if( null == m_Label_PlatinumTeam)
		{
			Debug.Log("Label_PlatinumTeam is null!");
		}

		m_Label_CopperTeam = FindUIObject("Subtab/Checkbox_CopperTeam/Label_CopperTeam") as IXUILabel;
		if( null == m_Label_CopperTeam)
		{
			Debug.Log("Label_CopperTeam is null!");
		}

		m_Label_State = FindUIObject("Button_State/Label_State") as IXUILabel;
		if( null == m_Label_State)
		{
			Debug.Log("Label_State is null!");
		}

		m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
		if( null == m_Label_Name)
		{
			Debug.Log("Label_Name is null!");
		}

		m_Label_Text = FindUIObject("Group_Text/Label_Text") as IXUILabel;
		if( null == m_Label_Text)
		{
			Debug.Log("Label_Text is null!");
		}

		m_Group_Ranking = FindUIObject("Group_Ranking") as IXUIList;
		if( null == m_Group_Ranking)
		{
			Debug.Log("Group_Ranking is null!");
		}

		if(UIManager.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if( null == m_Button_Close)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Button_Close------ is null. ");
			m_Button_Close = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_Button_State)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Button_State------ is null. ");
			m_Button_State = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_Button_Audition)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Button_Audition------ is null. ");
			m_Button_Audition = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_Static_Audition)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Static_Audition------ is null. ");
			m_Static_Audition = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_Button_Point)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Button_Point------ is null. ");
			m_Button_Point = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_Static_Point)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Static_Point------ is null. ");
			m_Static_Point = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_Checkbox_GoldTeam)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Checkbox_GoldTeam------ is null. ");
			m_Checkbox_GoldTeam = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if( null == m_Checkbox_PlatinumTeam)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Checkbox_PlatinumTeam------ is null. ");
			m_Checkbox_PlatinumTeam = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if( null == m_Checkbox_CopperTeam)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Checkbox_CopperTeam------ is null. ");
			m_Checkbox_CopperTeam = UIManager.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
		}
		if( null == m_Label_GoldTeam)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Label_GoldTeam------ is null. ");
			m_Label_GoldTeam = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if( null == m_Label_PlatinumTeam)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Label_PlatinumTeam------ is null. ");
			m_Label_PlatinumTeam = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if( null == m_Label_CopperTeam)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Label_CopperTeam------ is null. ");
			m_Label_CopperTeam = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if( null == m_Label_State)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Label_State------ is null. ");
			m_Label_State = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if( null == m_Label_Name)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Label_Name------ is null. ");
			m_Label_Name = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if( null == m_Label_Text)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Label_Text------ is null. ");
			m_Label_Text = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if( null == m_Group_Ranking)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleAuditionRank : Group_Ranking------ is null. ");
			m_Group_Ranking = UIManager.singleton.GetComponent("XUIList") as IXUIList;
		}
	}
}
