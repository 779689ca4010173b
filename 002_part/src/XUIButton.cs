/*
 * Wraps an NGUI button so game code can register click, press and drag callbacks and switch an
 * enabled state. Init must run first, because it caches the UIButton, BoxCollider and caption
 * label that the other members read, and members skip their work when those are missing. Clicks
 * arrive as a message to OnButtonClick, while press and drag arrive through the NGUI event
 * methods. Any callback that returns true sets the shared XUITool.IsEventProcessed flag.
 */
using UnityEngine;

using UICommon = Game.UI.UICommon;

[AddComponentMenu("XUI/XUIButton")]
public class XUIButton : XUIObject, UICommon.IXUIObject, UICommon.IXUIButton
{
    UICommon.ButtonDragEventHandler m_buttonDragEventHandler = null;
    UICommon.ButtonClickEventHandler m_buttonClickEventHandler = null;
    UICommon.ButtonPressEventHandler m_buttonPressEventHandler = null;

    UIButton m_uiButton = null;
    BoxCollider m_boxCollider = null;
    UILabel m_uiLabel = null;
    bool m_bEnable = true;
    /// <summary>
    /// Holds the caption colour saved while the button is enabled, and restores it on re-enable; it
    /// stays white if no label or UIButton was found.
    /// </summary>
    Color m_Color = Color.white;
    
    void OnButtonClick()
    {
        // A disabled button drops clicks here, but the press and drag callbacks below are still
        // forwarded whatever the enabled state.
        if (false == m_bEnable)
        {
            return;
        }

        if (null != m_buttonClickEventHandler)
        {
            if (m_buttonClickEventHandler(this))
            {
                XUITool.IsEventProcessed = true;
            }
        }        
    }

    public void RegisterSpriteDragEventHandler(UICommon.ButtonDragEventHandler eventHandler)
    {
        m_buttonDragEventHandler = eventHandler;
    }


    protected override void OnPress(bool isPressed)
    {
        base.OnPress(isPressed);
        if (null != m_buttonPressEventHandler)
        {
            if (m_buttonPressEventHandler(isPressed))
            {
                XUITool.IsEventProcessed = true;
            }
        }
    }

    protected void OnDrag(Vector2 delta)
    {
        if (null != m_buttonDragEventHandler)
        {
            if (m_buttonDragEventHandler(delta))
            {
                XUITool.IsEventProcessed = true;
            }
        }        
    }

    public override Vector2 RelativeSize
    {
        get
        {
            Vector2 result = Vector2.zero;
            if (null != m_boxCollider)
            {
                // Multiplies the collider size by this transform's own scale. For example, a 100
                // by 40 collider at local scale 1 under a parent scaled 0.5 gives 100 by 40 here,
                // but 50 by 20 from RealSize, which uses the world scale.
                result.x = m_boxCollider.size.x * transform.localScale.x;
                result.y = m_boxCollider.size.y * transform.localScale.y;
            }
            return result;
        }
    }

    public override Vector2 RealSize
    {
        get
        {
            Vector2 result = Vector2.zero;
            if (null != m_boxCollider)
            {
                result.x = m_boxCollider.size.x * transform.lossyScale.x;
                result.y = m_boxCollider.size.y * transform.lossyScale.y;
            }
            return result;
        }
    }

    public override void Init()
    {
        base.Init();
        this.m_uiButton = this.GetComponent<UIButton>();
        this.m_boxCollider = this.GetComponent<BoxCollider>();
        this.m_uiLabel = this.GetComponentInChildren<UILabel>();
        if (null == this.m_uiLabel)
        {
            // GetComponentInChildren only finds active objects, so an inactive direct child named
            // Label is still found here by name lookup.
            Transform tLabel = this.transform.FindChild("Label");
            if (null != tLabel)
            {
                this.m_uiLabel = tLabel.GetComponent<UILabel>();
            }
        }
    }

    public void SetCaption(string strText)
    {
        if (null != this.m_uiLabel)
        {
            this.m_uiLabel.text = strText;
        }
    }

    public void SetEnable(bool bEnable)
    {
        if (this.m_bEnable == bEnable)
        {
            return;
        }
        this.m_bEnable = bEnable;
        if (null != this.m_uiButton)
        {
            // The colour is read before isEnabled is switched off, so the stored value is the
            // normal caption colour and not the grey applied below.
            if(this.m_uiButton.isEnabled && this.m_uiLabel != null)
                this.m_Color = this.m_uiLabel.color;
            this.m_uiButton.isEnabled = bEnable;
        }
        Color color = bEnable ? this.m_Color : Color.grey;
        if (null != this.m_uiLabel)
        {
            this.m_uiLabel.color = color;
        }
    }
    public void RegisterClickEventHandler(UICommon.ButtonClickEventHandler funCallBack)
    {
        UIButtonMessage messageCallBack = GetComponent<UIButtonMessage>();
        if (null == messageCallBack)
        {
            messageCallBack = this.gameObject.AddComponent<UIButtonMessage>();
            // The method name is only set on a newly added component; a UIButtonMessage that
            // already exists keeps its own setting.
            messageCallBack.functionName = "OnButtonClick";
        }
        this.m_buttonClickEventHandler = funCallBack;
    }

    public void RegisterPressEventHandler(UICommon.ButtonPressEventHandler eventHandler)
    {
        m_buttonPressEventHandler = eventHandler;
    }

    public void RegisterDragEventHandler(UICommon.ButtonDragEventHandler handler)
    {
        m_buttonDragEventHandler = handler;
    }

 
    public bool IsEnable()
    {
        return this.m_bEnable;
    }
}
