/*
 * Binds the exploration upgrade dialog's six widgets to fields by path lookup in Init and logs
 * each miss. There are two buttons, three labels and one picture. When the UIFactory service's
 * Process returns true, HandleNullException fills each field that is still null with a widget from
 * CreateWidget, keyed by the type name matching the field's interface. DlgShipExplorationUpgrade
 * reads these fields through its behaviour.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgShipExplorationUpgradeBehaviour : XUIPanel 
{	
	public IXUIButton m_Button_Close;
	public IXUIButton m_Button_Ok;
	public IXUILabel m_Label_Unlockship;
	public IXUILabel m_Label_Unlockarea;
	public IXUILabel m_Label_Lv;
	public IXUIPicture m_Texture_Lv;

	/// <summary>
	/// All six paths are single names at the panel root. A lookup therefore fails only if that one
	/// object is renamed, missing, or of another widget kind.
	/// </summary>
	public override void Init()
	{
		base.Init();
		this.m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
		if (this.m_Button_Close == null)
		{
			UnityEngine.Debug.Log ("Button_Close is null!");
		}

		this.m_Button_Ok = (FindUIObject("Button_Ok") as IXUIButton);
		if (this.m_Button_Ok == null)
		{
			UnityEngine.Debug.Log ("Button_Ok is null!");
		}

		this.m_Label_Unlockship = (FindUIObject("Label_Unlockship") as IXUILabel);
		if (this.m_Label_Unlockship == null)
		{
			UnityEngine.Debug.Log ("Label_Unlockship is null!");
		}

		this.m_Label_Unlockarea = (FindUIObject("Label_Unlockarea") as IXUILabel);
		if (this.m_Label_Unlockarea == null)
		{
			UnityEngine.Debug.Log ("Label_Unlockarea is null!");
		}

		this.m_Label_Lv = (FindUIObject("Label_Lv") as IXUILabel);
		if (this.m_Label_Lv == null)
		{
			UnityEngine.Debug.Log ("Label_Lv is null!");
		}

		// Texture_Lv is typed as a picture, so the fallback below requests an XUIPicture rather
		// than a label.
		this.m_Texture_Lv = (FindUIObject("Texture_Lv") as IXUIPicture);
		if (this.m_Texture_Lv == null)
		{
			UnityEngine.Debug.Log ("Texture_Lv is null!");
		}

		// Without a true result from Process, missing widgets stay null, and calling a method such
		// as SetText on one of them would throw a null reference exception.
		if (ServiceLocator<UIFactory>.Instance().Process())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Only null fields are replaced, so widgets found in Init are kept, and a repeat call retries
	/// just the fields still null.
	/// </summary>
	public void HandleNullException()
	{
		if (this.m_Button_Close == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationUpgrade : Button_Close------ is null. ");
			this.m_Button_Close = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Button_Ok == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationUpgrade : Button_Ok------ is null. ");
			this.m_Button_Ok = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIButton") as IXUIButton);
		}
		if (this.m_Label_Unlockship == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationUpgrade : Label_Unlockship------ is null. ");
			this.m_Label_Unlockship = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Unlockarea == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationUpgrade : Label_Unlockarea------ is null. ");
			this.m_Label_Unlockarea = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUILabel") as IXUILabel);
		}
		if (this.m_Label_Lv == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationUpgrade : Label_Lv------ is null. ");
			this.m_Label_Lv = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUILabel") as IXUILabel);
		}
		if (this.m_Texture_Lv == null)
		{
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgShipExplorationUpgrade : Texture_Lv------ is null. ");
			this.m_Texture_Lv = (ServiceLocator<UIFactory>.Instance().CreateWidget("XUIPicture") as IXUIPicture);
		}
	}
}
