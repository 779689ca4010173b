using UnityEngine;
using Game.UI.UICommon;


public class DlgMidasBehaviour : XUIPanel
{
	public IXUIButton m_Button_Add;
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Use;
	public IXUILabel m_Label_Use;
	public IXUILabel m_Label_Gold;
	public IXUILabel m_Label_GoldNum;
	public IXUILabel m_Label_MoneyNum;
	public IXUILabel m_Label_Num;
	public IXUILabel m_Label_Crit;
	public IXUILabel m_Label_GoldNum1;
	public IXUILabel m_Label_MoneyNum1;
	/// <summary>
	/// Parent group of Label_Crit, Label_GoldNum1 and Label_MoneyNum1, whose lookup paths start
	/// with "Group_Award/".
	/// </summary>
	public IXUIGroup m_Group_Award;
	public override void Init()
	{
		// The base panel has to be initialised first, before FindUIObject is used for the lookups
		// below.
		base.Init();
		// The "as" cast leaves the field null both when no object exists at the path and when the
		// object found is not a button, so the null check covers both cases.
		m_Button_Add = FindUIObject("Button_Add") as IXUIButton;
		if (m_Button_Add == null)
		{
			Debug.Log("Button_Add is null!");
		}
		m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Button_Use = FindUIObject("Button_Use") as IXUIButton;
		if (m_Button_Use == null)
		{
			Debug.Log("Button_Use is null!");
		}
		// This label sits inside the Use button, so its path goes through "Button_Use/".
		m_Label_Use = FindUIObject("Button_Use/Label_Use") as IXUILabel;
		if (m_Label_Use == null)
		{
			Debug.Log("Label_Use is null!");
		}
		m_Label_Gold = FindUIObject("Gold/Label_Gold") as IXUILabel;
		if (m_Label_Gold == null)
		{
			Debug.Log("Label_Gold is null!");
		}
		m_Label_GoldNum = FindUIObject("Label_GoldNum") as IXUILabel;
		if (m_Label_GoldNum == null)
		{
			Debug.Log("Label_GoldNum is null!");
		}
		m_Label_MoneyNum = FindUIObject("Label_MoneyNum") as IXUILabel;
		if (m_Label_MoneyNum == null)
		{
			Debug.Log("Label_MoneyNum is null!");
		}
		m_Label_Num = FindUIObject("Label_Num") as IXUILabel;
		if (m_Label_Num == null)
		{
			Debug.Log("Label_Num is null!");
		}
		m_Label_Crit = FindUIObject("Group_Award/Label_Crit") as IXUILabel;
		if (m_Label_Crit == null)
		{
			Debug.Log("Label_Crit is null!");
		}
		m_Label_GoldNum1 = FindUIObject("Group_Award/Label_GoldNum1") as IXUILabel;
		if (m_Label_GoldNum1 == null)
		{
			Debug.Log("Label_GoldNum1 is null!");
		}
		m_Label_MoneyNum1 = FindUIObject("Group_Award/Label_MoneyNum1") as IXUILabel;
		if (m_Label_MoneyNum1 == null)
		{
			Debug.Log("Label_MoneyNum1 is null!");
		}
		// The group is looked up after its children, but each child's lookup uses a full path, so
		// this order has no effect on them.
		m_Group_Award = FindUIObject("Group_Award") as IXUIGroup;
		if (m_Group_Award == null)
		{
			Debug.Log("Group_Award is null!");
		}


        // The fallback runs only when the manager's ProtectionEnabled flag is set; otherwise a
        // missing control stays null after the log message above.
        if (Game.UIManager.singleton.ProtectionEnabled)
            HandleNullException();
	}

   /// <summary>
   /// Each replacement is chosen by the field's kind: buttons get "XUIButton", labels get
   /// "XUILabel" and the group gets "XUIGroup". A field left null because the manager returns no
   /// component of that kind stays null.
   /// </summary>
   public void HandleNullException()
    {
       if (m_Button_Add == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Button_Add------ is null. ");
            m_Button_Add = Game.UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
        }
       if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Button_Close------ is null. ");
            m_Button_Close = Game.UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
        }
       if (m_Button_Use == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Button_Use------ is null. ");
            m_Button_Use = Game.UIManager.singleton.GetComponent("XUIButton") as IXUIButton;
        }
       if (m_Label_Use == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Label_Use------ is null. ");
            m_Label_Use = Game.UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
       if (m_Label_Gold == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Label_Gold------ is null. ");
            m_Label_Gold = Game.UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
       if (m_Label_GoldNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Label_GoldNum------ is null. ");
            m_Label_GoldNum = Game.UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
       if (m_Label_MoneyNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Label_MoneyNum------ is null. ");
            m_Label_MoneyNum = Game.UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
       if (m_Label_Num == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Label_Num------ is null. ");
            m_Label_Num = Game.UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
       if (m_Label_Crit == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Label_Crit------ is null. ");
            m_Label_Crit = Game.UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
       if (m_Label_GoldNum1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Label_GoldNum1------ is null. ");
            m_Label_GoldNum1 = Game.UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
       if (m_Label_MoneyNum1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Label_MoneyNum1------ is null. ");
            m_Label_MoneyNum1 = Game.UIManager.singleton.GetComponent("XUILabel") as IXUILabel;
        }
       if (m_Group_Award == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgMidas : Group_Award------ is null. ");
            m_Group_Award = Game.UIManager.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
    }
}
