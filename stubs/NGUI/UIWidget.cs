// Stand-in of NGUI: UIWidget, the base of drawn widgets (colour, depth, material, panel, geometry fill); nothing is rendered.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    protected Material mMat;
    protected Color mColor = Color.white;
    protected int mDepth = 0;

    protected UIPanel mPanel;
    protected bool mChanged = true;

    public Color color
    {
        get { return mColor; }
        set { if (mColor != value) { mColor = value; mChanged = true; } }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = value; color = c; }
    }

    public int depth
    {
        get { return mDepth; }
        set { if (mDepth != value) { mDepth = value; mChanged = true; } }
    }

    public virtual Material material
    {
        get { return mMat; }
        set { if (mMat != value) { mMat = value; mChanged = true; } }
    }

    public virtual bool keepMaterial { get { return false; } }

    public UIPanel panel
    {
        get { if (mPanel == null) CreatePanel(); return mPanel; }
    }

    public virtual void MarkAsChanged() { mChanged = true; }

    // Looks for the panel in this object's parents; a widget without one gets a panel on its top object, as NGUI does.
    public void CreatePanel()
    {
        if (mPanel != null) return;
        Transform t = transform;
        Transform top = t;
        for (; t != null; t = t.parent)
        {
            mPanel = t.GetComponent<UIPanel>();
            if (mPanel != null) return;
            top = t;
        }
        mPanel = top.gameObject.AddComponent<UIPanel>();
    }

    protected virtual void OnEnable() { mChanged = true; }

    protected virtual void OnDisable() { }

    void Start()
    {
        OnStart();
        CreatePanel();
    }

    protected virtual void OnStart() { }

    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }
}
