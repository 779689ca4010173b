// Stand-in of NGUI: UIRoot, the top of the UI with the screen height it is laid out for.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        PixelPerfect,
        FixedSize,
    }

    public Scaling scalingStyle = Scaling.PixelPerfect;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    // UI units per screen pixel: manualHeight over the screen height when fixed-size, else 1 within the height limits.
    public float pixelSizeAdjustment
    {
        get
        {
            int height = Mathf.Max(2, Screen.height);
            if (scalingStyle == Scaling.FixedSize) return (float)manualHeight / height;
            if (height < minimumHeight) return (float)minimumHeight / height;
            if (height > maximumHeight) return (float)maximumHeight / height;
            return 1f;
        }
    }
}
