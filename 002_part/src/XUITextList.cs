/*
 * Forwards clear, add and scroll calls to an NGUI UITextList found on this object or below it
 * during Init. The lines are also kept on the control, so a list without one (a development-mode
 * placeholder) still reads them back.
 */
using UnityEngine;
using Game.UI.UICommon;

public class XUITextList : XUIObject, IXUITextList
{
    public void Clear()
    {
        m_listLines.Clear();
        if (null != m_uiTextList)
        {
            m_uiTextList.Clear();
        }
    }

    public void Add(string text)
    {
        if (m_listLines.Count == 0)
        {
            m_listLines.Add(string.Empty);
        }
        m_listLines[m_listLines.Count - 1] += text;
        if (null != m_uiTextList)
        {
            m_uiTextList.Add(text);
        }
    }

    public void AddLine(string text)
    {
        m_listLines.Add(text ?? string.Empty);
        if (null != m_uiTextList)
        {
            m_uiTextList.AddLine(text);
        }
    }

    // The lines added since the last Clear, one a line.
    public string GetText()
    {
        return string.Join("\n", m_listLines.ToArray());
    }

    //清除移动位置，返回顶部
    public void ResetScroll()
    {
        if (null != m_uiTextList)
        {
            m_uiTextList.ResetScroll();
        }
    }

    //接口实现注意事项：控件有效宽度(非scrollbar占用宽度和边框宽度)
    public float GetShowWidth()
    {
        if (null == m_uiTextList)
        {
            return 0f;
        }
        return m_uiTextList.maxWidth;
    }

    public void GotoFirstLine()
    {
    }

    public void SetAutoScroll(bool bAuto)
    {
    }

    public void GotoLastLine()
    {
    }

    public void RegisterUrlClickEventHandler(UrlClickEventHandler eventHandler)
    {
    }

    public void RegisterClickEventHandler(TextListClickEventHandler eventHandler)
    {
    }

    /// <summary>
    /// Unity's GetComponentInChildren checks this object itself before its active descendants, so a
    /// list on the root object is also found.
    /// </summary>
    public override void Init()
    {
        base.Init();

        m_uiTextList = gameObject.GetComponentInChildren<UITextList>();
        if (null == m_uiTextList && UIProtectionName != this.transform.name)
        {
            Debug.LogError("null == m_uiTextList");
        }
    }

    UITextList m_uiTextList = null;
    System.Collections.Generic.List<string> m_listLines = new System.Collections.Generic.List<string>();
}
