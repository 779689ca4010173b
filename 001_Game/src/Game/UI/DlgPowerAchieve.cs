/*
 * Shows floating power-increase numbers. Each AddPowerValue call appends a list item labelled with
 * the gain. Update, at most once every 0.2 seconds, removes the items whose Animation has stopped
 * playing. Both methods work on the behaviour's m_List_FlyPowerAchieve, and the dialog reports
 * itself as not focusable.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgPowerAchieve : DlgBase<DlgPowerAchieve, DlgPowerAchieveBehaviour>
    {
        public override string fileName
        {
            get { return "Dialog/DlgPowerAchieve"; }
        }

        /// <summary>
        /// Minimum number of seconds between cleanup passes in Update.
        /// </summary>
        const float key = 0.2f;
        float lastTime = 0;
        public void AddPowerValue(uint iIncreasePower)
        {
            // Gains that arrive while Prepared is false are dropped, not queued.
            if (Prepared == false)
            {
                return;
            }
            IXUIListItem item = m_pkBehaviour.m_List_FlyPowerAchieve.AddListItem();
            if (item == null)
                return;
            item.SetText("AddFlyPower", iIncreasePower.ToString());
        }

        public override void Update()
        {
            if (Time.time - lastTime < key)
                return;
            lastTime = Time.time;

            // Finished items are collected first and deleted afterwards, so removing them does not
            // shift the indices of the loop that is still walking the list.
            List<IXUIListItem> deletedItemList = new List<IXUIListItem>();

            for(int i = 0; i < m_pkBehaviour.m_List_FlyPowerAchieve.Count; i++)
            {
                IXUIListItem item = m_pkBehaviour.m_List_FlyPowerAchieve.GetItemByIndex(i);
                // A null item ends the whole pass early, and items already collected are not
                // deleted in this pass.
                if (item == null)
                    return;
                Animation anim = item.gameObject.GetComponent<Animation>();
                if (anim.isPlaying == false)
                {
                    deletedItemList.Add(item);
                }
            }

            for(int i = 0; i < deletedItemList.Count; i++)
            {
                m_pkBehaviour.m_List_FlyPowerAchieve.DelListItem(deletedItemList[i]);
            }
        }

        public override void RegisterEvent()
        {
        }
        public override bool Focusable
        {
            get
            {
                return false;
            }
        }
    }
}
