/*
 * Binds the capsule dialog's buttons, labels, pictures and list to their objects in the loaded UI
 * hierarchy by path. Init looks up each widget with FindUIObject and logs a message for each one
 * it cannot find. Only when the UIFactory's ShowTextureOnly() returns true does it then call
 * HandleNullException, which fills every still-null field with a generic element from the factory.
 * Otherwise missing widgets stay null, so code that uses these fields must tolerate null.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;

/// <summary>
/// Holds one public field per widget, filled by Init; other code reads these fields after Init has
/// run.
/// </summary>
public class DlgCapsuleBehaviour : XUIPanel 
{
	public IXUIButton m_Button_BuyElevenTimes;
	public IXUIButton m_Button_BuyGold;
	public IXUIButton m_Button_BuyA;
	public IXUIButton m_Button_CapsuleBag;
	public IXUIButton m_Button_Close;
	public IXUILabel m_Label_BuyElevenTimes;
	public IXUILabel m_Label_BuyA;
	public IXUILabel m_Label_OwnGold;
	public IXUILabel m_Label_Status;
	public IXUILabel m_Label_Title;
	public IXUIPicture m_Texture_RubyEleven;
	public IXUIPicture m_Texture_RubyA;
	public IXUIPicture m_Texture_Img;
	public IXUIPicture m_Texture_Ruby;
	public IXUIList m_List_Capsule;

	/// <summary>
	/// Calls base.Init first, then resolves every widget, then optionally patches the gaps, so the
	/// fields are complete only when Init returns.
	/// </summary>
	public override void Init()
	{
		base.Init();

		// FindUIObject takes a slash-separated path from the panel root, and the 'as' cast yields
		// null both when the path is missing and when the object is of another widget type.
		m_Button_BuyElevenTimes = FindUIObject("Button_BuyElevenTimes") as IXUIButton; 
		if (m_Button_BuyElevenTimes == null)
		{
			Debug.Log("Button_BuyElevenTimes is null!");	
		}

		m_Button_BuyGold = FindUIObject("Button_BuyGold") as IXUIButton; 
		if (m_Button_BuyGold == null)
		{
			Debug.Log("Button_BuyGold is null!");	
		}

		m_Button_BuyA = FindUIObject("Button_BuyA") as IXUIButton; 
		if (m_Button_BuyA == null)
		{
			Debug.Log("Button_BuyA is null!");	
		}

		m_Button_CapsuleBag = FindUIObject("Button_CapsuleBag") as IXUIButton; 
		if (m_Button_CapsuleBag == null)
		{
			Debug.Log("Button_CapsuleBag is null!");	
		}

		m_Button_Close = FindUIObject("Button_Close") as IXUIButton; 
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");	
		}

		// Child widgets are found through their parent's name, so renaming or moving a parent
		// button or group in the resource also breaks these lookups.
		m_Label_BuyElevenTimes = FindUIObject("Button_BuyElevenTimes/Label_BuyElevenTimes") as IXUILabel; 
		if (m_Label_BuyElevenTimes == null)
		{
			Debug.Log("Label_BuyElevenTimes is null!");	
		}

		m_Label_BuyA = FindUIObject("Button_BuyA/Label_BuyA") as IXUILabel; 
		if (m_Label_BuyA == null)
		{
			Debug.Log("Label_BuyA is null!");	
		}

		m_Label_OwnGold = FindUIObject("Group_OwnGold/Label_OwnGold") as IXUILabel; 
		if (m_Label_OwnGold == null)
		{
			Debug.Log("Label_OwnGold is null!");	
		}

		m_Label_Status = FindUIObject("Label_Status") as IXUILabel; 
		if (m_Label_Status == null)
		{
			Debug.Log("Label_Status is null!");	
		}

		// The path's first segment is used exactly as it appears in the resource.
		m_Label_Title = FindUIObject("xxx_Multi/Label_Title") as IXUILabel; 
		if (m_Label_Title == null)
		{
			Debug.Log("Label_Title is null!");	
		}

		m_Texture_RubyEleven = FindUIObject("Button_BuyElevenTimes/Texture_RubyEleven") as IXUIPicture; 
		if (m_Texture_RubyEleven == null)
		{
			Debug.Log("Texture_RubyEleven is null!");	
		}

		m_Texture_RubyA = FindUIObject("Button_BuyA/Texture_RubyA") as IXUIPicture; 
		if (m_Texture_RubyA == null)
		{
			Debug.Log("Texture_RubyA is null!");	
		}

		m_Texture_Img = FindUIObject("Group_CapsuleType/Texture_Img") as IXUIPicture; 
		if (m_Texture_Img == null)
		{
			Debug.Log("Texture_Img is null!");	
		}

		m_Texture_Ruby = FindUIObject("Group_OwnGold/Texture_Ruby") as IXUIPicture; 
		if (m_Texture_Ruby == null)
		{
			Debug.Log("Texture_Ruby is null!");	
		}

		// The list sits under an intermediate "Panel" object rather than at the root.
		m_List_Capsule = FindUIObject("Panel/List_Capsule") as IXUIList; 
		if (m_List_Capsule == null)
		{
			Debug.Log("List_Capsule is null!");	
		}

		// A null widget is replaced only on this branch; on the other branch it stays null after a
		// single log line.
		if (ServiceLocator<UIFactory>.Instance().ShowTextureOnly())
		{
			HandleNullException();
		}
	}

	/// <summary>
	/// Runs after the lookups in Init and checks each field in turn, warning and substituting a
	/// factory element for every one that is null; fields that were found are left untouched.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_BuyElevenTimes == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Button_BuyElevenTimes------ is null. ");
			// The factory is asked for an element by type-name string, and the result is cast to
			// the field's interface, so a wrong or unknown name still leaves the field null.
			m_Button_BuyElevenTimes = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIButton")) as IXUIButton;
		}

		if (m_Button_BuyGold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Button_BuyGold------ is null. ");
			m_Button_BuyGold = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIButton")) as IXUIButton;
		}

		if (m_Button_BuyA == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Button_BuyA------ is null. ");
			m_Button_BuyA = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIButton")) as IXUIButton;
		}

		if (m_Button_CapsuleBag == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Button_CapsuleBag------ is null. ");
			m_Button_CapsuleBag = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIButton")) as IXUIButton;
		}

		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Button_Close------ is null. ");
			m_Button_Close = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIButton")) as IXUIButton;
		}

		if (m_Label_BuyElevenTimes == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Label_BuyElevenTimes------ is null. ");
			m_Label_BuyElevenTimes = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUILabel")) as IXUILabel;
		}

		if (m_Label_BuyA == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Label_BuyA------ is null. ");
			m_Label_BuyA = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUILabel")) as IXUILabel;
		}

		if (m_Label_OwnGold == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Label_OwnGold------ is null. ");
			m_Label_OwnGold = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUILabel")) as IXUILabel;
		}

		if (m_Label_Status == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Label_Status------ is null. ");
			m_Label_Status = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUILabel")) as IXUILabel;
		}

		if (m_Label_Title == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Label_Title------ is null. ");
			m_Label_Title = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUILabel")) as IXUILabel;
		}

		// Pictures use the "XUIPicture" factory name, in the same way that buttons use "XUIButton"
		// and labels use "XUILabel".
		if (m_Texture_RubyEleven == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Texture_RubyEleven------ is null. ");
			m_Texture_RubyEleven = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIPicture")) as IXUIPicture;
		}

		if (m_Texture_RubyA == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Texture_RubyA------ is null. ");
			m_Texture_RubyA = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIPicture")) as IXUIPicture;
		}

		if (m_Texture_Img == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Texture_Img------ is null. ");
			m_Texture_Img = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIPicture")) as IXUIPicture;
		}

		if (m_Texture_Ruby == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : Texture_Ruby------ is null. ");
			m_Texture_Ruby = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIPicture")) as IXUIPicture;
		}

		if (m_List_Capsule == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgCapsule : List_Capsule------ is null. ");
			// The list fallback is an empty generic list, so code that fills it still works, but
			// nothing appears on screen.
			m_List_Capsule = (ServiceLocator<UIFactory>.Instance().GetXUIElement("XUIList")) as IXUIList;
		}
	}
}
