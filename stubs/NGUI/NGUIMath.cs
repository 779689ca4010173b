// Stand-in of NGUI: NGUIMath, the bounds helper the game calls.
using UnityEngine;

public static class NGUIMath
{
    // World-space box around every widget under t; a widget covers its local unit square around its pivot (its size is its scale).
    public static Bounds CalculateAbsoluteWidgetBounds(Transform t)
    {
        UIWidget[] widgets = t.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(t.position, Vector3.zero);
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        foreach (UIWidget w in widgets)
        {
            for (int i = 0; i < 4; ++i)
            {
                Vector3 p = w.transform.TransformPoint(new Vector3(i < 2 ? -0.5f : 0.5f, (i & 1) == 0 ? -0.5f : 0.5f, 0f));
                min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
            }
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }
}
