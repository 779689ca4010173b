/*
 * Prefixes only a colour code to the amount. It sets that text again after the base setup and
 * shows the experience icon file when a picture exists.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    internal class ActionPointFlyTextManager : CommonFlyTextManager
    {
		public ActionPointFlyTextManager(IXUIList uiList)
            : base(uiList)
		{
		}

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
		{
            strText = DlgFlyText.ActionPointColor + strText;
            base.InitFlyText(flyText, strText, target);
            flyText.Label().SetText(strText);
			if (flyText.Picture != null)
			{
				flyText.Picture.SetTexture(Game.Data.Define.ExpIconFile);
			}
		}
    }
}
