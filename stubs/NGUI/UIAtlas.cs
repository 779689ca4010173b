// Stand-in of NGUI: UIAtlas, the sprite sheet whose sprites a UISprite names.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
