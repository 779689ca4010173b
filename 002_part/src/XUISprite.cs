/*
 * Wraps an NGUI UISprite and an optional UISpriteAnimation, both looked up on the same object in
 * Init. Every member checks those references and does nothing, or returns false or a default, when
 * they are missing. The two-argument SetSprite asks the shared XUITool instance to load an atlas
 * and caches the sprite name, which OnLoadAtlasFinished applies once the atlas arrives. NGUI
 * click, press and drag messages go to one registered handler each, and a handler that returns
 * true marks the event as processed through XUITool.IsEventProcessed.
 */
using UnityEngine;
using Game.UI.UICommon;
using AssetBundles; 

[AddComponentMenu("XUI/XUISprite")]
public class XUISprite : XUIObject, IXUISprite
{
    /// <summary>
    /// Null when there is no sprite or the sprite has no atlas; otherwise the XUIAtlas component on
    /// the atlas's game object, which is also null if that object has none.
    /// </summary>
    public IXUIAtlas uiAtlas
    {
        get
        {
            if (null != m_uiSprite)
            {
                if (null == m_uiSprite.atlas)
                {
                    return null;
                }

                return m_uiSprite.atlas.GetComponent<XUIAtlas>();
            }

            return null;
        }
    }

    /// <summary>
    /// Reads as 0 and ignores writes when no UISprite was found in Init.
    /// </summary>
    public float Alpha
    {
        get
        {
            if (null != m_uiSprite)
            {
                return m_uiSprite.alpha;
            }

            return 0;
        }

        set
        {
            if (null != m_uiSprite)
            {
                m_uiSprite.alpha = value;
            }
        }
    }

    /// <summary>
    /// Reads as white and ignores writes when there is no UISprite.
    /// </summary>
    public Color Color
    {
        get
        {
            if (null != m_uiSprite)
            {
                return m_uiSprite.color;
            }

            return Color.white;
        }

        set
        {
            if (null != m_uiSprite)
            {
                m_uiSprite.color = value;
            }
        }
    }

    /// <summary>
    /// Returning true only means the load task was queued, because the atlas and the cached name
    /// are applied later in OnLoadAtlasFinished; if this is called again before that, the callback
    /// uses the latest cached name.
    /// </summary>
    public bool SetSprite(string strSprite, string strAtlas)
    {
        if (null == m_uiSprite)
        {
            return false;
        }

        //绑定一个异步回调，当图集镜像加载成功后设置Sprite名字
        XUITool.Instance.AddLoadTask(strAtlas, OnLoadAtlasFinished);

        m_spriteNameCached = strSprite;

        return true;
    }

    /// <summary>
    /// A null result is dropped silently, while a loaded object that is not a UIAtlas is logged as
    /// an error and ignored.
    /// </summary>
    void OnLoadAtlasFinished(Object obj)
    {
        if (null == obj)
            return;

        UIAtlas uiAtlas =  obj as UIAtlas;
        if (null == uiAtlas)
        {
            Debug.LogError("null == uiAtlas");
            return;
        }
        if (null != m_uiSprite)
        {
            m_uiSprite.atlas = uiAtlas;
            m_uiSprite.spriteName = m_spriteNameCached;
        }
    }
    

    /// <summary>
    /// Changes only the sprite name within the current atlas.
    /// </summary>
    public bool SetSprite(string strSpriteName)
    {
        // A sprite without a UISprite (a development-mode placeholder) keeps the name, as a label keeps its text.
        m_spriteNameCached = strSpriteName;
        if (null == m_uiSprite)
        {
            return false;
        }
        m_uiSprite.spriteName = strSpriteName;

        return true;
    }

    public bool SetSpriteByQuality(int quality)
    {
        return SetSprite(Game.Function.GetQualitySprite(quality));
    }

