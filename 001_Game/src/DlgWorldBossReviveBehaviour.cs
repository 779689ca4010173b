/*
 * Binds the world-boss revive panel's widgets by name. Init looks up a revive button, a progress
 * bar and two labels, and logs each one it cannot find. When the UI manager's protection flag is
 * on, HandleNullException replaces every field that is still null with a component the UI manager
 * returns for that widget type, so callers get an object of the right interface rather than a
 * missing reference.
 */
using Game.UI.UICommon;

public class DlgWorldBossReviveBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Revive;
	public IXUIProgress m_Completeness;
	public IXUILabel m_Label_Info;
	public IXUILabel m_Label_Consume;

	public override void Init()
	{
		base.Init();
		m_Button_Revive = FindUIObject("Button_Revive") as IXUIButton;
		if (m_Button_Revive == null)
		{
			UnityEngine.Debug.Log("Button_Revive is null!");
		}
		m_Completeness = FindUIObject("Completeness") as IXUIProgress;
		if (m_Completeness == null)
		{
			UnityEngine.Debug.Log("Completeness is null!");
		}
		m_Label_Info = FindUIObject("Label_Info") as IXUILabel;
		if (m_Label_Info == null)
		{
			UnityEngine.Debug.Log("Label_Info is null!");
		}
		m_Label_Consume = FindUIObject("Label_Consume") as IXUILabel;
		if (m_Label_Consume == null)
		{
			UnityEngine.Debug.Log("Label_Consume is null!");
		}
		// This runs only after all four lookups, so the fallback sees the final set of missing
		// fields.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Revive == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossRevive : Button_Revive------ is null. ");
			// Each fallback is cast with as, so a component of another type still leaves the field
			// null. Both labels ask for the same XUILabel type.
			m_Button_Revive = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
		}
		if (m_Completeness == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossRevive : Completeness------ is null. ");
			m_Completeness = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIProgress") as IXUIProgress;
		}
		if (m_Label_Info == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossRevive : Label_Info------ is null. ");
			m_Label_Info = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
		if (m_Label_Consume == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldBossRevive : Label_Consume------ is null. ");
			m_Label_Consume = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
		}
	}
}
