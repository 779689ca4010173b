/*
 * Binds the logo panel's seven logo groups and its one logo picture, each found by a top-level
 * name and logged if absent. When the UI manager's protection flag is on, HandleNullException then
 * fills the fields that are still null.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgLogoNewBehaviour : XUIPanel
{
	public IXUIGroup m_Logo_Baidu;
	public IXUIGroup m_Logo_DangLe;
	public IXUIGroup m_Logo_GaldeRo;
	public IXUIGroup m_Logo_Sougou;
	public IXUIGroup m_Logo_PPTV;
	public IXUIGroup m_Logo_ZhangYue;
	public IXUIGroup m_Logo_PPS;
	/// <summary>
	/// The only widget that is not a group, so it is looked up as an IXUIPicture and, if missing,
	/// filled with an XUIPicture rather than an XUIGroup.
	/// </summary>
	public IXUIPicture m_Texture_Logo;

	/// <summary>
	/// The lookups use as casts, so a widget that exists under the name but is not a group or
	/// picture also ends up null and is logged.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_Logo_Baidu = FindUIObject("Logo_Baidu") as IXUIGroup;
		if(null == m_Logo_Baidu)
		{
			Debug.Log("Logo_Baidu is null!");
		}
		m_Logo_DangLe = FindUIObject("Logo_DangLe") as IXUIGroup;
		if(null == m_Logo_DangLe)
		{
			Debug.Log("Logo_DangLe is null!");
		}
		m_Logo_GaldeRo = FindUIObject("Logo_GaldeRo") as IXUIGroup;
		if(null == m_Logo_GaldeRo)
		{
			Debug.Log("Logo_GaldeRo is null!");
		}
		m_Logo_Sougou = FindUIObject("Logo_Sougou") as IXUIGroup;
		if(null == m_Logo_Sougou)
		{
			Debug.Log("Logo_Sougou is null!");
		}
		m_Logo_PPTV = FindUIObject("Logo_PPTV") as IXUIGroup;
		if(null == m_Logo_PPTV)
		{
			Debug.Log("Logo_PPTV is null!");
		}
		m_Logo_ZhangYue = FindUIObject("Logo_ZhangYue") as IXUIGroup;
		if(null == m_Logo_ZhangYue)
		{
			Debug.Log("Logo_ZhangYue is null!");
		}
		m_Logo_PPS = FindUIObject("Logo_PPS") as IXUIGroup;
		if(null == m_Logo_PPS)
		{
			Debug.Log("Logo_PPS is null!");
		}
		m_Texture_Logo = FindUIObject("Texture_Logo") as IXUIPicture;
		if(null == m_Texture_Logo)
		{
			Debug.Log("Texture_Logo is null!");
		}

		// Protection is optional; when it is off, any missing logo field stays null for the code
		// that uses it.
		if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
		{
			HandleNullException();
		}
	}


	/// <summary>
	/// Logs a warning with the panel and widget name for each field still null, then asks the UI
	/// manager for a component by type name: XUIGroup for the seven groups and XUIPicture for
	/// Texture_Logo. Fields that are already bound are left as they are, so a second call changes
	/// only those that are still null.
	/// </summary>
	public void HandleNullException()
	{
		if(null == m_Logo_Baidu)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogoNew : Logo_Baidu------ is null. ");
			m_Logo_Baidu = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIGroup") as IXUIGroup;
		}
		if(null == m_Logo_DangLe)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogoNew : Logo_DangLe------ is null. ");
			m_Logo_DangLe = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIGroup") as IXUIGroup;
		}
		if(null == m_Logo_GaldeRo)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogoNew : Logo_GaldeRo------ is null. ");
			m_Logo_GaldeRo = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIGroup") as IXUIGroup;
		}
		if(null == m_Logo_Sougou)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogoNew : Logo_Sougou------ is null. ");
			m_Logo_Sougou = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIGroup") as IXUIGroup;
		}
		if(null == m_Logo_PPTV)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogoNew : Logo_PPTV------ is null. ");
			m_Logo_PPTV = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIGroup") as IXUIGroup;
		}
		if(null == m_Logo_ZhangYue)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogoNew : Logo_ZhangYue------ is null. ");
			m_Logo_ZhangYue = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIGroup") as IXUIGroup;
		}
		if(null == m_Logo_PPS)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogoNew : Logo_PPS------ is null. ");
			m_Logo_PPS = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIGroup") as IXUIGroup;
		}
		if(null == m_Texture_Logo)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgLogoNew : Texture_Logo------ is null. ");
			m_Texture_Logo = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent ("XUIPicture") as IXUIPicture;
		}
        return;
	}
}
