/*
 * Shows a level fly text. The common base sets up the entity, then the label gets the raw text
 * exactly as given, with no colour prefix and no icon.
 */
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// 等级飘字
    /// </summary>
    class LevelFlyTextManager : CommonFlyTextManager
    {
        public LevelFlyTextManager(IXUIList uiList)
            : base(uiList)
        {
        }

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
        {
            base.InitFlyText(flyText, strText, target);
            flyText.Label().SetText(strText);
        }
    }
}
