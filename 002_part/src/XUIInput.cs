/*
 * Connects an NGUI UIInput to callbacks that game code registers for submit, change and click.
 * Init hooks the UIInput submit delegate to OnInputSubmit, and clicks reach OnClick as an NGUI
 * message to this object. Each callback receives this control, so a handler reads the text through
 * GetText, and a true return sets the shared XUITool.IsEventProcessed flag. The text set by code is
 * also kept on the control, so an input without a UIInput still reads it back.
 */
using UnityEngine;

using UICommon = Game.UI.UICommon;

[AddComponentMenu("XUI/XUIInput")]
public class XUIInput : XUIObject , UICommon.IXUIObject, UICommon.IXUIInput
{
    UICommon.InputOnSubmitEventHandler m_eventHandlerInputOnSubmit = null;
    UICommon.InputOnChangeEventHandler m_eventHandlerInputOnChange = null;
    UICommon.InputOnClickEventHandler m_eventHandlerInputOnClick = null;

    UIInput m_uiInput = null;
    // The text set by code, kept on the control as XUILabel keeps its text.
    string m_strText = string.Empty;

    public void SetEnable(bool bEnable)
    {
        if (null != this.m_uiInput)
        {
            // Disabling the UIInput component stops it from handling input, but the stored
            // callbacks are kept.
            this.m_uiInput.enabled = bEnable;
        }
    }

    public override void Init()
    {
        base.Init();
        this.m_uiInput = this.GetComponent<UIInput>();
        if (null != this.m_uiInput)
        {
            // Assignment replaces any submit delegate already set on the UIInput, so only this
            // control receives submits.
            this.m_uiInput.onSubmit = this.OnInputSubmit;
        }
        else
        {
            Debug.Log("null == m_uiInput");
        }
        base.OnAwake();
    }

    public string GetText()
    {
        // The component is looked up on every call instead of using the cached field; without one
        // (a development-mode placeholder) the text last set by code is read back.
        UIInput input = this.GetComponent<UIInput>();
        if (null != input)
        {
            return input.text;
        }
        return m_strText;
    }

    public void SetText(string strText)
    {
        m_strText = strText ?? string.Empty;
        UIInput input = this.GetComponent<UIInput>();
        if (null != input)
        {
            input.text = strText;
        }
    }


    public void RegisterInputOnChange(UICommon.InputOnChangeEventHandler eventHandler)
    {
        m_eventHandlerInputOnChange = eventHandler;
    }

    public void RegisterInputOnSubmit(UICommon.InputOnSubmitEventHandler eventHandler)
    {
        m_eventHandlerInputOnSubmit = eventHandler;
    }

    public void RegisterInputOnClick(UICommon.InputOnClickEventHandler eventHandler)
    {
        m_eventHandlerInputOnClick = eventHandler;
    }


    void OnInputChanged()
    {
        if (null != m_eventHandlerInputOnChange)
        {
            if (m_eventHandlerInputOnChange(this))
            {
                XUITool.IsEventProcessed = true;
            }
        }
    }

    void OnClick()
    {
        if (null != m_eventHandlerInputOnClick)
        {
            if (m_eventHandlerInputOnClick(this))
            {
                XUITool.IsEventProcessed = true;
            }
        }
    }

    void OnInputSubmit(string strInput)
    {
        if (null != m_eventHandlerInputOnSubmit)
        {
            // The submitted string is not passed on; the handler gets this control and reads the
            // text itself.
            if (m_eventHandlerInputOnSubmit(this))
            {
                XUITool.IsEventProcessed = true;
            }
        }
    }
}
