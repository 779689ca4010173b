// Stand-in of NGUI: UILabel, a widget that keeps its text and effect (outline/shadow) colour.
using UnityEngine;

public class UILabel : UIWidget
{
    UIFont mFont;
    string mText = "";
    Color mEffectColor = Color.black;

    public string text
    {
        get { return mText; }
        set
        {
            string v = value ?? "";
            if (mText != v) { mText = v; MarkAsChanged(); }
        }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { if (mEffectColor != value) { mEffectColor = value; MarkAsChanged(); } }
    }

    public UIFont font
    {
        get { return mFont; }
        set { if (mFont != value) { mFont = value; MarkAsChanged(); } }
    }
}
