// Stand-in of NGUI: UIScrollBar with a value and a bar size in 0..1; a user change of scrollValue calls onChange,
// SetValue and SetBarSize set them from code without it.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
    public delegate void OnScrollBarChange(UIScrollBar sb);

    public OnScrollBarChange onChange;

    float mScroll = 0f;
    float mSize = 1f;

    public float scrollValue
    {
        get { return mScroll; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mScroll == v) return;
            mScroll = v;
            if (onChange != null) onChange(this);
        }
    }

    public float barSize
    {
        get { return mSize; }
    }

    public void SetValue(float value) { mScroll = Mathf.Clamp01(value); }

    public void SetBarSize(float size) { mSize = Mathf.Clamp01(size); }
}
