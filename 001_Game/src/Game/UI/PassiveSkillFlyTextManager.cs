/*
 * Shows passive skill fly text by putting the passive skill colour in front of the text and
 * writing the result to the label, with no icon.
 */
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// 被动技能飘字
    /// </summary>
    class PassiveSkillFlyTextManager : CommonFlyTextManager
    {
        public PassiveSkillFlyTextManager(IXUIList uiList)
            : base(uiList)
        { 
        }

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
        {
            strText = DlgFlyText.PassiveSkillColor + strText;
            base.InitFlyText(flyText, strText, target);
            flyText.Label().SetText(strText);
        }
    }
}
