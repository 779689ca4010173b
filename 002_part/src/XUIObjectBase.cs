/*
 * Base component of every X control and panel: the IXUIObject contract on a MonoBehaviour. The
 * visible state is the GameObject's own active flag, and GetUIObject finds a child control by name.
 */
using UnityEngine;

using UICommon = Game.UI.UICommon;

public abstract class XUIObjectBase : MonoBehaviour, UICommon.IXUIObject
{
    // Name of the object that carries the development-mode placeholder controls.
    public const string UIProtectionName = "UIProtection";

    private UICommon.IXUIObject m_parent = null;
    private bool m_bMouseIn = false;

    public UICommon.IXUIObject parent
    {
        get { return m_parent; }
        set { m_parent = value; }
    }

    public virtual Vector2 RelativeSize { get { return Vector2.zero; } }

    public virtual Vector2 RealSize { get { return Vector2.zero; } }

    public virtual bool IsVisible()
    {
        return gameObject.activeSelf;
    }

    public virtual void SetVisible(bool bVisible)
    {
        gameObject.SetActive(bVisible);
    }

    public virtual void OnFocus()
    {
    }

    public virtual void Init()
    {
    }

    public virtual void _Update()
    {
    }

    // A control NGUI can hit (one with a collider) can take the controller focus.
    public virtual bool IsFocusable
    {
        get { return null != gameObject.collider; }
    }

    public virtual bool IsMouseIn()
    {
        return m_bMouseIn;
    }

    // NGUI sends OnHover when the pointer enters or leaves the collider.
    protected virtual void OnHover(bool isOver)
    {
        m_bMouseIn = isOver;
    }

    public virtual UICommon.IXUIObject GetUIObject(string strName)
    {
        Transform child = transform.Find(strName);
        return null == child ? null : child.GetComponent<XUIObjectBase>();
    }
}
