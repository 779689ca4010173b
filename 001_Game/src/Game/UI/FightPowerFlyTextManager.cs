/*
 * Shows combat power changes as fly text that stays in place and replays its animation instead of
 * moving. The list object as a whole is shifted left by 0.7 world units once, at construction, and
 * each text is given three seconds. Text starting with a plus sign is green, any other non-empty
 * text is red, and empty text keeps the green default.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Data;

namespace Game.UI
{
    /// <summary>
    /// 战斗力飘字
    /// </summary>
    class FightPowerFlyTextManager : FlyTextManagerBase, IFlyTextManager  
    {

        public FightPowerFlyTextManager(IXUIList uiList)
            : base(uiList)
        {
            // Display time for each text, assigned after the base constructor has run.
            m_fTotalTime = 3.0f;

            // Moves the list itself rather than each entry, so every text from this manager shares
            // the offset; building a second manager on the same list would shift it again.
            uiList.gameObject.transform.position =
                new Vector3(uiList.gameObject.transform.position.x - 0.7f, uiList.gameObject.transform.position.y, uiList.gameObject.transform.position.z);
        }

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
        {
            string strColor = DlgFlyText.FightPowerColorG;
            if (strText.Length > 0)
            {
                // For example, +150 gets the green prefix and -80 the red one.
                if (strText[0] == '+')
                {
                    strColor = DlgFlyText.FightPowerColorG;
                }
                else
                {
                    strColor = DlgFlyText.FightPowerColorR;
                }
            }
            strText = strColor + strText;

            base.InitFlyText(flyText, strText, target);

            Animation animation = flyText.FlyTextItem.gameObject.animation;
            if (null != animation)
            {
                // Stopping before playing restarts the clip from its start even if it is still
                // running.
                animation.Stop();
                animation.Play();
            }
        }

        /// <summary>
        /// Left empty, so position comes only from the base setup and the animation.
        /// </summary>
        protected override void Translate(ref FlyTextEntity flyText, float fElapseTime)
        {
            //不做任何平移
        }

   
    }
}
