/*
 * The X side of an NGUI atlas: XUISprite.uiAtlas finds it on the atlas object.
 */
using UnityEngine;
using Game.UI.UICommon;

public class XUIAtlas : MonoBehaviour, IXUIAtlas
{
}
