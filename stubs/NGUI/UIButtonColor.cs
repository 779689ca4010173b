// Stand-in of NGUI: UIButtonColor, the button base whose enabled state is its collider's.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    bool mEnabled = true;

    public bool isEnabled
    {
        get { Collider col = GetComponent<Collider>(); return col != null ? col.enabled : mEnabled; }
        set
        {
            mEnabled = value;
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
        }
    }
}
