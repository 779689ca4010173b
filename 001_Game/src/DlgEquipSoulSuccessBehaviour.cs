/*
 * Binds the equip-soul success dialog's controls to fields during Init by looking up each one by
 * name at the panel root and logging any lookup that comes back null. When the UI factory reports
 * protection enabled, HandleNullException swaps each field that is still null for a new component
 * of the same kind. DlgEquipSoulSuccess registers handlers on these fields and writes to them, so
 * Init must finish before that happens.
 */
using UnityEngine;

public class DlgEquipSoulSuccessBehaviour : Game.UI.UICommon.XUIPanel 
{
    /// <summary>
    /// These three buttons receive the click handlers that DlgEquipSoulSuccess registers for close,
    /// max and confirm.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Button_Max;
    public Game.UI.UICommon.IXUIButton m_Button_OK;
    /// <summary>
    /// DlgEquipSoulSuccess writes the cost, the owned stone count and the current rate into these
    /// three labels.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_CostNum;
    public Game.UI.UICommon.IXUILabel m_Label_HaveNum;
    public Game.UI.UICommon.IXUILabel m_Label_Success;
    /// <summary>
    /// DlgEquipSoulSuccess reads this slider's value as a fraction from 0 to 1 and writes it back
    /// as currentRate / 100.
    /// </summary>
    public Game.UI.UICommon.IXUISlider m_Slider_Success;
    /// <summary>
    /// base.Init is called before any lookup, and the protection check runs only after all seven
    /// lookups have been tried.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Max = FindUIObject("Button_Max") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Max == null)
        {
            Debug.Log("Button_Max is null!");
        }
        m_Button_OK = FindUIObject("Button_OK") as Game.UI.UICommon.IXUIButton;
        if (m_Button_OK == null)
        {
            Debug.Log("Button_OK is null!");
        }
        m_Label_CostNum = FindUIObject("Label_CostNum") as Game.UI.UICommon.IXUILabel;
        if (m_Label_CostNum == null)
        {
            Debug.Log("Label_CostNum is null!");
        }
        m_Label_HaveNum = FindUIObject("Label_HaveNum") as Game.UI.UICommon.IXUILabel;
        if (m_Label_HaveNum == null)
        {
            Debug.Log("Label_HaveNum is null!");
        }
        m_Label_Success = FindUIObject("Label_Success") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Success == null)
        {
            Debug.Log("Label_Success is null!");
        }
        // Because of the as cast, a control with this name but another type also gives null here.
        m_Slider_Success = FindUIObject("Slider_Success") as Game.UI.UICommon.IXUISlider;
        if (m_Slider_Success == null)
        {
            Debug.Log("Slider_Success is null!");
        }
        // When protection is off, missing controls stay null. A later handler registration on them
        // would then throw.
        if (Core.ServiceLocator<Platform.UIFactory>.Instance().IsProtectionEnabled())
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Each branch checks its own field first, so a control that was found is never replaced and a
    /// repeat call creates nothing.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulSuccess : Button_Close------ is null. ");
            // The type string must name the same control kind as the field's interface, or the as
            // cast yields null again.
            m_Button_Close = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Max == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulSuccess : Button_Max------ is null. ");
            m_Button_Max = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_OK == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulSuccess : Button_OK------ is null. ");
            m_Button_OK = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Label_CostNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulSuccess : Label_CostNum------ is null. ");
            m_Label_CostNum = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_HaveNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulSuccess : Label_HaveNum------ is null. ");
            m_Label_HaveNum = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Success == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulSuccess : Label_Success------ is null. ");
            m_Label_Success = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Slider_Success == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipSoulSuccess : Slider_Success------ is null. ");
            // The slider is the only control that uses the XUISlider type string.
            m_Slider_Success = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUISlider") as Game.UI.UICommon.IXUISlider;
        }
    }
}
