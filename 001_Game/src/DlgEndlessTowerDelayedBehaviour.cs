/*
 * Binds the controls of a dialog that holds a revive group and a time-extension group, looking
 * each one up by its path in the panel hierarchy. Init must run before any field is read. Each
 * missing control is logged by name and left null. When the UI manager has protection enabled,
 * HandleNullException then fills every field still null with a component obtained from the UI
 * manager by type name, so later code reading these fields gets an object even when the resource
 * and this code disagree.
 */
using Game.UI.UICommon;  
public class DlgEndlessTowerDelayedBehaviour : XUIPanel  
{  
	
	/// 使用元宝复活界面
	public IXUIGroup m_Group_Revive;
	
	/// 延长游戏时间界面
	public IXUIGroup m_Group_Times;
	
	/// <summary>
	/// Cancel button inside the revive group, separate from the Cancel button of the time group.
	/// </summary>
	public IXUIButton m_Button_Cancel2;
	
	public IXUIButton m_Button_Revive;
	
	/// <summary>
	/// Time-group button whose price label, Label_Money, is a child of it.
	/// </summary>
	public IXUIButton m_Button_10S;
	
	/// <summary>
	/// Time-group button whose price label, Label_Gold, is a child of it.
	/// </summary>
	public IXUIButton m_Button_30S;
	
	public IXUIButton m_Button_Cancel;
	
	/// <summary>
	/// Label inside the revive group.
	/// </summary>
	public IXUILabel m_Label_ConsumeG;
	
	public IXUILabel m_Label_Money;
	
	public IXUILabel m_Label_Gold;
	
	/// <summary>
	/// Label placed directly under the time group, not under either button.
	/// </summary>
	public IXUILabel m_Label_GoldTimes;
	
	public IXUILabel m_Label_MoneyTimes;
	
	public IXUILabel m_Label_Title;
	
	/// 消耗金币数
	public IXUILabel m_Label_Consume;
	
	/// 进度条
	public IXUIProgress m_Completeness;

