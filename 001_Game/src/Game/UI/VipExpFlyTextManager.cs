/*
 * Builds VIP experience text from a colour code, the localised name and a plus sign, so 50 becomes
 * colour, name, "+50". It sets that text again after the base setup and shows the experience icon.
 */
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    internal class VipExpFlyTextManager : CommonFlyTextManager
    {
		public VipExpFlyTextManager(IXUIList uiList)
            : base(uiList)
		{
		}

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
		{
            strText = DlgFlyText.VipExpColor + LocalString.Instance.Get("LocalName_Attr_VipExp") + "+" + strText;
            base.InitFlyText(flyText, strText, target);
            flyText.Label().SetText(strText);
			if (flyText.Picture != null)
			{
				flyText.Picture.SetTexture(Game.Data.Define.ExpIconFile);
			}
		}
    }
}
