/*
 * Keeps a list of UI entries cloned from a template, parents them under this object and asks an
 * NGUI grid to lay them out after each add or removal. SelectedIndex is shared by the getters and
 * the click paths, and starts at -1 for no selection. _OnSelect and OnDoubleClick locate the entry
 * in m_uiListItems, update SelectedIndex and call whichever single handler was registered for that
 * event.
 */
using UnityEngine;
using Game.UI.UICommon;
using System.Collections.Generic;
using System;

public class XUIDynamicList : XUIObject, IXUIDynamicList
{
    public int SelectedIndex
    {        
        get;
        set;
    }
    public int Count
    {
        // Returns 0 when the list is null rather than throwing.
        get { return m_uiListItems == null ? 0 : m_uiListItems.Count; }
    }

    List<GameObject> m_uiListItems = new List<GameObject>();
    public GameObject m_prefabListItem = null;
    DynamicListOnSelectEventHandler m_delegateOnSelect = null;
    DynamicListOnClickEventHandler m_OnClick = null;
    DynamicListOnDoubleClickEventHandler m_eventHandlerOnDoubleClick = null;

    public XUIDynamicList()
    {
        SelectedIndex = -1;
    }

    public void Refresh()
    {
        UIGrid cpt = GetComponent<UIGrid>();
        // Without a UIGrid on this object, entries all stay at the local origin.
        if (null != cpt)
            cpt.Reposition();
    }

    public int GetSelectedIndex()
    {
        return SelectedIndex;
    }

    public void SetSelectedIndex(int nIndex)
    {
        SelectedIndex = nIndex;
    }

    public GameObject GetSelectedItem()
    {
        if (m_uiListItems != null &&
            SelectedIndex >= 0 && SelectedIndex < m_uiListItems.Count)        
            return m_uiListItems[SelectedIndex];   

        return null;
    }    
   
    public GameObject GetItemByIndex(int nIndex)
    {
        if(m_uiListItems != null &&
            nIndex >= 0 && nIndex < m_uiListItems.Count)
        {
            return m_uiListItems[nIndex];
        }

        return null;
    }
    
    GameObject AddListItem(GameObject obj)
    {
        // A null template makes this return null and add nothing.
        GameObject prefab = obj;
        if (null == prefab)
            return null;

        GameObject gameObject = Instantiate(prefab) as GameObject;        
        // Entries are parented here and given an identity local transform, so the grid alone
        // decides where they go.
        gameObject.transform.parent = transform;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localRotation = Quaternion.identity;
        m_uiListItems.Add(gameObject);        
        Refresh();
        return gameObject;
    }

    public void Clear()
    {
        // Each entry is destroyed before the list is emptied; SelectedIndex is left unchanged.
        foreach (GameObject obj in m_uiListItems)
        {
            Destroy(obj);
        }
        m_uiListItems.Clear();
    }

    public GameObject AddListItem()
    {
        if (null != m_prefabListItem)
        {
            return AddListItem(m_prefabListItem);
        }
        return null;
    }

    public void DelListItem(int index)
    {
        if (m_uiListItems == null)
        {
            return;
        }

        // An out-of-range index throws from the List indexer. The entry is removed from the list
        // before being destroyed, and SelectedIndex is not shifted.
        GameObject obj = m_uiListItems[index];
        m_uiListItems.RemoveAt(index);
        Destroy(obj);        
        Refresh();
    }
        
    void _OnSelect(GameObject gameObject)
    {        
        // Selecting the entry that is already selected counts as a click: only m_OnClick runs and
        // the select handler does not. For example, with SelectedIndex 2, entry 2 fires the click
        // handler, while entry 4 sets SelectedIndex to 4 and fires the select handler.
        if (SelectedIndex >= 0 && SelectedIndex < m_uiListItems.Count &&
            gameObject == m_uiListItems[SelectedIndex])
        {
            if (null != m_OnClick)
                m_OnClick(gameObject);            
            return;
        }

        // An object that is not in the list changes nothing.
        for (int i = 0; i < m_uiListItems.Count; i++)
        {            
            if (m_uiListItems[i] == gameObject)
            {
                SelectedIndex = i;
                
                if (null != m_delegateOnSelect)
                {
                    m_delegateOnSelect(gameObject);
                }                
            }
        }
    }
    
    void OnDoubleClick()
    {
        // Null matches an entry only if that entry compares equal to null.
        OnDoubleClick(null);
    }

    public void OnDoubleClick(GameObject gameObject)
    {        
        for (int i = 0; i < m_uiListItems.Count; i++)
        {            
            if (m_uiListItems[i] == gameObject)
            {
                SelectedIndex = i;
                if (null != m_eventHandlerOnDoubleClick)
                {            
                    m_eventHandlerOnDoubleClick(gameObject);
                }
            }
        }
    }

    #region IXUIDynamicList

    public void RegisterListOnSelectEventHandler(DynamicListOnSelectEventHandler deleOnSelect)
    {
        // Each register call replaces the previous handler, and passing null turns that event off.
        m_delegateOnSelect = deleOnSelect;
    }

    public void RegisterListOnClickEventHandler(DynamicListOnClickEventHandler onClick)
    {
        m_OnClick = onClick;
    }

    public void RegisterListOnDoubleClickEventHandler(DynamicListOnDoubleClickEventHandler eventHandler)
    {
        m_eventHandlerOnDoubleClick = eventHandler;
    }        

    #endregion

    void Awake()
    {
    }

    public override void Init()
    {
        
    }

    void Start()
    {

    }

    public static int SortByName(XUIListItem a, XUIListItem b)
    {
        // Uses culture-sensitive string comparison on the objects' names.
        return string.Compare(a.name, b.name);
    }
}
