/*
 * Binds the widgets of the pet merge panel by name when it initialises. These are a close button,
 * a confirm button, a cost label, and two lists, one for the main pet and one for the material
 * pet. Init looks up each widget and logs a message for any that the loaded UI lacks. Only in the
 * factory's test mode does it then call HandleNullException, which fills every missing field with
 * a generic object from the UIFactory.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPetIntegrateTransBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_PetTransOk;
    public IXUILabel m_Label_MoneyCost;
    public IXUIList m_List_MainPet;
    public IXUIList m_List_MaterialPet;

    /// <summary>
    /// Each as cast yields null rather than throwing when the found object is missing or is another
    /// widget type. Outside test mode, a mismatch only logs and leaves the field null.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_PetTransOk = FindUIObject("Button_PetTransOk") as IXUIButton;
        if (null == m_Button_PetTransOk)
        {
            Debug.Log("Button_PetTransOk is null!");
        }
        m_Label_MoneyCost = FindUIObject("Label_MoneyCost") as IXUILabel;
        if (null == m_Label_MoneyCost)
        {
            Debug.Log("Label_MoneyCost is null!");
        }
        m_List_MainPet = FindUIObject("List_MainPet") as IXUIList;
        if (null == m_List_MainPet)
        {
            Debug.Log("List_MainPet is null!");
        }
        m_List_MaterialPet = FindUIObject("List_MaterialPet") as IXUIList;
        if (null == m_List_MaterialPet)
        {
            Debug.Log("List_MaterialPet is null!");
        }
        if(ServiceLocator<UIFactory>.GetInstance().IsTestMode())
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Replaces each null field with a plain XUIButton, XUILabel or XUIList from the factory and
    /// warns, naming the widget. Later calls on that field then reach an object instead of null.
    /// Fields that were found are left as they are.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Close)
        {
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgPetIntegrateTrans : Button_Close------ is null. ");
            m_Button_Close = ServiceLocator<UIFactory>.GetInstance().GetObject("XUIButton") as IXUIButton;
        }
        if (null == m_Button_PetTransOk)
        {
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgPetIntegrateTrans : Button_PetTransOk------ is null. ");
            m_Button_PetTransOk = ServiceLocator<UIFactory>.GetInstance().GetObject("XUIButton") as IXUIButton;
        }
        if (null == m_Label_MoneyCost)
        {
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgPetIntegrateTrans : Label_MoneyCost------ is null. ");
            m_Label_MoneyCost = ServiceLocator<UIFactory>.GetInstance().GetObject("XUILabel") as IXUILabel;
        }
        if (null == m_List_MainPet)
        {
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgPetIntegrateTrans : List_MainPet------ is null. ");
            m_List_MainPet = ServiceLocator<UIFactory>.GetInstance().GetObject("XUIList") as IXUIList;
        }
        if (null == m_List_MaterialPet)
        {
			UnityEngine.Debug.LogWarning ("UI Resources and Code don't match! ------DlgPetIntegrateTrans : List_MaterialPet------ is null. ");
            m_List_MaterialPet = ServiceLocator<UIFactory>.GetInstance().GetObject("XUIList") as IXUIList;
        }
    }
}
