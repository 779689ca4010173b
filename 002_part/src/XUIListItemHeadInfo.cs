/*
 * Finds eight named child objects of this list item once at setup and stores each one's UI
 * component behind an interface. Read-only properties then hand those components to other code,
 * which fills in the name, server, titles, VIP and monster markers, health bar and title image.
 * Init must run before any property is read, because each property only returns its field. If a
 * child is missing, or its component does not implement the expected interface, the field stays
 * unset and a message names it, so callers should expect null.
 */
using UnityEngine;
using Game.UI.UICommon;

public class XUIListItemHeadInfo : XUIListItem, IXUIListItemHeadInfo
{
    /// <summary>
    /// Each of these fields is filled by Init from the child object with the matching name.
    /// </summary>
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_Server;
    public IXUILabel m_Label_Title;
    public IXUILabel m_Label_VipTitle;
    public IXUIProgress m_ProgressBar_Hp;
    public IXUIPicture m_Texture_Title;
    public IXUISprite m_Sprite_Vip;
    public IXUISprite m_Sprite_Monster;
    public IXUILabel m_Label_MarryTitle;
    public IXUIGroup m_Group_NewTitle;
    public IXUILabel m_Label_NewTitle;
    public IXUIPicture m_Texture_L;
    public IXUIPicture m_Texture_VIP;

    /// <summary>
    /// Every lookup follows one pattern: find the child by name, fetch the component by its
    /// type-name string, then cast with as. The cast yields null instead of throwing when the type
    /// does not match. The field is assigned only when the child exists, so an earlier value
    /// survives a missing child, and no message is logged then.
    /// </summary>
    public override void Init()
    {
        base.Init();

        Transform trans;
        trans = transform.FindChild("Label_Name");
        if (null != trans)
        {
            m_Label_Name = trans.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Name)
        {
            Debug.Log("Label_Name is null!");
        }

        trans = transform.FindChild("Label_Server");
        if (null != trans)
        {
            m_Label_Server = trans.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Server)
        {
            Debug.Log("Label_Server is null!");
        }

        trans = transform.FindChild("Label_Title");
        if (null != trans)
        {
            m_Label_Title = trans.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Title)
        {
            Debug.Log("Label_Title is null!");
        }

        // The child here is named Label_VIP, while the field and the log message use VipTitle.
        trans = transform.FindChild("Label_VIP");
        if (null != trans)
        {
            m_Label_VipTitle = trans.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_VipTitle)
        {
            Debug.Log("Label_VipTitle is null!");
        }

        trans = transform.FindChild("ProgressBar_Hp");
        if (null != trans)
        {
            m_ProgressBar_Hp = trans.GetComponent("XUIProgress") as IXUIProgress;
        }
        if (null == m_ProgressBar_Hp)
        {
            Debug.Log("ProgressBar_Hp is null!");
        }

        trans = transform.FindChild("Texture_Title");
        if (null != trans)
        {
            m_Texture_Title = trans.GetComponent("XUIPicture") as IXUIPicture;
        }
        if (null == m_Texture_Title)
        {
            Debug.Log("Texture_Title is null!");
        }

        trans = transform.FindChild("Sprite_VIP");
        if (null != trans)
        {
            m_Sprite_Vip = trans.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_Sprite_Vip)
        {
            Debug.Log("Sprite_Vip is null!");
        }

        trans = transform.FindChild("Sprite_Monster");
        if (null != trans)
        {
            m_Sprite_Monster = trans.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_Sprite_Monster)
        {
            Debug.Log("Sprite_Monster is null!");
        }

        m_Label_MarryTitle = FindChildComponent("Label_MarryTitle", "XUILabel") as IXUILabel;
        m_Group_NewTitle = FindChildComponent("Group_NewTitle", "XUIGroup") as IXUIGroup;
        m_Label_NewTitle = FindChildComponent("Label_NewTitle", "XUILabel") as IXUILabel;
        m_Texture_L = FindChildComponent("Texture_L", "XUIPicture") as IXUIPicture;
        m_Texture_VIP = FindChildComponent("Texture_VIP", "XUIPicture") as IXUIPicture;
    }

    // Same lookup as above for the children that IXUIListItemHeadInfo also names.
    private Component FindChildComponent(string name, string type)
    {
        Transform trans = transform.FindChild(name);
        Component comp = (null != trans) ? trans.GetComponent(type) : null;
        if (null == comp)
        {
            Debug.Log(name + " is null!");
        }
        return comp;
    }

    /// <summary>
    /// Adds no per-frame work beyond the base update.
    /// </summary>
    public override void _Update()
    {
        base._Update();
    }

    /// <summary>
    /// Null until Init finds the Label_Name child.
    /// </summary>
    public IXUILabel LabelName
    {
        get
        {
            return m_Label_Name;
        }
    }

    public IXUILabel LableServerName
    {
        get
        {
            return m_Label_Server;
        }
    }
	
	public IXUILabel Label_Title
	{
		get
		{
			return m_Label_Title;
		}
	}

	public IXUILabel Label_Vip
	{
		get
		{
			return m_Label_VipTitle;
		}
	}

    public IXUISprite Sprite_Vip
    {
        get
        {
            return m_Sprite_Vip;
        }
    }

    public IXUISprite Sprite_Monster
    {
        get
        {
            return m_Sprite_Monster;
        }
    }

    /// <summary>
    /// Null if the ProgressBar_Hp child lacks a component implementing IXUIProgress.
    /// </summary>
    public IXUIProgress ProgressHp
    {
        get
        {
            return m_ProgressBar_Hp;
        }
    }

    public IXUIPicture Texture_Title
    {
        get
        {
            return m_Texture_Title;
        }
    }

    public IXUILabel Label_MarryTitle { get { return m_Label_MarryTitle; } }
    public IXUIGroup Group_NewTitle { get { return m_Group_NewTitle; } }
    public IXUILabel Label_NewTitle { get { return m_Label_NewTitle; } }
    public IXUIPicture Texture_L { get { return m_Texture_L; } }
    public IXUIPicture Texture_VIP { get { return m_Texture_VIP; } }
}
