using UnityEngine;
using Game;
using Game.Common;
using Game.UI.UICommon;

public class DlgFriendMessageBoxBehaviour : XUIPanel
{
	public IXUIGroup m_Group_Button2;
	public IXUIButton m_Button_Send;
	public IXUIButton m_Button_NoSend;
	public IXUILabel m_LabelInfo1;
	
	public override void Init()
	{
		base.Init();
		m_Group_Button2 = FindUIObject("Group_Button2") as IXUIGroup;
		if( null == m_Group_Button2)
		{
			Debug.Log("Group_Button2 is null!");
		}

		m_Button_Send = FindUIObject("Group_Button2/Button_Send") as IXUIButton;
		if( null == m_Button_Send)
		{
			Debug.Log("Button_Send is null!");
		}

		m_Button_NoSend = FindUIObject("Group_Button2/Button_NoSend") as IXUIButton;
		if( null == m_Button_NoSend)
		{
			Debug.Log("Button_NoSend is null!");
		}

		m_LabelInfo1 = FindUIObject("LabelInfo1") as IXUILabel;
		if( null == m_LabelInfo1)
		{
			Debug.Log("LabelInfo1 is null!");
		}

		if(UIManager.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if( null == m_Group_Button2)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMessageBox : Group_Button2------ is null. ");
			m_Group_Button2 = UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
		}
		if( null == m_Button_Send)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMessageBox : Button_Send------ is null. ");
			m_Button_Send = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_Button_NoSend)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMessageBox : Button_NoSend------ is null. ");
			m_Button_NoSend = UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if( null == m_LabelInfo1)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgFriendMessageBox : LabelInfo1------ is null. ");
			m_LabelInfo1 = UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	}
}
