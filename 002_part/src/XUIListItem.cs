/*
 * One item of an XUIList. Init gathers the X controls below the item (not those of nested items)
 * into per-kind lists sorted by name; GetUIObject and SetText find a control by its path. An item
 * that its list made without a template (development mode, no prefab) makes a missing child control
 * on demand, of the kind its name starts with ("Label_", "Button_", ...). NGUI's OnClick,
 * OnSelect, OnDoubleClick and OnTooltip messages reach the owning list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;

[AddComponentMenu("XUI/XUIListItem")]
public class XUIListItem : XUIObject, IXUIListItem
{
    // Name prefix of a child control and its X class.
    private static readonly string[][] s_childKinds = new string[][]
    {
        new string[] { "Label", "XUILabel" }, new string[] { "Button", "XUIButton" },
        new string[] { "Spr", "XUISprite" }, new string[] { "Pic", "XUIPicture" },
        new string[] { "Text", "XUIPicture" }, new string[] { "Group", "XUIGroup" },
        new string[] { "List", "XUIList" }, new string[] { "Check", "XUICheckBox" },
        new string[] { "Progress", "XUIProgress" }, new string[] { "Slider", "XUISlider" },
        new string[] { "Input", "XUIInput" },
    };

    private List<IXUILabel> m_listLabels = new List<IXUILabel>();
    private List<IXUIButton> m_listButtons = new List<IXUIButton>();
    private List<IXUISprite> m_listSprites = new List<IXUISprite>();
    private List<IXUIPicture> m_listPictures = new List<IXUIPicture>();
    private List<IXUIProgress> m_listProgresss = new List<IXUIProgress>();
    private List<IXUICheckBox> m_listCheckBox = new List<IXUICheckBox>();
    private List<IXUIList> m_listLists = new List<IXUIList>();
    private List<IXUIGroup> m_listGroups = new List<IXUIGroup>();

    private string m_strTip = string.Empty;
    private int m_nQuality = 0;
    private bool m_bEnable = true;
    private bool m_bEnableSelect = true;

    public int Id { get; set; }
    public uint UId { get; set; }
    public int Index { get; set; }
    public int DataType { get; set; }
    public object Data { get; set; }

    // Set by the list that made the item without a template.
    public bool IsPlaceholder { get; set; }

    public XUIList ParentList
    {
        get { return parent as XUIList; }
    }

    public Vector3 BackgroundScale
    {
        get
        {
            Transform background = transform.Find("Background");
            return (null != background ? background : transform).localScale;
        }
    }

    // A row made without a template answers the code's reads by index (up to Labels[6], Buttons[2], Groups[2],
    // Sprites[1], Lists[1] (a ship's slot list by its rank), [0] of the others) with controls made when the list is
    // first read.
    public List<IXUILabel> Labels { get { return Filled(m_listLabels, 7, "Label", "XUILabel"); } }
    public List<IXUIButton> Buttons { get { return Filled(m_listButtons, 3, "Button", "XUIButton"); } }
    public List<IXUISprite> Sprites { get { return Filled(m_listSprites, 2, "Sprite", "XUISprite"); } }
    public List<IXUIPicture> Pictures { get { return Filled(m_listPictures, 1, "Texture", "XUIPicture"); } }
    public List<IXUIProgress> Progresss { get { return Filled(m_listProgresss, 1, "Progress", "XUIProgress"); } }
    public List<IXUICheckBox> CheckBox { get { return Filled(m_listCheckBox, 1, "CheckBox", "XUICheckBox"); } }
    public List<IXUIList> Lists { get { return Filled(m_listLists, 2, "List", "XUIList"); } }
    public List<IXUIGroup> Groups { get { return Filled(m_listGroups, 3, "Group", "XUIGroup"); } }

    private List<T> Filled<T>(List<T> list, int nCount, string strPrefix, string strClassName)
    {
        for (int i = list.Count; IsPlaceholder && i < nCount; ++i)
        {
            CreateChild(strPrefix + "_" + i, strClassName);
        }
        return list;
    }

    public string Tip
    {
        get { return m_strTip; }
    }

    public int Quality
    {
        get { return m_nQuality; }
    }

    public bool IsEnableSelect()
    {
        return m_bEnable && m_bEnableSelect;
    }

    public override void Init()
    {
        base.Init();
        m_listLabels.Clear();
        m_listButtons.Clear();
        m_listSprites.Clear();
        m_listPictures.Clear();
        m_listProgresss.Clear();
        m_listCheckBox.Clear();
        m_listLists.Clear();
        m_listGroups.Clear();
        List<XUIObjectBase> listChild = new List<XUIObjectBase>();
        foreach (XUIObjectBase child in GetComponentsInChildren<XUIObjectBase>(true))
        {
            if (child != this && OwnerItem(child.transform) == this)
            {
                listChild.Add(child);
            }
        }
        listChild.Sort((a, b) => string.Compare(a.gameObject.name, b.gameObject.name));
        foreach (XUIObjectBase child in listChild)
        {
            child.parent = this;
            child.Init();
            AddChild(child);
        }
    }

    // The nearest item at or above a transform below this item.
    private XUIListItem OwnerItem(Transform trans)
    {
        for (Transform t = trans.parent; null != t; t = t.parent)
        {
            XUIListItem item = t.GetComponent<XUIListItem>();
            if (null != item)
            {
                return item;
            }
        }
        return null;
    }

    private void AddChild(XUIObjectBase child)
    {
        if (child is IXUILabel) m_listLabels.Add((IXUILabel)child);
        if (child is IXUIButton) m_listButtons.Add((IXUIButton)child);
        if (child is IXUISprite) m_listSprites.Add((IXUISprite)child);
        if (child is IXUIPicture) m_listPictures.Add((IXUIPicture)child);
        if (child is IXUIProgress) m_listProgresss.Add((IXUIProgress)child);
        if (child is IXUICheckBox) m_listCheckBox.Add((IXUICheckBox)child);
        if (child is IXUIList) m_listLists.Add((IXUIList)child);
        if (child is IXUIGroup) m_listGroups.Add((IXUIGroup)child);
    }

    public override IXUIObject GetUIObject(string strName)
    {
        IXUIObject uiObject = base.GetUIObject(strName);
        if (null != uiObject || !IsPlaceholder || string.IsNullOrEmpty(strName))
        {
            return uiObject;
        }
        string strLeaf = strName.Substring(strName.LastIndexOf('/') + 1);
        foreach (string[] kind in s_childKinds)
        {
            if (strLeaf.StartsWith(kind[0], StringComparison.OrdinalIgnoreCase))
            {
                return CreateChild(strName, kind[1]);
            }
        }
        return null;
    }

    private XUIObjectBase CreateChild(string strPath, string strClassName)
    {
        Transform trans = transform;
        foreach (string strPart in strPath.Split('/'))
        {
            Transform child = trans.Find(strPart);
            if (null == child)
            {
                child = new GameObject(strPart).transform;
                child.parent = trans;
                child.localPosition = Vector3.zero;
                child.localScale = Vector3.one;
            }
            trans = child;
        }
        XUIObjectBase uiObject = trans.gameObject.AddComponent(strClassName) as XUIObjectBase;
        if (null != uiObject)
        {
            uiObject.parent = this;
            uiObject.Init();
            AddChild(uiObject);
        }
        return uiObject;
    }

    public bool SetText(uint unIndex, string strText)
    {
        if (IsPlaceholder)
        {
            for (int i = m_listLabels.Count; i <= unIndex; ++i)
            {
                CreateChild("Label_" + i, "XUILabel");
            }
        }
        if (unIndex >= m_listLabels.Count)
        {
            return false;
        }
        m_listLabels[(int)unIndex].SetText(strText);
        return true;
    }

    public bool SetText(string strID, string strText)
    {
        IXUIObject uiObject = GetUIObject(strID);
        if (null == uiObject && IsPlaceholder && !string.IsNullOrEmpty(strID))
        {
            // A row made without a template makes the label a text is set into, under whatever name the code gives it.
            uiObject = CreateChild(strID, "XUILabel");
        }
        IXUILabel label = uiObject as IXUILabel;
        if (null == label)
        {
            return false;
        }
        label.SetText(strText);
        return true;
    }

    // The item's label texts, in label order.
    public string GetText()
    {
        List<string> listText = new List<string>();
        foreach (IXUILabel label in m_listLabels)
        {
            if (!string.IsNullOrEmpty(label.GetText()))
            {
                listText.Add(label.GetText());
            }
        }
        return string.Join(" ", listText.ToArray());
    }

    public void SetIconSprite(string strSprite)
    {
        IXUISprite sprite = GetUIObject("Sprite_Icon") as IXUISprite;
        if (null != sprite)
        {
            sprite.SetSprite(strSprite);
        }
    }

    public void SetIconSprite(string strSprite, string strAtlas)
    {
        IXUISprite sprite = GetUIObject("Sprite_Icon") as IXUISprite;
        if (null != sprite)
        {
            sprite.SetSprite(strSprite, strAtlas);
        }
    }

    public void SetIconTexture(string strTexture)
    {
        IXUIPicture picture = GetUIObject("Texture_Icon") as IXUIPicture;
        if (null != picture)
        {
            picture.SetTexture(strTexture);
        }
    }

    public void SetTextureIcon(Texture tex)
    {
        XUIPicture picture = GetUIObject("Texture_Icon") as XUIPicture;
        if (null != picture)
        {
            picture.SetURLTexture(tex);
        }
    }

    public void SetIconTextureAlpha(float alpha)
    {
        IXUIPicture picture = GetUIObject("Texture_Icon") as IXUIPicture;
        if (null != picture)
        {
            picture.Alpha = alpha;
        }
    }

    // Empties what the item shows and the data it carries.
    public void Clear()
    {
        foreach (IXUILabel label in m_listLabels)
        {
            label.SetText(string.Empty);
        }
        foreach (IXUIPicture picture in m_listPictures)
        {
            picture.Clear();
        }
        m_strTip = string.Empty;
        Id = 0;
        UId = 0;
        DataType = 0;
        Data = null;
    }

    public void SetTip(string strTip)
    {
        m_strTip = strTip ?? string.Empty;
    }

    public void SetColor(Color color)
    {
        foreach (IXUILabel label in m_listLabels)
        {
            label.Color = color;
        }
    }

    public void SetQuality(int nQuality)
    {
        m_nQuality = nQuality;
        IXUISprite sprite = GetUIObject("Sprite_Quality") as IXUISprite;
        if (null != sprite)
        {
            sprite.SetSpriteByQuality(nQuality);
        }
    }

    public void SetEnableSelect(bool bEnable)
    {
        m_bEnableSelect = bEnable;
    }

    public void SetEnable(bool bEnable)
    {
        m_bEnable = bEnable;
        foreach (IXUIButton button in m_listButtons)
        {
            button.SetEnable(bEnable);
        }
    }

    void OnClick()
    {
        if (null != ParentList)
        {
            ParentList.OnItemClick(this);
        }
    }

    void OnSelect(bool selected)
    {
        if (selected && null != ParentList)
        {
            ParentList.OnItemSelect(this);
        }
    }

    void OnDoubleClick()
    {
        if (null != ParentList)
        {
            ParentList.OnItemDoubleClick(this);
        }
    }

    void OnTooltip(bool show)
    {
        if (show && null != ParentList)
        {
            ParentList.ShowItemTips(this);
        }
    }
}
