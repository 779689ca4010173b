/*
 * Keeps a growing string of rich-text fragments and the vertex, UV and colour geometry printed for
 * them, and hands that cached geometry to the widget on fill. Draw appends each fragment at a
 * given position through the font's Print, and Clear resets both text and buffers. Font assignment
 * and enable/disable register or remove a texture rebuild callback on a dynamic font. That
 * callback, like every MarkAsChanged call, only raises the parent rich text list's hasChanged
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Label widget displays text rendered using a specified font. The font can be either a UIFont (bitmap font) or a Unity's Dynamic Font.
/// </summary>
[AddComponentMenu("NGUI/UI/Rich Label")]
public class UIRichLabel : UIWidget
{
    /// <summary>
    /// MarkAsChanged dereferences this field, so it must be assigned before the font is set, before
    /// the label is enabled with a dynamic font, and before that font rebuilds its texture.
    /// </summary>
    public XUIRichTextList m_parentRichTextList = null;

    // Currently used font
    [SerializeField]
    private UIFont mFont;

    private string mText = string.Empty;

    // Variables used for caching geometry
    BetterList<Vector3> m_verts = new BetterList<Vector3>();
    /// <summary>
    /// Print fills these buffers together with m_verts, and OnFill reads all three by one index, so
    /// they must stay the same length.
    /// </summary>
    BetterList<Vector2> m_uvs = new BetterList<Vector2>();
    BetterList<Color32> m_cols = new BetterList<Color32>();

    /// <summary>
    /// Font used by the label.
    /// </summary>
    public UIFont font
    {
        get
        {
            return mFont;
        }
        set
        {
            if (mFont != value)
            {
                // If we already had a font, remove the texture callback from it
                if (mFont != null && mFont.dynamicFont != null)
                {
                    Font dynFont = mFont.dynamicFont;
                    // Removing with a new delegate instance works because delegate equality
                    // compares target and method, so the callback this label added earlier is the
                    // one taken off.
                    dynFont.textureRebuildCallback = (Font.FontTextureRebuildCallback)System.Delegate.Remove(dynFont.textureRebuildCallback, new Font.FontTextureRebuildCallback(this.MarkAsChanged));
                }

                mFont = value;
                material = (mFont != null) ? mFont.material : null;
                mChanged = true;

                if (mFont != null && mFont.dynamicFont != null)
                {
                    // Register a texture rebuild callback on the dynamic font
                    Font dynFont = mFont.dynamicFont;
                    dynFont.textureRebuildCallback = (Font.FontTextureRebuildCallback)System.Delegate.Combine(dynFont.textureRebuildCallback, new Font.FontTextureRebuildCallback(this.MarkAsChanged));

                    // Request characters for label at new font text
                    mFont.Request(mText);
                }

                MarkAsChanged();
            }
        }
    }

    public string text
    {
        get
        {
            return mText;
        }
        set
        {
            // Null and empty both become string.Empty. Neither branch marks the label changed or
            // touches the cached geometry, so redrawing is left to Draw or Clear.
            if (string.IsNullOrEmpty(value))
            {
                if (!string.IsNullOrEmpty(mText))
                {
                    mText = string.Empty;
                }
            }
            else if (mText != value)
            {
                mText = value;
                if (mFont != null)
                {
                    mFont.Request(value);
                }
            }
        }
    }

    /// <summary>
    /// Font material used by the font.
    /// </summary>

    override public bool keepMaterial { get { return true; } }
    override public Material material
    {
        get
        {
            return (mFont != null) ? mFont.material : null;
        }
    }

    /// <summary>
    /// Clear the text immediately.
    /// </summary>

    public void Clear()
    {
        mText = string.Empty;
        m_verts.Clear();
        m_uvs.Clear();
        m_cols.Clear();

        // Calls the widget's own change marking, because the override below only flags the parent
        // list.
        base.MarkAsChanged();
    }

    public override void MarkAsChanged()
    {
        // Want to rebuild before next draw.
        m_parentRichTextList.hasChanged = true;
    }

    public void Draw(int x, int y, string processedText, Color col, Color coledge, bool bClearColor, bool bInUrl)
    {
        if (null == mFont)
        {
            Debug.LogError("null == m_uiFont");
            return;
        }

        // Panel alpha is folded in only when a panel already exists, so the call that creates the
        // panel uses the colour as given. Example: an alpha of 0.8 with a panel alpha of 0.5 gives
        // 0.4.
        if (mPanel == null)
        {
            CreatePanel();
        }
        else
        {
            col.a *= mPanel.alpha;
        }

        // Premultiplying comes after the alpha scaling. The combined text is assigned before
        // Print, so the font is asked for the new fragment's glyphs first. Print appends to the
        // cached buffers, so fragments build up until Clear.
        if (mFont.premultipliedAlpha)
        {
            col = NGUITools.ApplyPMA(col);
        }

        // Combine contents + new contents
        text = mText + processedText;

        // Print the text into the buffers

        mFont.Print(processedText, col, m_verts, m_uvs, m_cols, x, y, mFont.size, bClearColor, bInUrl);

        base.MarkAsChanged();
    }

    /// <summary>
    /// Get the printed size of the specified string. The string may contain color codes.
    /// </summary>

    public Vector2 CalculatePrintedSize(string text)
    {
        if (null != mFont)
        {
            // Passes true for encoding, no symbol style and the font's own size; with no font the
            // size is zero.
            return mFont.CalculatePrintedSize(text, true, UIFont.SymbolStyle.None, mFont.size);
        }
        else
        {
            return Vector2.zero;
        }
    }

    public int GetIndexForFixedLength(string text, int length)
    {
        if (null != mFont)
        {
            // Uses the same settings as CalculatePrintedSize and returns 0 when no font is set.
            return mFont.GetIndexForFixedLength(text, length, true, UIFont.SymbolStyle.None, mFont.size);
        }
        return 0;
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

    protected override void OnStart()
    {
        // Requests glyphs for text that was assigned while the font was already set, before start.
        if (mFont != null)
        {
            mFont.Request(mText);
        }
    }

    protected override void OnEnable()
    {
        // Adding here and removing in OnDisable form a pair, as in the font setter, so only an
        // enabled label receives texture rebuild notices.
        if (mFont != null && mFont.dynamicFont != null)
        {
            Font dynFont = mFont.dynamicFont;
            dynFont.textureRebuildCallback = (Font.FontTextureRebuildCallback)System.Delegate.Combine(dynFont.textureRebuildCallback, new Font.FontTextureRebuildCallback(this.MarkAsChanged));
        }
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        if (mFont != null && mFont.dynamicFont != null)
        {
            Font dynFont = mFont.dynamicFont;
            dynFont.textureRebuildCallback = (Font.FontTextureRebuildCallback)System.Delegate.Remove(dynFont.textureRebuildCallback, new Font.FontTextureRebuildCallback(this.MarkAsChanged));
        }
        base.OnDisable();
    }
}
