// Stand-in of NGUI: UIFont with plain metrics (no glyph texture): a narrow glyph is half the size wide, a wide (CJK) glyph the full size, a line the size high.
using System.Collections.Generic;
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public enum SymbolStyle
    {
        None,
        Uncolored,
        Colored,
    }

    public Material material;
    public Font dynamicFont;
    public int size = 16;
    public bool premultipliedAlpha = false;

    // Asks the dynamic font for the glyphs of the text; the stand-in has no glyph texture to fill.
    public void Request(string text) { }

    static int Advance(char c, int size)
    {
        return c < 0x2E80 ? (size + 1) / 2 : size;
    }

    public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle, int size)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        int x = 0, maxX = 0, lines = 1;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            if (c == '\n')
            {
                ++lines;
                x = 0;
                continue;
            }
            if (encoding && c == '[')
            {
                int skip = NGUITools.ParseSymbol(text, i, null, false);
                if (skip > 0)
                {
                    i += skip - 1;
                    continue;
                }
            }
            x += Advance(c, size);
            if (x > maxX) maxX = x;
        }
        return new Vector2(maxX, lines * size);
    }

    // Number of characters from the start of the text that fit into the given width (colour symbols take no width).
    public int GetIndexForFixedLength(string text, int length, bool encoding, SymbolStyle symbolStyle, int size)
    {
        int x = 0;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            if (c == '\n') return i;
            if (encoding && c == '[')
            {
                int skip = NGUITools.ParseSymbol(text, i, null, false);
                if (skip > 0)
                {
                    i += skip - 1;
                    continue;
                }
            }
            x += Advance(c, size);
            if (x > length) return i;
        }
        return text.Length;
    }

    // Appends one quad (4 vertices, uvs, colours) per visible glyph, starting at (x, -y); colour symbols recolour unless bClearColor.
    public void Print(string text, Color color, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols,
        int x, int y, int size, bool bClearColor, bool bInUrl)
    {
        if (string.IsNullOrEmpty(text)) return;
        List<Color> colors = new List<Color>();
        colors.Add(color);
        int px = x, py = -y;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            if (c == '\n')
            {
                px = x;
                py -= size;
                continue;
            }
            if (c == '[')
            {
                int skip = NGUITools.ParseSymbol(text, i, bClearColor ? null : colors, premultipliedAlpha);
                if (skip > 0)
                {
                    i += skip - 1;
                    continue;
                }
            }
            int w = Advance(c, size);
            if (c != ' ')
            {
                Color32 col = colors[colors.Count - 1];
                verts.Add(new Vector3(px, py - size, 0f));
                verts.Add(new Vector3(px, py, 0f));
                verts.Add(new Vector3(px + w, py, 0f));
                verts.Add(new Vector3(px + w, py - size, 0f));
                uvs.Add(new Vector2(0f, 0f));
                uvs.Add(new Vector2(0f, 1f));
                uvs.Add(new Vector2(1f, 1f));
                uvs.Add(new Vector2(1f, 0f));
                for (int k = 0; k < 4; ++k) cols.Add(col);
            }
            px += w;
        }
    }
}
