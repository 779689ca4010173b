/*
 * A scene-wide singleton that bridges NGUI's static UICamera state and game code. Awake publishes
 * the instance and makes this object UICamera's generic event handler, so OnClick and OnPress
 * receive UI events and pass them, with the pressed object's hierarchy path, to the registered
 * IXUIEventHandler. Asset loading goes through add and remove callbacks set from outside. The
 * class also wraps NGUITools activation and layer helpers, hover and touch queries, and label
 * localisation by child path. Instance stays null until Awake runs, so callers such as
 * XUISprite.SetSprite depend on this component being in the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI.UICommon;
using AssetBundles;

[AddComponentMenu("XUI/ZZZ/XUITool")]
public class XUITool : MonoBehaviour, IXUITool
{
    /// <summary>
    /// UICamera sends events that hit no collider to this fall-through object.
    /// </summary>
    public void SetUIEventFallThrough(GameObject obj)
    {
        UICamera.fallThrough = obj;
    }

    public void SetUIEventGenericHandler(IXUIEventHandler uiEventHandler)
    {
        m_uiEventHandler = uiEventHandler;
    }

    /// <summary>
    /// Replaces the handler set in Awake, after which this component no longer receives the copied
    /// events through OnClick and OnPress.
    /// </summary>
    public void SetUIEventGenericTarget(GameObject obj)
    {
        UICamera.genericEventHandler = obj;
    }

    public void SetUITipEventHandler(ShowTipsEventHandler eventHandler)
    {
        m_showTipEventHandler = eventHandler;
    }

    void Awake()
    {
        s_instance = this;

        UICamera.genericEventHandler = this.gameObject;

        // The parent must exist or this throws. If the parent has no UIRoot, ManualHeight falls
        // back to 1536.
        m_uiRootComponent = this.transform.parent.gameObject.GetComponent<UIRoot>();
    }

    public GameObject HoveredObject
    {
        get
        {
            // Hovering over the generic handler object itself is reported as no hover.
            if (UICamera.hoveredObject == UICamera.genericEventHandler)
            {
                return null;
            }

            return UICamera.hoveredObject;
        }
    }

    public int ManualHeight
    {
        get
        {
            if (null != m_uiRootComponent)
            {
                return m_uiRootComponent.manualHeight;
            }

            return 1536;
        }
    }

    public ShowTipsEventHandler TipsEventHandler
    {
        get
        {
            return m_showTipEventHandler;
        }
    }

    void OnClick()
    {
        if (null != m_uiEventHandler)
        {
            // The path of the object pressed by the current touch identifies the click target for
            // the game handler.
            string strName = NGUITools.GetHierarchy(UICamera.currentTouch.pressed);           
            m_uiEventHandler.OnClick(strName);
        }
    }

    void OnPress(bool bPressdown)
    {
        if (null != m_uiEventHandler)
        {
            // OnPress gets both press and release, while OnPressed is called only on press-down
            // and also gets the pressed object's path.
            m_uiEventHandler.OnPress(bPressdown);
            if (true == bPressdown)
            {
                string strName = NGUITools.GetHierarchy(UICamera.currentTouch.pressed);
                m_uiEventHandler.OnPressed(strName);
            }
        }
    }

    /// <summary>
    /// Static and stored in UICamera, so XUISprite and any other caller share one flag.
    /// </summary>
    public static bool IsEventProcessed
    {
        get
        {
            return UICamera.bEventProcessed;
        }

        set
        {
            UICamera.bEventProcessed = value;
        }
    }

    public bool IsInputHasFocus
    {
        get
        {
            return UICamera.inputHasFocus;
        }
    }

    public void SetActive(GameObject obj, bool state)
    {
        SetActive(obj, state, false);
    }

    /// <summary>
    /// bRecurse chooses NGUITools.SetActive, which also applies the state to children, over
    /// SetActiveSelf, which changes only this object.
    /// </summary>
    public void SetActive(GameObject obj, bool state, bool bRecurse)
    {
        if (bRecurse)
        {
            NGUITools.SetActive(obj, state);
        }
        else
        {
            NGUITools.SetActiveSelf(obj, state);
        }
    }

    public void SetLayer(GameObject go, int layer)
    {
        NGUITools.SetLayer(go, layer);
    }

    public void SetAddLoadTaskEventHandler(AddLoadTaskEventHandler eventHandler)
    {
        m_eventHandlerAddLoadTask = eventHandler;
    }

    public void SetRemoveLoadTaskEventHandler(RemoveLoadTaskEventHandler eventHandler)
    {
        m_eventHandlerRemoveLoadTask = eventHandler;
    }

    /// <summary>
    /// Returns whatever id the registered loader gives, or 0 with an error log when no loader is
    /// set.
    /// </summary>
    public uint AddLoadTask(string strUIFile, System.Action<Object> eventHandler)
    {
        if (null != m_eventHandlerAddLoadTask)
        {
            return m_eventHandlerAddLoadTask(strUIFile, eventHandler);
        }

        Debug.LogError("null == m_eventHandlerLoadUIAsyn");
        return 0;
    }

    public void RemoveLoadTask(uint taskId, System.Action<Object> eventHandler)
    {
        if (null != m_eventHandlerRemoveLoadTask)
        {
            // Does nothing when no remove handler is set.
            m_eventHandlerRemoveLoadTask(taskId, eventHandler);
        }
    }

    void OnLoadAtlasFinished(Object obj)
    {
        UIAtlas uiAtlas = obj as UIAtlas;
        if (null == uiAtlas)
        {
            Debug.LogError("null == uiAtlas");
            return;
        }

        UICursor.Set(uiAtlas, m_spriteNameCached);
    }

    public void SetCursor(string strSpriteName)
    {
    }

    public void SetCursor(string strSprite, string strAtlas)
    {
    }

    /// <summary>
    /// Returns the same cached wrapper each time. Its properties read UICamera.currentTouch live,
    /// so they show the touch at the moment of reading. The result is null when there is no current
    /// touch at the moment of the call.
    /// </summary>
    public IXMouseOrTouch GetMouseOrTouch()
    {
        if (m_mouseOrTouch.Validate)
        {
            return m_mouseOrTouch;
        }
        return null;
    }

    public Camera GetUICamera()
    {
        return UICamera.currentCamera;
    }

    public string GetHierarchy(GameObject obj)
    {
        return NGUITools.GetHierarchy(obj);
    }

    private static XUITool s_instance = null;

    public static XUITool Instance
    {
        get
        {
            return s_instance;
        }
    }

    public void Play(Animation anim, AnimDirection direction, System.EventHandler onFinish)
    {
        ActiveAnimation.Play(anim, direction, onFinish);
    }

    /// <summary>
    /// True when any touch, and then any mouse pointer, is over an object that is not null, not the
    /// fall-through object and not tagged "GameController".
    /// </summary>
    public bool IsAnyTouchInUI()
    {
        foreach (KeyValuePair<int, UICamera.MouseOrTouch> pair in UICamera.mTouches)
        {
            if (pair.Value.current != UICamera.fallThrough && null != pair.Value.current && "GameController" != pair.Value.current.tag)
            {
                return true;
            }
        }

        foreach (UICamera.MouseOrTouch pair in UICamera.mMouse)
        {
            if (pair.current != UICamera.fallThrough && null != pair.current && "GameController" != pair.current.tag)
            {
                return true;
            }
        }

        return false;
    }

    public void OnUIListItemAdd(IXUIListItem uiListItem)
    {
        if (null != m_uiEventHandler)
        {
            m_uiEventHandler.OnUIObjectAdd(uiListItem);
        }
    }

    /// <summary>
    /// Each key is a Transform.Find path relative to gameObject, for example "Panel/Title". Missing
    /// children and children without a UILabel are skipped, and null or empty input returns at
    /// once.
    /// </summary>
    public void Localize(GameObject gameObject, Dictionary<string, string> localStrings)
    {
        if (null == gameObject || null == localStrings || localStrings.Count == 0)
        {
            return;
        }

        foreach (var pair in localStrings)
        {
            Transform tfTemp = gameObject.transform.Find(pair.Key);

            if (null == tfTemp)
            {
                continue;
            }

            UILabel uiLabel = tfTemp.GetComponent<UILabel>();

            if (null == uiLabel)
            {
                continue;
            }

            uiLabel.text = pair.Value;
        }        
    }

    AddLoadTaskEventHandler m_eventHandlerAddLoadTask;
    RemoveLoadTaskEventHandler m_eventHandlerRemoveLoadTask;
    IXUIEventHandler m_uiEventHandler = null;
    ShowTipsEventHandler m_showTipEventHandler = null;

    UIRoot m_uiRootComponent = null;

    string m_spriteNameCached = string.Empty;
    XMouseOrTouch m_mouseOrTouch = new XMouseOrTouch();  //缓存避免gc

    // The object whose collider NGUI's raycast hits at a screen position, or null.
    public GameObject GetScreenRayCastObject(Vector3 inPos)
    {
        RaycastHit hit = new RaycastHit();
        return UICamera.Raycast(inPos, ref hit) ? hit.collider.gameObject : null;
    }

    public bool GetSpritePixelBound(GameObject obj, ref Bounds bound)
    {
        if (null == obj || null == obj.GetComponent<UISprite>())
        {
            return false;
        }
        bound = NGUIMath.CalculateAbsoluteWidgetBounds(obj.transform);
        return true;
    }

    public bool GetColliderBound(GameObject obj, ref Bounds bound)
    {
        if (null == obj || null == obj.collider)
        {
            return false;
        }
        bound = obj.collider.bounds;
        return true;
    }

    public float PixelSizeAdjustment
    {
        get { return null != m_uiRootComponent ? m_uiRootComponent.pixelSizeAdjustment : 1f; }
    }
}

/// <summary>
/// Every property except Validate dereferences UICamera.currentTouch, so Validate must be true when
/// they are read.
/// </summary>
public class XMouseOrTouch : IXMouseOrTouch
{
    public bool Validate
    {
        get
        {
            return !(UICamera.currentTouch == null);
        }
    }

    public Vector2 Pos
    {
        get
        {
            return UICamera.currentTouch.pos;
        }
    }

    public Vector2 Delta
    {
        get
        {
            return UICamera.currentTouch.delta;
        }
    }

    public Vector2 TotalDelta
    {
        get
        {
            return UICamera.currentTouch.totalDelta;
        }
    }

    public GameObject Current
    {
        get
        {
            return UICamera.currentTouch.current;
        }
    }

    public GameObject Pressed
    {
        get
        {
            return UICamera.currentTouch.pressed;
        }
    }

    public Camera PressedCam
    {
        get
        {
            return UICamera.currentTouch.pressedCam;
        }
    }
}
