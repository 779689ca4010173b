using UnityEngine;
using Game;
using Game.Common;
using Game.UI.UICommon;

public class DlgGuildMessageBoxBehaviour : XUIPanel
{
	public IXUIButton m_Button_SetUp;
	public IXUIButton m_Button_Canel;
	public IXUILabel m_Label_GuildNeed;
	public IXUILabel m_Label_Notice;
	public IXUISprite m_Sprite_Title;
	public IXUIInput m_Input_Other;
	
	public override void Init()
	{
		base.Init();
		m_Button_SetUp = FindUIObject("Button_SetUp") as IXUIButton;
		if( null == m_Button_SetUp)
		{
			Debug.Log("Button_SetUp is null!");
		}

		m_Button_Canel = FindUIObject("Button_Canel") as IXUIButton;
		if( null == m_Button_Canel)
		{
			Debug.Log("Button_Canel is null!");
		}

		m_Label_GuildNeed = FindUIObject("Group_Laber/Label_GuildNeed") as IXUILabel;
		if( null == m_Label_GuildNeed)
		{
			Debug.Log("Label_GuildNeed is null!");
		}

		m_Label_Notice = FindUIObject("Group_Laber/Label_Notice") as IXUILabel;
		if( null == m_Label_Notice)
		{
			Debug.Log("Label_Notice is null!");
		}

		m_Sprite_Title = FindUIObject("Group_Scale/Sprite_Title") as IXUISprite;
		if( null == m_Sprite_Title)
		{
			Debug.Log("Sprite_Title is null!");
		}

		m_Input_Other = FindUIObject("Input_Other") as IXUIInput;
		if( null == m_Input_Other)
		{
			Debug.Log("Input_Other is null!");
		}

		if(UIManager.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if( null == m_Button_SetUp)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMessageBox : Button_SetUp------ is null. ");
			m_Button_SetUp = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_Button_Canel)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMessageBox : Button_Canel------ is null. ");
			m_Button_Canel = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_Label_GuildNeed)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMessageBox : Label_GuildNeed------ is null. ");
			m_Label_GuildNeed = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if( null == m_Label_Notice)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMessageBox : Label_Notice------ is null. ");
			m_Label_Notice = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if( null == m_Sprite_Title)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMessageBox : Sprite_Title------ is null. ");
			m_Sprite_Title = UIManager.singleton.GetComponent("XUISprite") as IXUISprite;
		}
		if( null == m_Input_Other)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildMessageBox : Input_Other------ is null. ");
			m_Input_Other = UIManager.singleton.GetComponent("XUIInput") as IXUIInput;
		}
	}
}
