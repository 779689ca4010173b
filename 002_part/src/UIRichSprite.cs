/*
 * Sprite counterpart of UIRichLabel: keeps the quads (icons and url underlines) that the parent rich
 * text list draws, and hands that cached geometry to the widget on fill. Clear resets the buffers.
 */
using UnityEngine;

[AddComponentMenu("NGUI/UI/Rich Sprite")]
public class UIRichSprite : UIWidget
{
    public XUIRichTextList m_parentRichTextList = null;

    [SerializeField]
    private UIAtlas mAtlas;

    BetterList<Vector3> m_verts = new BetterList<Vector3>();
    BetterList<Vector2> m_uvs = new BetterList<Vector2>();
    BetterList<Color32> m_cols = new BetterList<Color32>();

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set
        {
            if (mAtlas != value)
            {
                mAtlas = value;
                mChanged = true;
            }
        }
    }

    public void Clear()
    {
        m_verts.Clear();
        m_uvs.Clear();
        m_cols.Clear();
        base.MarkAsChanged();
    }

    // Square icon as high as the font.
    public void Draw(int x, int y, string spriteName, int size, Color col)
    {
        Draw(x, y, size, size, spriteName, col);
    }

    public void Draw(int x, int y, int nWidth, int nHeight, string spriteName, Color col)
    {
        if (null == mAtlas)
        {
            Debug.LogError("null == m_uiAtlas");
            return;
        }
        AddQuad(x, y, nWidth, nHeight, col);
    }

    // One pixel high line under a url.
    public void DrawLine(int x, int y, int length, Color col)
    {
        AddQuad(x, y, length, 1, col);
    }

    void AddQuad(int x, int y, int w, int h, Color col)
    {
        if (mPanel == null)
        {
            CreatePanel();
        }
        else
        {
            col.a *= mPanel.alpha;
        }
        Color32 c = col;
        m_verts.Add(new Vector3(x, -y - h, 0f));
        m_verts.Add(new Vector3(x, -y, 0f));
        m_verts.Add(new Vector3(x + w, -y, 0f));
        m_verts.Add(new Vector3(x + w, -y - h, 0f));
        m_uvs.Add(new Vector2(0f, 0f));
        m_uvs.Add(new Vector2(0f, 1f));
        m_uvs.Add(new Vector2(1f, 1f));
        m_uvs.Add(new Vector2(1f, 0f));
        for (int k = 0; k < 4; ++k) m_cols.Add(c);
        base.MarkAsChanged();
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        for (int i = 0; i < m_verts.size; ++i)
        {
            verts.Add(m_verts[i]);
            uvs.Add(m_uvs[i]);
            cols.Add(m_cols[i]);
        }
    }
}
