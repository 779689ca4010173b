// Stand-in of NGUI: UIPanel, the parent of widgets with a panel alpha and a clip rectangle (centre x/y, width, height).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector4 clipRange = Vector4.zero;
}