    public override void Init()
    {
        // The base setup runs first, before any lookup through FindUIObject.
        base.Init();
		// Paths are relative to this panel, and the as cast yields null when the found object is
		// of another type, so a wrong type is logged the same way as a missing node.
		m_Group_Revive = FindUIObject("Group_Revive") as IXUIGroup;
        if(m_Group_Revive == null)
        {
            UnityEngine.Debug.Log("Group_Revive is null!");
        }
		m_Group_Times = FindUIObject("Group_Times") as IXUIGroup;
        if(m_Group_Times == null)
        {
            UnityEngine.Debug.Log("Group_Times is null!");
        }
		// Child paths such as Group_Revive/Button_Cancel2 resolve only if both the group node and
		// the child keep these exact names.
		m_Button_Cancel2 = FindUIObject("Group_Revive/Button_Cancel2") as IXUIButton;
        if(m_Button_Cancel2 == null)
        {
            UnityEngine.Debug.Log("Button_Cancel2 is null!");
        }
		m_Button_Revive = FindUIObject("Group_Revive/Button_Revive") as IXUIButton;
        if(m_Button_Revive == null)
        {
            UnityEngine.Debug.Log("Button_Revive is null!");
        }
		m_Button_10S = FindUIObject("Group_Times/Button_10S") as IXUIButton;
        if(m_Button_10S == null)
        {
            UnityEngine.Debug.Log("Button_10S is null!");
        }
		m_Button_30S = FindUIObject("Group_Times/Button_30S") as IXUIButton;
        if(m_Button_30S == null)
        {
            UnityEngine.Debug.Log("Button_30S is null!");
        }
		m_Button_Cancel = FindUIObject("Group_Times/Button_Cancel") as IXUIButton;
        if(m_Button_Cancel == null)
        {
            UnityEngine.Debug.Log("Button_Cancel is null!");
        }
		m_Label_ConsumeG = FindUIObject("Group_Revive/Label_ConsumeG") as IXUILabel;
        if(m_Label_ConsumeG == null)
        {
            UnityEngine.Debug.Log("Label_ConsumeG is null!");
        }
		// This label sits one level deeper, under Button_10S, so renaming that button breaks this
		// lookup too.
		m_Label_Money = FindUIObject("Group_Times/Button_10S/Label_Money") as IXUILabel;
        if(m_Label_Money == null)
        {
            UnityEngine.Debug.Log("Label_Money is null!");
        }
		m_Label_Gold = FindUIObject("Group_Times/Button_30S/Label_Gold") as IXUILabel;
        if(m_Label_Gold == null)
        {
            UnityEngine.Debug.Log("Label_Gold is null!");
        }
		m_Label_GoldTimes = FindUIObject("Group_Times/Label_GoldTimes") as IXUILabel;
        if(m_Label_GoldTimes == null)
        {
            UnityEngine.Debug.Log("Label_GoldTimes is null!");
        }
		m_Label_MoneyTimes = FindUIObject("Group_Times/Label_MoneyTimes") as IXUILabel;
        if(m_Label_MoneyTimes == null)
        {
            UnityEngine.Debug.Log("Label_MoneyTimes is null!");
        }
		m_Label_Title = FindUIObject("Group_Times/Label_Title") as IXUILabel;
        if(m_Label_Title == null)
        {
            UnityEngine.Debug.Log("Label_Title is null!");
        }
		// Label_Consume and Completeness are looked up at the panel root, not inside either group.
		m_Label_Consume = FindUIObject("Label_Consume") as IXUILabel;
        if(m_Label_Consume == null)
        {
            UnityEngine.Debug.Log("Label_Consume is null!");
        }
		m_Completeness = FindUIObject("Completeness") as IXUIProgress;
        if(m_Completeness == null)
        {
            UnityEngine.Debug.Log("Completeness is null!");
        }
		// Without protection, a missing control stays null after a single log line, so callers
		// must check these fields themselves.
		if(Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
    }
	
	/// <summary>
	/// Touches only fields that are still null, so running it again after Init leaves every bound
	/// control as it was.
	/// </summary>
	public void HandleNullException()
	{
		if(m_Group_Revive == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Group_Revive------ is null. "); 
            // Each substitute is requested with the type name matching the field: XUIGroup for
            // groups, XUIButton for buttons, XUILabel for labels and XUIProgress for the progress
            // bar. The as cast still leaves the field null if the returned object does not
            // implement that interface.
            m_Group_Revive = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
		if(m_Group_Times == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Group_Times------ is null. "); 
            m_Group_Times = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
		if(m_Button_Cancel2 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Button_Cancel2------ is null. "); 
            m_Button_Cancel2 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
		if(m_Button_Revive == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Button_Revive------ is null. "); 
            m_Button_Revive = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
		if(m_Button_10S == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Button_10S------ is null. "); 
            m_Button_10S = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
		if(m_Button_30S == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Button_30S------ is null. "); 
            m_Button_30S = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
		if(m_Button_Cancel == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Button_Cancel------ is null. "); 
            m_Button_Cancel = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
		if(m_Label_ConsumeG == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Label_ConsumeG------ is null. "); 
            m_Label_ConsumeG = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
		if(m_Label_Money == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Label_Money------ is null. "); 
            m_Label_Money = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
		if(m_Label_Gold == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Label_Gold------ is null. "); 
            m_Label_Gold = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
		if(m_Label_GoldTimes == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Label_GoldTimes------ is null. "); 
            m_Label_GoldTimes = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
		if(m_Label_MoneyTimes == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Label_MoneyTimes------ is null. "); 
            m_Label_MoneyTimes = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
		if(m_Label_Title == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Label_Title------ is null. "); 
            m_Label_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
		if(m_Label_Consume == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Label_Consume------ is null. "); 
            m_Label_Consume = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
		if(m_Completeness == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerDelayed : Completeness------ is null. "); 
            m_Completeness = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
        }
	}
}
