/*
 * Binds the fog dialog's one sprite, found under the child name Sprite_Fog, to m_Sprite_Fog during
 * Init. A miss is logged, and when the UIFactory's IsHideUITest is true, HandleNullException fills
 * the empty field from SetNullUIObject.
 */
using Game.UI;
using UnityEngine;
using Core;
using Platform;




public class DlgFogBehaviour : Game.UI.UICommon.XUIPanel
{
	public Game.UI.UICommon.IXUISprite m_Sprite_Fog;

	public override void Init()
	{
		base.Init();
		Transform trans0= transform.FindChild("Sprite_Fog");		
		if (null != trans0)
		{
			m_Sprite_Fog = trans0.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
		}
		if (m_Sprite_Fog == null) {
			Debug.Log("Sprite_Fog is null!");
		}

		if (ServiceLocator<UIFactory>.GetInstance().IsHideUITest())
		{
			HandleNullException();
		}
	}

	public void HandleNullException()
	{
		if (m_Sprite_Fog == null) {
			Debug.LogWarning ("UI Resources and Code don't match! ------DlgFog : Sprite_Fog------ is null. ");
			m_Sprite_Fog = ServiceLocator<UIFactory>.GetInstance().SetNullUIObject("XUISprite") as Game.UI.UICommon.IXUISprite;
		}

	}

}
