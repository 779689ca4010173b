/*
 * Binds the pet integrate panel: the pet and soul lists, the pick group, the power label and the
 * integrate buttons. In development mode each part the UI file lacks becomes a fresh placeholder
 * control.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetIntegrateBehaviour : Game.UI.UICommon.XUIPanel
{
	public IXUIButton m_Button_Integrate;
	public IXUIButton m_Button_IntegrateCancel;
	public IXUIButton m_Button_IntegrateTrans;
	public IXUIButton m_Button_Select;
	public IXUIGroup m_Group_PickPet;
	public IXUILabel m_Label_Power;
	public IXUIList m_List_PetSelect;
	public IXUIList m_List_Soul;

	public override void Init()
	{
		base.Init();

		m_Button_Integrate = FindUIObject("Button_Integrate") as IXUIButton;
		if (m_Button_Integrate == null) { Debug.Log("Button_Integrate is null!"); }

		m_Button_IntegrateCancel = FindUIObject("Button_IntegrateCancel") as IXUIButton;
		if (m_Button_IntegrateCancel == null) { Debug.Log("Button_IntegrateCancel is null!"); }

		m_Button_IntegrateTrans = FindUIObject("Button_IntegrateTrans") as IXUIButton;
		if (m_Button_IntegrateTrans == null) { Debug.Log("Button_IntegrateTrans is null!"); }

		m_Button_Select = FindUIObject("Button_Select") as IXUIButton;
		if (m_Button_Select == null) { Debug.Log("Button_Select is null!"); }

		m_Group_PickPet = FindUIObject("Group_PickPet") as IXUIGroup;
		if (m_Group_PickPet == null) { Debug.Log("Group_PickPet is null!"); }

		m_Label_Power = FindUIObject("Label_Power") as IXUILabel;
		if (m_Label_Power == null) { Debug.Log("Label_Power is null!"); }

		m_List_PetSelect = FindUIObject("List_PetSelect") as IXUIList;
		if (m_List_PetSelect == null) { Debug.Log("List_PetSelect is null!"); }

		m_List_Soul = FindUIObject("List_Soul") as IXUIList;
		if (m_List_Soul == null) { Debug.Log("List_Soul is null!"); }

		if (ServiceLocator<UIFactory>.Get().IsDevelopmentMode())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Button_Integrate == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntegrate : Button_Integrate------ is null. ");
			m_Button_Integrate = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_IntegrateCancel == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntegrate : Button_IntegrateCancel------ is null. ");
			m_Button_IntegrateCancel = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_IntegrateTrans == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntegrate : Button_IntegrateTrans------ is null. ");
			m_Button_IntegrateTrans = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Button_Select == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntegrate : Button_Select------ is null. ");
			m_Button_Select = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIButton") as IXUIButton;
		}
		if (m_Group_PickPet == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntegrate : Group_PickPet------ is null. ");
			m_Group_PickPet = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIGroup") as IXUIGroup;
		}
		if (m_Label_Power == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntegrate : Label_Power------ is null. ");
			m_Label_Power = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUILabel") as IXUILabel;
		}
		if (m_List_PetSelect == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntegrate : List_PetSelect------ is null. ");
			m_List_PetSelect = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
		if (m_List_Soul == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgPetIntegrate : List_Soul------ is null. ");
			m_List_Soul = ServiceLocator<UIFactory>.Get().CreateUXUIByClsObj("XUIList") as IXUIList;
		}
	}
}
