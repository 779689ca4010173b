/*
 * Shows bound-currency gains as fly text. The text becomes the money colour, the localized money
 * name, a plus sign and the amount, and the money icon is set when the entity has a picture.
 */
using Game.UI.UICommon;
using UnityEngine;
using Game.Data;

namespace Game.UI
{
    /// <summary>
    /// 绑定金币飘字
    /// </summary>
    class MoneyFlyTextManager : CommonFlyTextManager
    {
        public MoneyFlyTextManager(IXUIList uiList)
            : base(uiList)
        {
        }

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
        {
            // For an amount of 20, the label reads the colour code, the localized name, then +20.
            strText = DlgFlyText.MoneyColor + LocalString.Instance.Get("LocalName_Attr_Money") + "+" + strText;
            base.InitFlyText(flyText, strText, target);
            flyText.Label().SetText(strText);

            if (flyText.Picture != null)
            {
                flyText.Picture.SetTexture(Define.MoneyIconFile);
            }
        }
    }
}
