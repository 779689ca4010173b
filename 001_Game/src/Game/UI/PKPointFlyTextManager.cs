/*
 * Shows PK point gains as fly text. The text becomes the PK point colour, the localized PK point
 * name, a plus sign and the amount, and the PK point icon is set when the entity has a picture.
 */
using Game.UI.UICommon;
using UnityEngine;
using Game.Data;

namespace Game.UI
{
    /// <summary>
    /// PK点飘字
    /// </summary>
    class PKPointFlyTextManager : CommonFlyTextManager
    {
        public PKPointFlyTextManager(IXUIList uiList)
            : base(uiList)
        {
        }

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
        {
            // Decorated before the base call, so the base sees the same string the label gets.
            strText = DlgFlyText.PKPointColor + LocalString.Instance.Get("LocalName_Attr_PKPoint") + "+" + strText;
            base.InitFlyText(flyText, strText, target);
            flyText.Label().SetText(strText);

            if (flyText.Picture != null)
            {
                flyText.Picture.SetTexture(Define.PKPointIconFile);
            }
        }
    }
}