    /// <summary>
    /// Reset runs before enabling, so a replay starts over instead of resuming from where StopFlash
    /// left it.
    /// </summary>
    public bool PlayFlash(bool bLoop)
    {
        if (null == m_uiSpriteAnimation)
        {
            return false;
        }

        m_uiSpriteAnimation.loop = bLoop;

        m_uiSpriteAnimation.Reset();
        m_uiSpriteAnimation.enabled = true;

        return true;
    }

    /// <summary>
    /// Only disables the animation component, so the sprite keeps whatever frame it showed last.
    /// </summary>
    public bool StopFlash()
    {
        if (null == m_uiSpriteAnimation)
        {
            return false;
        }
        m_uiSpriteAnimation.enabled = false;

        return true;
    }

    /// <summary>
    /// Only the collider is toggled, so the sprite stays drawn but no longer takes UI hits; a
    /// missing collider is ignored.
    /// </summary>
    public void SetEnable(bool bEnable)
    {
        Collider collider = gameObject.GetComponent<Collider>();
        if (null != collider)
            collider.enabled = bEnable;
    }

    /// <summary>
    /// Each Register method replaces any earlier handler, and passing null removes it.
    /// </summary>
    public void RegisterSpriteClickEventHandler(SpriteClickEventHandler eventHandler)
    {
        m_spriteClickEventHandler = eventHandler;
    }

    public void RegisterSpritePressEventHandler(SpritePressEventHandler eventHandler)
    {
        m_spritePressEventHandler = eventHandler;
    }

    public void RegisterSpriteDragEventHandler(SpriteDragEventHandler eventHandler)
    {
        m_spriteDragEventHandler = eventHandler;
    }

    /// <summary>
    /// NGUI invokes this by message name when the sprite's collider is clicked.
    /// </summary>
    private void OnClick()
    {
        if (null != m_spriteClickEventHandler)
        {
            //注意:事件截取标记的赋值要放在需要屏蔽的逻辑之前
            //事件截取标记用于透传控制
            if (m_spriteClickEventHandler(this))
            {
                XUITool.IsEventProcessed = true;
            }
        }
    }

    /// <summary>
    /// The base press handling always runs first, whether or not a handler is registered.
    /// </summary>
    protected override void OnPress(bool isPressed)
    {
        base.OnPress(isPressed);
        if (null != m_spritePressEventHandler)
        {
            if (m_spritePressEventHandler(isPressed))
            {
                XUITool.IsEventProcessed = true;
            }
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (null != m_spriteDragEventHandler)
        {
            //注意:事件截取标记的赋值要放在需要屏蔽的逻辑之前
            //事件截取标记用于透传控制
            if (m_spriteDragEventHandler(delta))
            {
                XUITool.IsEventProcessed = true;
            }
        }
    }

    /// <summary>
    /// Must run before the other members are useful. A missing UISprite is logged unless the object
    /// is named UIProtectionName, and the animation is optional and may stay null.
    /// </summary>
    public override void Init()
    {
        base.Init();

        m_uiSprite = gameObject.GetComponent<UISprite>();
        if (null == m_uiSprite && UIProtectionName != this.transform.name)
        {
            Debug.LogError("null == m_uiSprite");
        }

        m_uiSpriteAnimation = gameObject.GetComponent<UISpriteAnimation>();
    }

    /// <summary>
    /// Taken from the transform's local scale, not from the sprite's pixel size.
    /// </summary>
    public override Vector2 RelativeSize
    {
        get
        {
            return new Vector2(transform.localScale.x, transform.localScale.y);
        }
    }

    /// <summary>
    /// Without a UISprite, the name last set.
    /// </summary>
    public string spriteName
    {
        get
        {
            if (null != m_uiSprite)
            {
                return m_uiSprite.spriteName;
            }

            return m_spriteNameCached;
        }
    }

    UISprite m_uiSprite = null;
    UISpriteAnimation m_uiSpriteAnimation = null;

    SpriteClickEventHandler m_spriteClickEventHandler = null;
    SpritePressEventHandler m_spritePressEventHandler = null;
    SpriteDragEventHandler m_spriteDragEventHandler = null;
    string m_spriteNameCached = string.Empty;
}
