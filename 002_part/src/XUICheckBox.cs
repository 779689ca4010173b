/*
 * A check box or, with a radio root, one radio button of the boxes under that root. The checked
 * state is kept on the control; setting it calls the check handler, and a click (NGUI's OnClick
 * message) toggles it, then calls the click handler. As NGUI's check box, a checked radio button
 * stays checked when clicked or set unchecked, and checking one unchecks the others under the same root.
 */
using UnityEngine;
using Game.UI.UICommon;

[AddComponentMenu("XUI/XUICheckBox")]
public class XUICheckBox : XUIObject, IXUICheckBox
{
    private CheckBoxOnCheckEventHandler m_checkBoxOnCheckEventHandler = null;
    private CheckBoxOnClickEventHandler m_checkBoxOnClickEventHandler = null;
    private bool m_bChecked = false;
    private bool m_bEnable = true;
    private string m_strCaption = string.Empty;
    private Transform m_radioButtonRoot = null;
    private UILabel m_uiLabel = null;

    public bool bChecked
    {
        get { return m_bChecked; }
        set
        {
            if (null == m_radioButtonRoot || value)
            {
                Set(value);
            }
        }
    }

    private void Set(bool value)
    {
        if (m_bChecked == value)
        {
            return;
        }
        m_bChecked = value;
        if (value && null != m_radioButtonRoot)
        {
            foreach (XUICheckBox other in m_radioButtonRoot.GetComponentsInChildren<XUICheckBox>(true))
            {
                if (other != this && other.m_radioButtonRoot == m_radioButtonRoot)
                {
                    other.Set(false);
                }
            }
        }
        if (null != m_checkBoxOnCheckEventHandler && m_checkBoxOnCheckEventHandler(this))
        {
            XUITool.IsEventProcessed = true;
        }
    }

    public void SetEnable(bool bEnable)
    {
        m_bEnable = bEnable;
    }

    public bool IsEnable()
    {
        return m_bEnable;
    }

    public void SetCaption(string text)
    {
        m_strCaption = text ?? string.Empty;
        if (null != m_uiLabel)
        {
            m_uiLabel.text = m_strCaption;
        }
    }

    public string GetText()
    {
        return null != m_uiLabel ? m_uiLabel.text : m_strCaption;
    }

    public void SetRadioButtonRoot(IXUIObject uiObject)
    {
        m_radioButtonRoot = null != uiObject ? uiObject.gameObject.transform : null;
    }

    public void RegisterOnCheckEventHandler(CheckBoxOnCheckEventHandler eventHandler)
    {
        m_checkBoxOnCheckEventHandler = eventHandler;
    }

    public void RegisterOnClickEventHandler(CheckBoxOnClickEventHandler eventHandler)
    {
        m_checkBoxOnClickEventHandler = eventHandler;
    }

    void OnClick()
    {
        if (!m_bEnable)
        {
            return;
        }
        bChecked = null != m_radioButtonRoot || !m_bChecked;
        if (null != m_checkBoxOnClickEventHandler && m_checkBoxOnClickEventHandler(this))
        {
            XUITool.IsEventProcessed = true;
        }
    }

    public override void Init()
    {
        base.Init();
        m_uiLabel = GetComponentInChildren<UILabel>();
    }
}
