/*
 * Shows floating text over a character and spaces out texts that reach the same character close
 * together. InitFlyText either starts a text now or queues it a fixed delay after the last one,
 * using two time fields stored on the Character. Init anchors the text over its target. Translate
 * hides a waiting or orphaned text, anchors it late if needed, and eases it toward the target's
 * screen position.
 */
using UnityEngine;
using Game.Common;
using Game.UI.UICommon;

namespace Game.UI
{
    internal class CommonFlyTextManager : FlyTextManagerBase, IFlyTextManager
    {
        private const float m_fTotalDistance = 2.0f;

        public CommonFlyTextManager(IXUIList uiList)
            : base(uiList)
        {
            m_fTotalTime = 3f;
        }

        public void Init(FlyTextEntity flyText)
        {
            Vector3 posTarget = flyText.Target.Object.transform.position;
            // The anchor sits 40% of the target's height above its origin; a height of 2 puts it
            // 0.8 higher.
            posTarget.y = posTarget.y + flyText.Target.Height * 0.4f;
            flyText.PosStart = posTarget;

            // Converts from world to main-camera screen to UI-camera world space, so the text
            // appears over the character. z is then cleared in both world and local space.
            Vector3 p = Camera.mainCamera.WorldToScreenPoint(posTarget);
            Vector3 p1 = Singleton<UIManager>.singleton.UICamera.ScreenToWorldPoint(p);
            p1.z = 0.0f;
            flyText.Transform().position = p1;

            Vector3 p2 = flyText.Transform().localPosition;
            p2.z = 0.0f;
            flyText.Transform().localPosition = p2;

            Animation anim = flyText.FlyTextItem.gameObject.animation;
            if (null != anim)
            {
                anim.Stop();
                // Stopping first makes a running animation restart from its beginning.
                anim.Play();
            }
        }

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
        {
            if (target == null)
            {
                return;
            }
            // The gap is measured from the previous text on this target, because
            // m_fFirstFlyTextTime is reset on every call. With a delay of 0.2, texts at 10.00,
            // 10.05 and 10.10 start at 10.00, 10.20 and 10.40.
            if ((Time.time - target.m_fFirstFlyTextTime) > GameConfig.Instance.DamageFlyDelay)
            {
                flyText.m_bDelay = false;
                base.InitFlyText(flyText, strText, target);
                if (target.Object != null)
                {
                    Init(flyText);
                    flyText.m_bTargetInited = true;
                }
                else
                {
                    flyText.m_bTargetInited = false;
                }
                target.m_fLastOneFlyTextTime = Time.time;
            }
            else
            {
                flyText.m_bDelay = true;
                base.InitFlyText(flyText, strText, target);
                // The start time is chained from the last scheduled start, not from now, so a
                // burst spreads out one delay apart.
                flyText.TimeStart = target.m_fLastOneFlyTextTime + GameConfig.Instance.DamageFlyDelay;
                target.m_fLastOneFlyTextTime = flyText.TimeStart;
                if (target.Object != null)
                {
                    Init(flyText);
                }
                flyText.m_targetID = target.Id;
                flyText.m_bTargetInited = false;
            }
            target.m_fFirstFlyTextTime = Time.time;
        }

        protected override void Translate(ref FlyTextEntity flyText, float fElapseTime)
        {
            if (fElapseTime < 0)
            {
                flyText.FlyTextItem.SetVisible(false);
                return;
            }
            else if (flyText.m_bDelay && flyText.Target != null && (flyText.Target.Id != flyText.m_targetID || flyText.Target.IsDead() || flyText.Target.Object == null))
            {
                flyText.FlyTextItem.SetVisible(false);
                return;
            }
            flyText.FlyTextItem.SetVisible(true);
            if (!flyText.m_bTargetInited)
            {
                if (flyText.Target.Object == null)
                {
                    return;
                }
                Init(flyText);
                flyText.m_bTargetInited = true;
            }

            base.Translate(ref flyText, fElapseTime);

            Vector3 posTarget = flyText.PosStart;
            Vector3 p = Camera.mainCamera.WorldToScreenPoint(posTarget);
            Vector3 p1 = Singleton<UIManager>.singleton.UICamera.ScreenToWorldPoint(p);

            Vector3 target = Vector3.zero;
            // Each call covers 10% of the remaining gap, starting from wherever base.Translate
            // left the text, so x moving from 0 toward 1 goes 0.1, then 0.19.
            target.x = Mathf.Lerp(flyText.Transform().position.x, p1.x, 0.1f);
            target.y = Mathf.Lerp(flyText.Transform().position.y, p1.y, 0.1f);
            flyText.Transform().position = target;

            Vector3 p2 = flyText.Transform().localPosition;
            p2.z = 0.0f;
            flyText.Transform().localPosition = p2;
        }


    }
}
