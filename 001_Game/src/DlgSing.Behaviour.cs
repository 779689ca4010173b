/*
 * Binds the casting bar's name label and progress bar for DlgSing, both found under Archor_Bottom.
 * A missing widget is logged. In the default client version HandleNullException replaces it with a
 * blank factory widget, so DlgSing can set the text and progress value without null checks.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;

public class DlgSingBehaviour : XUIPanel 
{
	public  IXUILabel m_Label_Name;
	public  IXUIProgress m_ProgressBar_SingTime;
	public override void Init()                                                         
	{                                                                                  
		base.Init ();                                                                  
		m_Label_Name = FindUIObject("Archor_Bottom/Label_Name") as IXUILabel;
		if (m_Label_Name == null) {
			Debug.Log ("Label_Name is null!");
		}
		m_ProgressBar_SingTime = FindUIObject("Archor_Bottom/ProgressBar_SingTime") as IXUIProgress;
		if (m_ProgressBar_SingTime == null) {
			Debug.Log ("ProgressBar_SingTime is null!");
		}

				if (ServiceLocator<UIFactory>.Get().IsDefaultClientVersion()) {
						HandleNullException ();
				}
}

/// <summary>
/// Only fields that are still null are replaced: the label with "XUILabel" and the bar with
/// "XUIProgress".
/// </summary>
public  void HandleNullException ()
{
	if (m_Label_Name == null) {
		Debug.LogWarning ("UI Resources and Code don't match! ------DlgSing : Label_Name------ is null. ");
		m_Label_Name = ServiceLocator<UIFactory>.Get().CreateObject ("XUILabel") as IXUILabel;
		}
	if (m_ProgressBar_SingTime == null) {
		Debug.LogWarning ("UI Resources and Code don't match! ------DlgSing : ProgressBar_SingTime------ is null. ");
		m_ProgressBar_SingTime = ServiceLocator<UIFactory>.Get().CreateObject ("XUIProgress") as IXUIProgress;
		}
	
}
}
