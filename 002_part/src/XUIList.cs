/*
 * A list of XUIListItem entries under this object. Init takes the items already below it; an item
 * added later is a copy of m_prefabListItem (or of the object given to AddListItem), or, with
 * neither, a new item object of its own (development mode, no prefab). An NGUI UIGrid on the list
 * lays the items out. The items pass their clicks and selections to the list, which keeps the
 * selected index and calls the registered handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;

[AddComponentMenu("XUI/XUIList")]
public class XUIList : XUIObject, IXUIList
{
    public GameObject m_prefabListItem = null;

    private List<XUIListItem> m_listItems = new List<XUIListItem>();
    private int m_nSelectedIndex = -1;
    private int m_nCenteredIndex = -1;
    private bool m_bEnableSelect = true;
    private bool m_bEnableDrag = true;

    private ListOnSelectEventHandler m_eventHandlerOnSelect = null;
    private ListOnClickEventHandler m_eventHandlerOnClick = null;
    private ListOnDoubleClickEventHandler m_eventHandlerOnDoubleClick = null;
    private ListOnRepositionEventHandler m_eventHandlerOnReposition = null;
    private ListOnRecenterFinished m_eventHandlerOnRecenterFinished = null;
    private AppendTips m_appendTipsHandler = null;
    private AppendButtons m_appendButtonsHandler = null;

    public int Count
    {
        get { return m_listItems.Count; }
    }

    public Vector2 CellSize
    {
        get
        {
            UIGrid grid = GetComponent<UIGrid>();
            return null != grid ? new Vector2(grid.cellWidth, grid.cellHeight) : Vector2.zero;
        }
    }

    public int MaxPerLine
    {
        get
        {
            UIGrid grid = GetComponent<UIGrid>();
            return null != grid ? grid.maxPerLine : 0;
        }
    }

    public int Arrangement
    {
        get
        {
            UIGrid grid = GetComponent<UIGrid>();
            return null != grid ? (int)grid.arrangement : 0;
        }
    }

    public GameObject CenteredObject
    {
        get
        {
            IXUIListItem item = CenteredListItem;
            return null != item ? item.gameObject : null;
        }
    }

    public IXUIListItem CenteredListItem
    {
        get { return GetItemByIndex(m_nCenteredIndex); }
    }

    // How many items the clip range of the list's panel shows at once; all of them without a panel.
    public int ClipShowCount
    {
        get
        {
            UIPanel panel = InParents<UIPanel>();
            Vector2 cell = CellSize;
            if (null == panel || panel.clipping == UIDrawCall.Clipping.None || cell.x <= 0f || cell.y <= 0f)
            {
                return Count;
            }
            int nCols = Mathf.Max(1, (int)(panel.clipRange.z / cell.x));
            int nRows = Mathf.Max(1, (int)(panel.clipRange.w / cell.y));
            return nCols * nRows;
        }
    }

    public override void Init()
    {
        base.Init();
        m_listItems.Clear();
        for (int i = 0; i < transform.childCount; ++i)
        {
            XUIListItem item = transform.GetChild(i).GetComponent<XUIListItem>();
            if (null != item && item.gameObject != m_prefabListItem)
            {
                AttachItem(item);
            }
        }
    }

    private void AttachItem(XUIListItem item)
    {
        item.parent = this;
        item.Init();
        item.Index = m_listItems.Count;
        m_listItems.Add(item);
    }

    public IXUIListItem AddListItem()
    {
        return AddListItem(m_prefabListItem);
    }

    public IXUIListItem AddListItem(GameObject obj)
    {
        GameObject itemObj;
        if (null != obj)
        {
            itemObj = Object.Instantiate(obj) as GameObject;
            itemObj.SetActive(true);
        }
        else
        {
            itemObj = new GameObject("Item" + m_listItems.Count.ToString("D2"));
        }
        itemObj.transform.parent = transform;
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        XUIListItem item = itemObj.GetComponent<XUIListItem>();
        if (null == item)
        {
            item = itemObj.AddComponent<XUIListItem>();
            item.IsPlaceholder = null == obj;
        }
        AttachItem(item);
        Reposition();
        return item;
    }

    public void DelListItem(IXUIListItem uiListItem)
    {
        XUIListItem item = uiListItem as XUIListItem;
        int nIndex = m_listItems.IndexOf(item);
        if (nIndex < 0)
        {
            return;
        }
        m_listItems.RemoveAt(nIndex);
        for (int i = nIndex; i < m_listItems.Count; ++i)
        {
            m_listItems[i].Index = i;
        }
        if (m_nSelectedIndex == nIndex)
        {
            m_nSelectedIndex = -1;
        }
        else if (m_nSelectedIndex > nIndex)
        {
            --m_nSelectedIndex;
        }
        item.transform.parent = null;
        Object.Destroy(item.gameObject);
        Reposition();
    }

    public void Clear()
    {
        foreach (XUIListItem item in m_listItems)
        {
            item.transform.parent = null;
            Object.Destroy(item.gameObject);
        }
        m_listItems.Clear();
        m_nSelectedIndex = -1;
        m_nCenteredIndex = -1;
    }

    public IXUIListItem GetItemByIndex(int nIndex)
    {
        return nIndex >= 0 && nIndex < m_listItems.Count ? m_listItems[nIndex] : null;
    }

    public IXUIListItem GetItemById(uint unId)
    {
        foreach (XUIListItem item in m_listItems)
        {
            if (item.UId == unId)
            {
                return item;
            }
        }
        return null;
    }

    public int GetSelectedIndex()
    {
        return m_nSelectedIndex;
    }

    public void SetSelectedIndex(int nIndex)
    {
        m_nSelectedIndex = nIndex >= 0 && nIndex < m_listItems.Count ? nIndex : -1;
    }

    public IXUIListItem GetSelectedItem()
    {
        return GetItemByIndex(m_nSelectedIndex);
    }

    public void SetEnableSelect(bool bEnable)
    {
        m_bEnableSelect = bEnable;
    }

    public void EnableDrag(bool bEnable)
    {
        m_bEnableDrag = bEnable;
        UIDraggablePanel draggablePanel = InParents<UIDraggablePanel>();
        if (null != draggablePanel)
        {
            draggablePanel.enabled = bEnable;
        }
    }

    public bool IsDragEnabled()
    {
        return m_bEnableDrag;
    }

    public void SetPanelClipRange(float centerX, float centerY, float sizeX, float sizeY)
    {
        UIPanel panel = InParents<UIPanel>();
        if (null != panel)
        {
            panel.clipping = UIDrawCall.Clipping.AlphaClip;
            panel.clipRange = new Vector4(centerX, centerY, sizeX, sizeY);
        }
    }

    public Vector4 GetPanelClipRange()
    {
        UIPanel panel = InParents<UIPanel>();
        return null != panel ? panel.clipRange : Vector4.zero;
    }

    // The component on this object or the nearest parent that has one.
    private T InParents<T>() where T : Component
    {
        for (Transform t = transform; null != t; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (null != comp)
            {
                return comp;
            }
        }
        return null;
    }

    public void Refresh()
    {
        Reposition();
    }

    public void Reposition()
    {
        UIGrid grid = GetComponent<UIGrid>();
        if (null != grid)
        {
            grid.Reposition();
        }
        if (null != m_eventHandlerOnReposition)
        {
            m_eventHandlerOnReposition();
        }
    }

    // Brings the item at childIdx into the first of showNum visible places.
    public void MoveToListItem(int childIdx, int showNum)
    {
        if (m_listItems.Count == 0)
        {
            return;
        }
        int nLast = Mathf.Max(0, m_listItems.Count - Mathf.Max(1, showNum));
        RecenterOnListItemQuickly(Mathf.Clamp(childIdx, 0, nLast));
    }

    public IXUIListItem MoveToNextItem(GameObject curItem, bool bNext)
    {
        int nIndex = -1;
        for (int i = 0; i < m_listItems.Count; ++i)
        {
            if (m_listItems[i].gameObject == curItem)
            {
                nIndex = i;
            }
        }
        IXUIListItem next = GetItemByIndex(nIndex + (bNext ? 1 : -1));
        if (null != next)
        {
            RecenterOnListItem(next.Index);
        }
        return next;
    }

    public void RecenterOnListItem(int index)
    {
        RecenterOnListItemQuickly(index);
    }

    public void RecenterOnListItemQuickly(int index)
    {
        if (index < 0 || index >= m_listItems.Count)
        {
            return;
        }
        m_nCenteredIndex = index;
        if (null != m_eventHandlerOnRecenterFinished)
        {
            m_eventHandlerOnRecenterFinished(m_listItems[index]);
        }
    }

    public void RegisterListOnSelectEventHandler(ListOnSelectEventHandler deleOnSelect)
    {
        m_eventHandlerOnSelect = deleOnSelect;
    }

    public void RegisterListOnClickEventHandler(ListOnClickEventHandler deleOnClick)
    {
        m_eventHandlerOnClick = deleOnClick;
    }

    public void RegisterListOnDoubleClickEventHandler(ListOnDoubleClickEventHandler eventHandler)
    {
        m_eventHandlerOnDoubleClick = eventHandler;
    }

    public void RegisterListTipGenerator(AppendTips appendTipsHandler, AppendButtons appendButtonsHandler)
    {
        m_appendTipsHandler = appendTipsHandler;
        m_appendButtonsHandler = appendButtonsHandler;
    }

    public void RegisterListTipGenerator(AppendButtons appendButtonsHandler)
    {
        m_appendButtonsHandler = appendButtonsHandler;
    }

    public void RegisterListOnRepositionEventHandler(ListOnRepositionEventHandler reposHandler)
    {
        m_eventHandlerOnReposition = reposHandler;
    }

    public void RegisterListOnRecenterFinishedEventHandler(ListOnRecenterFinished recenterFinishedHandler)
    {
        m_eventHandlerOnRecenterFinished = recenterFinishedHandler;
    }

    public void OnItemSelect(XUIListItem item)
    {
        if (!m_bEnableSelect || !item.IsEnableSelect())
        {
            return;
        }
        m_nSelectedIndex = item.Index;
        if (null != m_eventHandlerOnSelect && m_eventHandlerOnSelect(item))
        {
            XUITool.IsEventProcessed = true;
        }
    }

    public void OnItemClick(XUIListItem item)
    {
        if (null != m_eventHandlerOnClick && m_eventHandlerOnClick(item))
        {
            XUITool.IsEventProcessed = true;
        }
    }

    public void OnItemDoubleClick(XUIListItem item)
    {
        if (null != m_eventHandlerOnDoubleClick && m_eventHandlerOnDoubleClick(item))
        {
            XUITool.IsEventProcessed = true;
        }
    }

    // Hands the item and the list's tip generators to the tip handler that UIManager gave XUITool.
    public void ShowItemTips(XUIListItem item)
    {
        if ((null == m_appendTipsHandler && null == m_appendButtonsHandler) || null == XUITool.Instance)
        {
            return;
        }
        ShowTipsEventHandler showTips = XUITool.Instance.TipsEventHandler;
        if (null != showTips && showTips(item, m_appendTipsHandler, m_appendButtonsHandler))
        {
            XUITool.IsEventProcessed = true;
        }
    }
}
