// Stand-in of NGUI: UIDrawCall, here only for its clipping modes (nothing is drawn).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None,
        HardClip,
        AlphaClip,
        SoftClip,
    }
}
