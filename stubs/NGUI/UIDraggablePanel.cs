// Stand-in of NGUI: UIDraggablePanel, which scrolls its panel by moving it and shifting the clip range the other way.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            cr.x -= relative.x;
            cr.y -= relative.y;
            panel.clipRange = cr;
        }
    }

    // The offset is given in world space; reached through SendMessage("MoveAbsolute").
    public void MoveAbsolute(Vector3 absolute)
    {
        Vector3 a = transform.InverseTransformPoint(absolute);
        Vector3 b = transform.InverseTransformPoint(Vector3.zero);
        MoveRelative(a - b);
    }
}
