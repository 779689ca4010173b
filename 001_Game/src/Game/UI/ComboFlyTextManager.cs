/*
 * Shows a combo count above the target as green text ending in Hits. The text is placed once at
 * setup and then left to its animation for 0.4 seconds. Its position is the target's world
 * position raised by 70 percent of the target's height, projected through the main camera to the
 * screen and then back into the UI camera's world space.
 */
using Game.UI.UICommon;
using Game.Common;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// 连击飘字
    /// </summary>
    class ComboFlyTextManager : FlyTextManagerBase, IFlyTextManager
    {
       
        /// <summary>
        /// 上升的总距离
        /// </summary>
        const float m_fTotalDistance = 0.5f;

        public ComboFlyTextManager(IXUIList uiList)
            : base(uiList)
        {
            m_fTotalTime = 0.4f; 
        }

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
        {
            base.InitFlyText(flyText, strText, target);
            
            // 求出屏幕位置
            Vector3 postion = flyText.Target.Pos;
            // With a height of 2, the anchor sits 1.4 units above the target's position.
            postion.y += flyText.Target.Height * 0.7f;
            Vector3 screenPosition = Camera.mainCamera.WorldToScreenPoint(postion);

            // 转到ui位置
            Vector3 worldPosition = Singleton<UIManager>.singleton.UICamera.ScreenToWorldPoint(screenPosition);
            // Zeroing z after the UI camera conversion, and again in local space, keeps the text
            // on the UI plane whatever depth the conversion and the parent transform produce.
            worldPosition.z = 0.0f;
            flyText.Transform().position = worldPosition;

            Vector3 localPos = flyText.Transform().localPosition;
            localPos.z = 0.0f;
            flyText.Transform().localPosition = localPos;

            //文字变化
            flyText.Label().SetText(strText + " Hits");
            // Text and colour are set after the base call, so these are the final values; a combo
            // of 12 reads 12 Hits.
            flyText.Label().Color = UnityEngine.Color.green;

            Animation animation = flyText.FlyTextItem.gameObject.animation;
            if (null != animation)
            {
                animation.Stop();
                animation.Play();
            }
        }

        /// <summary>
        /// Empty, so the text never drifts during its lifetime.
        /// </summary>
        protected override void Translate(ref FlyTextEntity flyText, float fElapseTime)
        {

        }
    }
}
