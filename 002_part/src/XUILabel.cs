/*
 * Wraps an NGUI UILabel found on the same object in Init. The text and colour are also kept on the
 * control, so a label without a UILabel (a development-mode placeholder) still reads back what was
 * set on it.
 */
using UnityEngine;

using UICommon = Game.UI.UICommon;

[AddComponentMenu("XUI/XUILabel")]
public class XUILabel : XUIObject, UICommon.IXUIObject, UICommon.IXUILabel
{
    private UILabel m_uiLabel = null;
    private string m_strText = string.Empty;
    private Color m_color = Color.white;
    public float m_AlphaVar = 0f;

    public float AlphaVar
    {
        get { return m_AlphaVar; }
    }

    public float Alpha
    {
        get { return Color.a; }
        set
        {
            Color color = Color;
            color.a = value;
            Color = color;
            if (null != m_uiLabel)
            {
                // The outline or shadow fades with the text.
                Color effectColor = m_uiLabel.effectColor;
                effectColor.a = value;
                m_uiLabel.effectColor = effectColor;
            }
        }
    }

    public Color Color
    {
        get { return null != m_uiLabel ? m_uiLabel.color : m_color; }
        set
        {
            m_color = value;
            if (null != m_uiLabel)
            {
                m_uiLabel.color = value;
            }
        }
    }

    public string GetText()
    {
        return null != m_uiLabel ? m_uiLabel.text : m_strText;
    }

    public void SetText(string strText)
    {
        m_strText = strText ?? string.Empty;
        if (null != m_uiLabel)
        {
            m_uiLabel.text = m_strText;
        }
    }

    public override void Init()
    {
        base.Init();
        m_uiLabel = GetComponent<UILabel>();
        if (null != m_uiLabel)
        {
            m_strText = m_uiLabel.text;
            m_color = m_uiLabel.color;
        }
    }
}
