/*
 * A texture shown by name or by a loaded Texture. The state (texture, UV rectangle, colour) is kept
 * on the control; clicks arrive as NGUI's OnClick message.
 */
using UnityEngine;
using Game.UI.UICommon;

[AddComponentMenu("XUI/XUIPicture")]
public class XUIPicture : XUIObject, IXUIPicture
{
    private PictureClickEventHandler m_pictureClickEventHandler = null;
    private Rect m_uvRect = new Rect(0f, 0f, 1f, 1f);
    private Color m_color = Color.white;
    private string m_strTexture = string.Empty;
    private Texture m_texture = null;

    // What Data of the picture's owner holds, as list items use it.
    public int DataType { get; set; }

    public Rect UVRect
    {
        get { return m_uvRect; }
        set { m_uvRect = value; }
    }

    public float Alpha
    {
        get { return m_color.a; }
        set { m_color.a = value; }
    }

    public Color Color
    {
        get { return m_color; }
        set { m_color = value; }
    }

    public string TextureName
    {
        get { return m_strTexture; }
    }

    public Texture texture
    {
        get { return m_texture; }
    }

    public void SetTexture(string strTexture)
    {
        m_strTexture = strTexture ?? string.Empty;
        m_texture = string.IsNullOrEmpty(m_strTexture) ? null : Resources.Load(m_strTexture) as Texture;
    }

    // A texture the caller loaded itself (e.g. from a URL).
    public void SetURLTexture(Texture tex)
    {
        m_texture = tex;
        m_strTexture = null != tex ? tex.name : string.Empty;
    }

    public void Clear()
    {
        m_strTexture = string.Empty;
        m_texture = null;
    }

    public void RegisterPictureClickEventHandler(PictureClickEventHandler eventHandler)
    {
        m_pictureClickEventHandler = eventHandler;
    }

    void OnClick()
    {
        if (null != m_pictureClickEventHandler && m_pictureClickEventHandler(this))
        {
            XUITool.IsEventProcessed = true;
        }
    }
}
