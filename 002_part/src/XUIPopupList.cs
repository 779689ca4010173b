/*
 * Wraps an NGUI UIPopupList found on the same GameObject, using its item strings as the visible
 * options and keeping a side dictionary keyed by option text that records each option's position
 * and attached data. Init must run first: it fetches the component and hooks the selection
 * callback, and until then most calls do nothing or return null, -1 or false. When the player
 * picks an option, the selected position is found by scanning the items and passed to the
 * registered handler; if the handler returns true, XUITool.IsEventProcessed is set.
 */
using Game.UI.UICommon;
using UnityEngine;
 using System.Collections.Generic;

[AddComponentMenu("XUI/XUIPopupList")]
public class XUIPopupList : XUIObject, IXUIObject, IXUIPopupList
{
    /// <summary>
    /// 可选项列表
    /// </summary>
    class PopupListItem
    {
        /// <summary>  
        /// 可选项显示内容
        /// </summary>
        private string m_strItemContent = null;
        /// <summary>
        /// ID
        /// </summary>
        private int m_nID = 0;

        /// <summary>
        /// Index
        /// </summary>
        private int m_nIndex = 0;
        /// <summary>
        /// 附加数据
        /// </summary>
        private object m_Data = null;

        public string ItemContent
        {
            get { return m_strItemContent; }
            set { m_strItemContent = value; }
        }

        public int ID
        {
            get { return m_nID; }
            set { m_nID = value; }
        }

        public int Index
        {
            get { return m_nIndex; }
            set { m_nIndex = value; }
        }

        public object Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
    }

    /// <summary>
    /// UIPopupList 组件
    /// </summary>
    private UIPopupList m_uiPopupList = null;

    /// <summary>
    /// 选择事件响应
    /// </summary>
    private PopupListSelectEventHanler m_popuiListSelectEventHandler = null;

    /// <summary>
    /// 可选项列表 
    /// </summary>
    private Dictionary<string, PopupListItem> m_dicPopupListItem = new Dictionary<string, PopupListItem>();

    /// <summary>
    /// 选中值
    /// </summary>
    public string Selection
    {
        get
        {
            if (null == m_uiPopupList)
            {
                return null;
            }

            return m_uiPopupList.selection;
        }
        set
        {
            if (null != m_uiPopupList)
            {
                // Passes the text straight to NGUI, which decides what happens if the text is not
                // among the items.
                m_uiPopupList.SetSelection(value);
            }
        }
    }

    /// <summary>
    /// 选中的位置 从0开始
    /// </summary>
    public short SelectedIndex
    {
        get
        {
            if (null == m_uiPopupList)
            {
                return -1;
            }
            short n = 0;
            foreach (var strItem in m_uiPopupList.items)
            {
                // The first matching item gives the position; AddItem rejects duplicate text, so
                // the match is unique. The getter returns -1 when nothing is selected or the
                // selection is not in the list.
                if (strItem.Equals(m_uiPopupList.selection))
                {
                    return n;
                }
                n++;
            }
            return -1;
        }
        set
        {
            if (null == m_uiPopupList)
            {
                return;
            }
            int nIndex = value;
            // Out-of-range values, including -1, are ignored and leave the selection unchanged;
            // with three items, a value of 3 does nothing.
            if (0 <= nIndex && nIndex < m_uiPopupList.items.Count)
            {
                m_uiPopupList.SetSelection(m_uiPopupList.items[nIndex]);
            }
        }
    }

    /// <summary>
    /// 添加 可选项
    /// <param name="strItem">显示文字，读表取得的String</param>
    /// <param name="nID">选项对应的ID，英雄ID，背包格子ID等，等于-1表示无对应ID</param>
    /// </summary>
    public bool AddItem(string strItem, int nID)
    {
        // 由于有新的需求，将此接口去掉，需要时增加新的接口
        return true;
    }



