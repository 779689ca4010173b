/*
 * Shows a countdown on a UILabel. SetTime stores the remaining span, writes it to the label at
 * once and, when timing, records the start in real time. OnUpdate then redraws the label,
 * subtracts the real time elapsed since the previous frame, and fires the registered action once
 * the span reaches zero. Real time is used, so the countdown ignores Time.timeScale. With
 * SetShowText(false) the label is blanked every update while counting goes on.
 */
using UnityEngine;
using System;
using Game.UI.UICommon;

[AddComponentMenu("XUI/XUITimerLabel")]
public class XUITimerLabel : XUIObject, IXUITimerLabel
{

    /// <summary>
    /// Hides a zero span, while the two-argument overload shows it as 00:00:00.
    /// </summary>
    public void SetTime(TimeSpan timeSpan)
    {
        SetTime(timeSpan, true, false);
    }

    public void SetTime(TimeSpan timeSpan, bool bTiming)
    {
        SetTime(timeSpan, bTiming, true);
    }

    public void SetTime(TimeSpan timeSpan, bool bTiming, bool bShowZero)
    {
        if (null == m_uiLabel)
        {
            return;
        }

        m_TimeSpan = timeSpan;
        // This first text has no day part, so a span of 1 day 2 hours shows "02:00:00" until the
        // first update redraws it with days folded into hours.
        m_uiLabel.text = string.Format("{0:d2}:{1:d2}:{2:d2}", m_TimeSpan.Hours, m_TimeSpan.Minutes, m_TimeSpan.Seconds);

        //参数不合法也停止计时(小于等于0）
        if (timeSpan.Ticks > 0 && bTiming)
        {
            m_CanStartTiming = true;

            m_StartTime = Time.realtimeSinceStartup;
        }
        else
        {
            m_CanStartTiming = false;

            // Example: SetTime(TimeSpan.Zero) leaves the label blank, SetTime(TimeSpan.Zero,
            // false) shows "00:00:00", and any negative span is always blank.
            if (timeSpan.Ticks < 0 || (0 == timeSpan.Ticks && false == bShowZero))
            {
                m_uiLabel.text = string.Empty;
            }
        }
    }

    public void SetText(string text)
    {
        if (null != m_uiLabel)
        {
            m_uiLabel.text = text;
        }
    }

    public void SetShowText(bool flag)
    {
        m_ShowText = flag;
    }



    public void RegisterFinishTimingEventHandler(Action action)
    {
        m_FinishTimingAction = action;        
    }

    protected override void OnUpdate() 
    {
        if (CanCountTime())
        {
            // Days are folded into hours, so 1 day 3 hours 5 minutes shows "27:05:00". The text is
            // written before the subtraction, so each frame displays the time left as of the
            // previous frame.
            m_uiLabel.text = string.Format("{0:d}:{1:d2}:{2:d2}", m_TimeSpan.Hours + m_TimeSpan.Days * 24, m_TimeSpan.Minutes, m_TimeSpan.Seconds);

            //相对上次的差值
            m_TimeSpan = TimeSpan.FromSeconds(m_TimeSpan.TotalSeconds - (Time.realtimeSinceStartup - m_StartTime));

            //更新时间，相对上次的差值
            m_StartTime = Time.realtimeSinceStartup;

            if (m_TimeSpan.Ticks <= 0)
            {
                // Timing stops before the action runs, so the action can call SetTime to start a
                // new countdown without it being turned off again.
                m_CanStartTiming = false;
                                
                if (null != m_FinishTimingAction)
                {
                    m_FinishTimingAction();
                }
            }
        }

        // Runs every update whether or not a countdown is active.
        if (false == m_ShowText && null != m_uiLabel)
        {
            if (false == string.IsNullOrEmpty(m_uiLabel.text))
            {
                m_uiLabel.text = string.Empty;
            }
        }
    }

    bool CanCountTime()
    {
        if (null == m_uiLabel)
        {
            return false;
        }

        if (false == m_CanStartTiming)
        {
            return false;
        }

        return true;
    }

    public override void Init()
    {
        base.Init();

        m_uiLabel = gameObject.GetComponent<UILabel>();
        if (null == m_uiLabel)
        {
            if (UIProtectionName != this.transform.name)
            { 
                Debug.LogError("null == m_uiLabel");
            }
        }

        // A fresh label never counts until SetTime is called with a positive span.
        m_CanStartTiming = false;
    }

    bool m_CanStartTiming = false;
    TimeSpan m_TimeSpan;
    float m_StartTime;
    UILabel m_uiLabel;
    bool m_ShowText = true;
    Action m_FinishTimingAction = null;
}
