/*
 * A slider whose value runs from 0 to 1; a change of the value calls the registered handler.
 */
using UnityEngine;
using Game.UI.UICommon;

[AddComponentMenu("XUI/XUISlider")]
public class XUISlider : XUIObject, IXUISlider
{
    private SliderValueChangeEventHandler m_sliderValueChangeEventHandler = null;
    private float m_fValue = 0f;

    public float value
    {
        get { return m_fValue; }
        set
        {
            float fValue = Mathf.Clamp01(value);
            if (fValue == m_fValue)
            {
                return;
            }
            m_fValue = fValue;
            if (null != m_sliderValueChangeEventHandler && m_sliderValueChangeEventHandler(this))
            {
                XUITool.IsEventProcessed = true;
            }
        }
    }

    public void RegisterValueChangeEventHandler(SliderValueChangeEventHandler eventHandler)
    {
        m_sliderValueChangeEventHandler = eventHandler;
    }
}
