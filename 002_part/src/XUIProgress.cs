/*
 * A progress bar whose value runs from 0 to 1. StartCD drives the value over a cooldown time, down
 * from 1 to 0 or up from 0 to 1, on the frames.
 */
using UnityEngine;
using Game.UI.UICommon;

[AddComponentMenu("XUI/XUIProgress")]
public class XUIProgress : XUIObject, IXUIProgress
{
    private float m_fValue = 0f;
    private Color m_color = Color.white;
    private bool m_bCD = false;
    private bool m_bDecrease = false;
    private float m_fCDTime = 0f;
    private float m_fCDStart = 0f;

    public float value
    {
        get { return m_fValue; }
        set { m_fValue = Mathf.Clamp01(value); }
    }

    public Color Color
    {
        get { return m_color; }
        set { m_color = value; }
    }

    public void StartCD(bool bDecrease, float fCDTime)
    {
        m_bDecrease = bDecrease;
        m_fCDTime = fCDTime;
        m_fCDStart = Time.time;
        m_bCD = fCDTime > 0f;
        // A running cooldown starts full when it drains; without a time it ends at once.
        value = m_bCD == bDecrease ? 1f : 0f;
    }

    protected override void OnUpdate()
    {
        if (!m_bCD)
        {
            return;
        }
        float fPercent = (Time.time - m_fCDStart) / m_fCDTime;
        if (fPercent >= 1f)
        {
            fPercent = 1f;
            m_bCD = false;
        }
        value = m_bDecrease ? 1f - fPercent : fPercent;
    }
}
