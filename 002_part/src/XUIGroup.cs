/*
 * Gathers the XUILabel components on direct children into a list sorted by name, so labels can be
 * looked up by object name. It also controls the UIPanel clip rectangle and the UIDraggablePanel
 * on the same object for scrolling. Init must run before SetText or Labels return anything.
 */
using UnityEngine;
using System.Collections.Generic;

using UICommon = Game.UI.UICommon;

[AddComponentMenu("XUI/XUIGroup")]
public class XUIGroup : XUIObject, UICommon.IXUIObject, UICommon.IXUIGroup
{
    private List<UICommon.IXUILabel> m_listXUILabel = new List<UICommon.IXUILabel>();

    public List<UICommon.IXUILabel> Labels
    {
        get
        {
            return m_listXUILabel;
        }
    }

    public override void Init()
    {
        base.Init();
        // The list is cleared first so that calling Init again does not add the same labels twice.
        m_listXUILabel.Clear();
        for(int i=0;i<transform.GetChildCount();i++)
        {
            Transform tmpTran = transform.GetChild(i);
            XUILabel tmpLabel = tmpTran.GetComponent<XUILabel>();
            if (null != tmpLabel)
            {
                m_listXUILabel.Add(tmpLabel);                
            }
        }

        m_listXUILabel.Sort(SortByName);
    }

    public bool SetText(string strID, string strText)
    {
        foreach (UICommon.IXUILabel tmpXuiLabel in this.Labels)
        {
            // Names are matched exactly and case-sensitively. The first match in sorted order is
            // set and true is returned; if nothing matches, the method returns false.
            if (tmpXuiLabel.gameObject.name.Equals(strID))
            {
                tmpXuiLabel.SetText(strText);
                return true;
            }
        }
        return false;
    }

    public void EnableDraggablePanel(bool active)
    {
        UIDraggablePanel panel = this.gameObject.GetComponent<UIDraggablePanel>();
        if (null != panel)
        {
            panel.enabled = active;
        }
    }

    public void SetPanelClipRange(float centerX, float centerY, float sizeX, float sizeY)
    {
        UIPanel panel = this.gameObject.GetComponent<UIPanel>();
        if (null != panel)
        {
            panel.clipping = UIDrawCall.Clipping.AlphaClip;
            // The vector holds centre x, centre y, width and height, and clipping is switched to
            // AlphaClip so the range takes effect.
            panel.clipRange = new Vector4(centerX, centerY, sizeX, sizeY);
        }
    }

    public Vector4 GetPanelClipRange()
    {
        UIPanel panel = this.gameObject.GetComponent<UIPanel>();
        if (null != panel)
        {
            return panel.clipRange;
        }

        return Vector4.zero;
    }

    public static int SortByName(UICommon.IXUIObject a, UICommon.IXUIObject b)
    {
        // string.Compare is culture-aware and compares character by character, so Item10 sorts
        // before Item2.
        return string.Compare(a.gameObject.name, b.gameObject.name);
    }
}
