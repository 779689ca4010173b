/*
 * Shows a whole number that counts toward a new value over time instead of jumping to it. SetText
 * strips NGUI markup, parses the rest as a number and starts a count from the last settled value,
 * while SetValue starts a separate count between two given integers. OnUpdate advances both counts
 * each frame by elapsed time and writes the truncated integer to the cached UILabel, so Init must
 * have run for any text to appear.
 */
using UnityEngine;
using System;
using UICommon = Game.UI.UICommon;

[AddComponentMenu("XUI/XUIDynamicLabel")]
public class XUIDynamicLabel : XUIObject, UICommon.IXUIObject, UICommon.IXUILabel, UICommon.IXUIDynamicLabel
{
    private UILabel m_uiLabel;

    private bool m_bNeedUpdate            = false;
    private float m_fTargetVaue           = 0f;
    /// <summary>
    /// This is the start of the count and it changes only when a count finishes, so interpolation
    /// always begins from the last settled value, even when SetText is called in the middle of a
    /// count.
    /// </summary>
    private float m_fCurValue             = 0f;
    public float  m_fDelayTime            = 2f;
    public float  m_AlphaVar;
    private uint  m_unValidLength         = 0; 

    // show specific range.
    private int m_iInitValue = 0;
    private int m_iLastValue = 0;
    private float m_fShowDelayTime = 0.0f;

    private float m_fStartShowTime = 0.0f;
    private float m_fStartTime = 0.0f;

    public float AlphaVar
    {
        get
        {
            return m_AlphaVar;
        }
    }

    public float Alpha
    {
        get
        {
            if (null != m_uiLabel)
            {
                return m_uiLabel.alpha;
            }
            return 0f;
        }
        set
        {
            if (null != m_uiLabel)
            {
                // The effect colour, used for outline or shadow, gets the same alpha so it fades
                // together with the text.
                m_uiLabel.alpha = value;
                Color tmpColor = m_uiLabel.effectColor;
                tmpColor.a = value;
                m_uiLabel.effectColor = tmpColor;
            }
        }
    }

    public Color Color
    {
        get
        {
            if (null != m_uiLabel)
            {
                return m_uiLabel.color;
            }
            return Color.white;
        }
        set
        {
            if (null != m_uiLabel)
            {
                m_uiLabel.color = value;
            }
        }
    }

    public void SetText(string strText, float fDelayTime)
    {
        m_fDelayTime = fDelayTime;
        SetText(strText);
    }

    public void SetText(string text)
    {
        if (null != m_uiLabel)
        {
            if (text != null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Each NGUI symbol that starts at a bracket is cut out and the same index
                        // is checked again. For example, "[ff0000]120" becomes "120", which parses
                        // to a target of 120.
                        for (int i = 0, imax = text.Length; i < imax; )
                        {
                            char c = text[i];

                            if (c == '[')
                            {
                                int retVal = NGUITools.ParseSymbol(text, i, null, false);
                                if (retVal > 0)
                                {
                                    text = text.Remove(i, retVal);
                                    imax = text.Length;
                                    continue;
                                }
                            }
                            ++i;
                        }
                        string number = text;
                        float fValue = (float)Convert.ToDouble(number);
                        m_fTargetVaue = fValue;
                        m_unValidLength = (uint)(text.Length);
                        m_bNeedUpdate = true;
                        m_fStartTime = Time.time;
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex.ToString());
                    // convert error, try set text.
                    m_bNeedUpdate = false;
                    m_uiLabel.text = text;
                }
            }            
        }
    }

    public string GetText()
    {
        // Returns the target of the current count rather than what is on screen, so in the middle
        // of a count it already reports the final number.
        return m_fTargetVaue.ToString();
    }

    private void SetTextImmediate(string strText)
    {
        if (null != m_uiLabel)
        {
            m_uiLabel.text = strText;
        }
    }

    protected override void OnUpdate()
    {
        if (m_bNeedUpdate)
        {
            float fValue = m_fCurValue;
            float fPassTime = Time.time - m_fStartTime;
            // Once the delay has passed, the count jumps to its target and stops. For example, a
            // count from 0 to 100 over 2 seconds shows 25 after 0.5 seconds.
            if (fPassTime >= m_fDelayTime)
            {
                m_bNeedUpdate = false;
                fValue = m_fTargetVaue;
                m_fCurValue = m_fTargetVaue;
            }
            else
            {
                float fPercent = fPassTime / m_fDelayTime;
                fValue = Mathf.Lerp(m_fCurValue, m_fTargetVaue, fPercent);
            }

            SetTextImmediate(((int)fValue).ToString());
        }

        // update the show value.
        if (m_fStartShowTime != 0)
        {
            // This keeps running one second past the delay with the fraction held at 1, so the
            // last value is written again for a while. For example, SetValue(0, 100, 2) at time 10
            // shows 50 at 11 and 100 from 12 until 13. It runs after the block above, so in a
            // frame where both run, this value is what stays on screen.
            if (Time.time >= m_fStartShowTime && Time.time <= (m_fShowDelayTime + m_fStartShowTime+1))
            {
                float percent = m_fShowDelayTime != 0 ? (Time.time - m_fStartShowTime) / m_fShowDelayTime : 1.0f;
                if (percent > 1.0f)
                {
                    percent = 1.0f;
                }
                float fShowValue = Mathf.Lerp(m_iInitValue, m_iLastValue, percent);
                SetTextImmediate(((int)fShowValue).ToString());
            }
        }
    }

    public void SetValue(int initValue, int lastValue, float fDelayTime)
    {
        m_fStartShowTime    = Time.time;
        m_iInitValue        = initValue;
        m_iLastValue        = lastValue;
        m_fShowDelayTime    = fDelayTime;
    }

    public void SetValue(int initValue, int lastValue)
    {
        m_fStartShowTime    = Time.time;
        m_iInitValue        = initValue;
        m_iLastValue        = lastValue;
        // Without an explicit delay, the range count uses m_fDelayTime, which starts at 2 seconds
        // and is replaced by the two-argument SetText.
        m_fShowDelayTime    = m_fDelayTime;
    }

    public override void Init()
    {
        base.Init();
        m_uiLabel = GetComponent<UILabel>();
        // A missing UILabel is only reported when the object's name differs from
        // XUIObjectBase.UIProtectionName.
        if (null == m_uiLabel && XUIObjectBase.UIProtectionName != this.transform.name)
        {
            Debug.LogError("null == m_uiLabel");
        }
    }
}
