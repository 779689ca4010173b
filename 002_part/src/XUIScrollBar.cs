/*
 * Wraps an NGUI UIScrollBar found on the same object in Init (value and bar size in 0..1), or keeps
 * both itself when there is none. The change handler runs on each change of the value; the
 * drag-finished handler on the release of a press.
 */
using UnityEngine;
using Game.UI.UICommon;

[AddComponentMenu("XUI/XUIScrollBar")]
public class XUIScrollBar : XUIObject, IXUIScrollBar
{
    private ScrollBarChangeEventHandler m_scrollBarChangeEventHandler = null;
    private ScrollBarDragFinishedEventHandler m_scrollBarDragFinishedEventHandler = null;
    private UIScrollBar m_uiScrollBar = null;
    private float m_fValue = 0f;
    private float m_fSize = 1f;

    public float value
    {
        get { return null != m_uiScrollBar ? m_uiScrollBar.scrollValue : m_fValue; }
        set
        {
            if (null != m_uiScrollBar)
            {
                // The UIScrollBar reports the change through onChange.
                m_uiScrollBar.scrollValue = value;
                return;
            }
            float fValue = Mathf.Clamp01(value);
            if (fValue != m_fValue)
            {
                m_fValue = fValue;
                OnScrollBarChange(null);
            }
        }
    }

    public float size
    {
        get { return null != m_uiScrollBar ? m_uiScrollBar.barSize : m_fSize; }
        set
        {
            m_fSize = Mathf.Clamp01(value);
            if (null != m_uiScrollBar)
            {
                m_uiScrollBar.SetBarSize(m_fSize);
            }
        }
    }

    public void MoveToNext(bool bNext)
    {
        float fStep = size > 0f ? size : 0.1f;
        value = value + (bNext ? fStep : -fStep);
    }

    public void RegisterScrollBarChangeEventHandler(ScrollBarChangeEventHandler eventHandler)
    {
        m_scrollBarChangeEventHandler = eventHandler;
    }

    public void RegisterScrollBarDragFinishedEventHandler(ScrollBarDragFinishedEventHandler eventHandler)
    {
        m_scrollBarDragFinishedEventHandler = eventHandler;
    }

    private void OnScrollBarChange(UIScrollBar sb)
    {
        if (null != m_scrollBarChangeEventHandler && m_scrollBarChangeEventHandler(this))
        {
            XUITool.IsEventProcessed = true;
        }
    }

    protected override void OnPress(bool isPressed)
    {
        base.OnPress(isPressed);
        if (!isPressed && null != m_scrollBarDragFinishedEventHandler && m_scrollBarDragFinishedEventHandler(this))
        {
            XUITool.IsEventProcessed = true;
        }
    }

    public override void Init()
    {
        base.Init();
        m_uiScrollBar = GetComponent<UIScrollBar>();
        if (null != m_uiScrollBar)
        {
            m_uiScrollBar.onChange = OnScrollBarChange;
        }
    }
}