    /// <summary>
    /// 添加 可选项
    /// </summary>
    /// <param name="strItem"></param>
    /// <returns></returns>
    public bool AddItem(string strItem)
    {
        if (null == m_uiPopupList)
        {
            return false;
        }

        // Text is the key for both selection and the data dictionary, so a duplicate is refused.
        // This overload stores no dictionary entry, so GetDataByIndex returns null for this
        // position.
        if (m_uiPopupList.items.Contains(strItem))
        {
            Debug.LogError("m_uiPopupList.items.Contains(strItem) == true");
            return false;
        }

        m_uiPopupList.items.Add(strItem);

        return true;
    }


    /// <summary>
    /// 添加 可选项
    /// </summary>
    /// <param name="strItem">显示文字，读表取得的String</param>
    /// <param name="data">附加的数据</param>
    /// <returns></returns>
    public bool AddItem(string strItem, object data)
    {
        if (null == m_uiPopupList)
        {
            return false;
        }

        if (m_uiPopupList.items.Contains(strItem))
        {
            Debug.LogError("m_uiPopupList.items.Contains(strItem) == true. strItem = " + strItem);
            return false;
        }

        m_uiPopupList.items.Add(strItem);

        PopupListItem item = new PopupListItem();
        item.Data = data;
        // The index is the position just appended: with two existing items it is 2. It stays
        // correct because items are only appended here and both collections are cleared together
        // in Clear.
        item.Index = m_uiPopupList.items.Count - 1;

        m_dicPopupListItem[strItem] = item;

        return true;
    }

    /// <summary>
    /// 根据选中索引获取数据
    /// </summary> 
    public object GetDataByIndex(int index)
    {
        if (0 == m_dicPopupListItem.Count)
            return null;

        // A linear search over the stored entries; null comes back both for an unknown index and
        // for an option added with null data.
        foreach (PopupListItem item in m_dicPopupListItem.Values)
        {
            if (index == item.Index)
            {
                return item.Data;
            }
        }

        return null;
    }

    /// <summary>
    /// 设置弹出列表显示的文字
    /// </summary>
    public void SetText(string text)
    {
        // Only the shown label changes; the items and the selection stay as they were.
        if (null != m_uiPopupList && null != m_uiPopupList.textLabel)
        {
            m_uiPopupList.textLabel.text = text;
        }
    }

    /// <summary>
    /// 清空 可选项
    /// </summary>
    public void Clear()
    {
        if (null == m_uiPopupList)
        {
            return;
        }

        // Both are cleared together so stored indices never point at items added later.
        m_uiPopupList.items.Clear();
        m_dicPopupListItem.Clear();
    }


    /// <summary>
    /// 注册 选择事件响应
    /// </summary>
    public void RegisterPopupListSelectEventHandler(PopupListSelectEventHanler eventHandler)
    {
        // Only one handler is kept; a new registration replaces the old one, and null turns off
        // the callback.
        m_popuiListSelectEventHandler = eventHandler;
    }



    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        base.Init();

        m_uiPopupList = GetComponent<UIPopupList>();
        // The error is skipped for an object named UIProtectionName, but a missing component still
        // makes Init return early.
        if (null == m_uiPopupList && UIProtectionName != transform.name)
        {
            Debug.LogError("null == m_uiPopupList");
        }

        if (null == m_uiPopupList)
        {
            return;
        }

        // Replaces any delegate already set on the component. Only the dictionary is cleared here;
        // existing items stay.
        m_uiPopupList.onSelectionChange = new UIPopupList.OnSelectionChange(OnSelectionChange);
        m_dicPopupListItem.Clear();
    }

    /// <summary>
    /// start
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
    }

    //选择一个可选项
    private void OnSelectionChange(string strItem)
    {
        // The picked text is not used; SelectedIndex is read after NGUI has updated its selection,
        // and the handler's true result marks the event as handled.
        if (null != m_popuiListSelectEventHandler && m_popuiListSelectEventHandler(SelectedIndex))
        {
            XUITool.IsEventProcessed = true;
        }
    }
}
