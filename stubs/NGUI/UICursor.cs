// Stand-in of NGUI: UICursor, which keeps the sprite shown as the pointer.
using UnityEngine;

public class UICursor : MonoBehaviour
{
    public static UIAtlas atlas;
    public static string spriteName;

    public static void Set(UIAtlas a, string sprite)
    {
        atlas = a;
        spriteName = sprite;
    }
}
