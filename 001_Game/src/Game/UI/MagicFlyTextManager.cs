/*
 * Shows floating text at the position of the dialog's EXP group, but only while that dialog is
 * prepared, and caps how many are live at once with a counter. Each new item gets the next offset
 * from a configured list, taken in turn. An item with an Animation component is nudged along x and
 * replayed, and counts as finished when the animation stops. Without one, Update moves the label's
 * local y toward MagicFlyHeight and fades its alpha over MagicFlyTime.
 */
using System.Collections.Generic;
using Game.Common;
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    class MagicFlyTextManager :FlyTextManagerBase , IFlyTextManager
    {
        /// <summary>
        /// Raised by Add and lowered once per item that Update finishes; Add drops new text while
        /// it is at or above MaxMagicFlyItem.
        /// </summary>
        public int nActiveNum = 0;
        public MagicFlyTextManager(IXUIList list)
            : base(list)
        {

        }

        /// <summary>
        /// Index of the next entry in MagicFlyIniOffset; it wraps, so with three offsets it runs 0,
        /// 1, 2, 0.
        /// </summary>
        int offidx = 0;

        public override void Add(string strText, Character target)
        {
            if (DlgMe.singleton.Prepared)
            {
                // At the cap the text is dropped, not queued.
                if (nActiveNum >= GameConfig.Instance.MaxMagicFlyItem)
                    return;
                base.Add(strText, target);

                nActiveNum++;
            }


        }

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
        {
            if (!DlgMe.singleton.Prepared)
                return;
            flyText.Label().SetText(strText);
            flyText.TimeStart = Time.time;
            flyText.Target = null;
            Vector3 pos = DlgMe.singleton.uiBehaviour.m_Group_EXP.gameObject.transform.position; 

            flyText.FlyTextItem.gameObject.transform.position = pos;
            Animation ani = flyText.FlyTextItem.gameObject.GetComponent<Animation>();
            float iniFlyOffest = GameConfig.Instance.MagicFlyIniOffset[offidx];
            offidx = (offidx + 1) % GameConfig.Instance.MagicFlyIniOffset.Length;

            MyDebuger.Log("MagicOffset:" + iniFlyOffest);
            if(ani!=null)
            {
                // Animated items are offset sideways from the EXP anchor before the clip restarts
                // from its beginning.
                pos.x += iniFlyOffest;
                flyText.FlyTextItem.gameObject.transform.position = pos;
                ani.Stop();
                ani.Play();
            }
            else
            {
                // The offset goes on local y and is stored in PosStart, the height Update starts
                // from.
                pos = Vector3.zero;
                pos.y += iniFlyOffest;
                flyText.Label().gameObject.transform.localPosition = pos;
                flyText.PosStart = pos;
            }
        }


        public override void Update()
        {

            for (LinkedListNode<FlyTextEntity> cur = m_listFlyText.First; cur != null; cur = cur.Next)
            {
                if (cur.Value.Active)
                {
                    bool bFini = false;

                    Animation ani = cur.Value.FlyTextItem.gameObject.GetComponent<Animation>();
                    if (ani != null)
                    {
                        if (!ani.isPlaying)
                        {
                            nActiveNum--;
                            bFini = true;
                        }

                    }
                    else
                    {

                        // Elapsed time as a fraction of MagicFlyTime; with PosStart.y 20 and
                        // MagicFlyHeight 100, halfway gives y 60 and alpha 0.5.
                        float fTimeInterval = Time.time - cur.Value.TimeStart;

                        fTimeInterval /= GameConfig.Instance.MagicFlyTime;

                        float fNewHeight = 0;
                        if (fTimeInterval >= 0 && fTimeInterval <= 1.0f)
                        {
                            fNewHeight = cur.Value.PosStart.y * (1.0f - fTimeInterval) + fTimeInterval * GameConfig.Instance.MagicFlyHeight;
                            Vector3 pos = cur.Value.Label().gameObject.transform.localPosition;
                            pos.y = fNewHeight;
                            cur.Value.Alpha = 1.0f - fTimeInterval;
                            cur.Value.Label().gameObject.transform.localPosition = pos;
                        }
                        else
                        {
                            // A fraction outside 0 to 1 ends the item.
                            nActiveNum--;
                            bFini = true;
                        }
                    }

                    if (bFini)
                    {
                        // Marked inactive, so later passes skip it and do not lower the count
                        // twice.
                        cur.Value.Active = false;
                    }






                }
            }

        }



    }


}
