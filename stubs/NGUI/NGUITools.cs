// Stand-in of NGUI: NGUITools, the helpers the game calls (hierarchy path, activation, layer, colour symbols).
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    // Path of names from the top object down, joined with '/'.
    public static string GetHierarchy(GameObject obj)
    {
        if (obj == null) return "";
        string path = obj.name;
        for (Transform t = obj.transform.parent; t != null; t = t.parent)
            path = t.name + "/" + path;
        return path;
    }

    public static Color ApplyPMA(Color c)
    {
        if (c.a != 1f)
        {
            c.r *= c.a;
            c.g *= c.a;
            c.b *= c.a;
        }
        return c;
    }

    // Length of the colour symbol at text[index]: "[rrggbb]" pushes a colour (8), "[-]" pops one (3); 0 when there is none.
    public static int ParseSymbol(string text, int index, List<Color> colors, bool premultiply)
    {
        int length = text.Length;
        if (index + 2 < length && text[index] == '[')
        {
            if (text[index + 1] == '-' && text[index + 2] == ']')
            {
                if (colors != null && colors.Count > 1) colors.RemoveAt(colors.Count - 1);
                return 3;
            }
            if (index + 7 < length && text[index + 7] == ']')
            {
                Color c = ParseColor(text, index + 1);
                if (c.a < 0f) return 0;
                if (colors != null)
                {
                    c.a = colors.Count > 0 ? colors[colors.Count - 1].a : 1f;
                    if (premultiply) c = ApplyPMA(c);
                    colors.Add(c);
                }
                return 8;
            }
        }
        return 0;
    }

    // Six hex digits at offset; alpha -1 when they are not hex.
    static Color ParseColor(string text, int offset)
    {
        int v = 0;
        for (int i = 0; i < 6; ++i)
        {
            int d = System.Uri.IsHexDigit(text[offset + i]) ? System.Uri.FromHex(text[offset + i]) : -1;
            if (d < 0) return new Color(0f, 0f, 0f, -1f);
            v = (v << 4) | d;
        }
        return new Color(((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f, 1f);
    }

    // Activating also activates every child; deactivating switches off the object alone.
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (state)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                t.gameObject.SetActive(true);
        }
        else
        {
            go.SetActive(false);
        }
    }

    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i)
            SetLayer(t.GetChild(i).gameObject, layer);
    }
}
