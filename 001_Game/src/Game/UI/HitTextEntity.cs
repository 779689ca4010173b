/*
 * Plays floating combo hit text on one list item, queuing strings so that bursts of hits replace
 * each other quickly. SetText queues a string and starts it if the queue was empty. Update drops
 * the shown head after 0.1 seconds and shows the next one. Once the queue runs dry, the last text
 * stays for two seconds, fades over one second and then the item is hidden. Update must be called
 * every frame for texts to advance and fade.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
	public class HitTextEntity
	{
        /// <summary>
        /// Looks up the label, a sprite nested under a child of the same name, and the item's
        /// animation; any of them stays null if it is not found.
        /// </summary>
        public HitTextEntity(IXUIListItem item)
        {
            m_item = item;
            if (item != null)
            {
                Transform t = m_item.gameObject.transform.FindChild("Label_FlyText");
                if (null != t)
                {
                    m_label = t.GetComponent("XUILabel") as IXUILabel;
                }
                t = m_item.gameObject.transform.FindChild("Sprite_hit");
                if (null != t)
                {
                    t = t.FindChild("Sprite_hit");
                    if (null != t)
                    {
                        m_Sprite = t.GetComponent("XUISprite") as IXUISprite;
                    }
                }
                


                m_anim = item.gameObject.animation;
            }
        }

        // 一次弹出飘字窗口
        public void StarOneTextShow(string str)
        {
            if (m_label != null)
            {
                m_label.SetText(str);
            }
            // Stopping before playing replays the animation from the start for every new text.
            if (m_label != null && m_anim != null)
            {
                m_anim.Stop();
                m_anim.Play();
            }

            m_item.SetVisible(true);
            m_start_time = Time.time;
            m_bActive = true;

            m_label.Alpha = 1f;
            m_Sprite.SetVisible(true);
            m_Sprite.Alpha = 1f;
            m_start_time = Time.time;
        }
        // 设置飘字内容
        public void SetText(string str)
        {
            //是否已满
            if (showTextList.Count > GameConfig.Instance.MaxComboNum)
            {
                // The oldest entry is dropped only when the queue already holds more than
                // MaxComboNum, so after the add it holds at most MaxComboNum plus one.
                showTextList.RemoveAt(0);
            }
            // 添加
            showTextList.Add(str);

            // Shows at once only when the queue was empty; otherwise Update reaches this string
            // later. Update removes the shown head after 0.1 seconds, so a text still on screen
            // does not hold back the next one.
            if (showTextList.Count == 1)
            {
                StarOneTextShow(showTextList[0]);
            }

        }

        public void Update()
        {
            if (m_bActive)
            {
                float fLaseTime = Time.time - m_start_time;
                // Each queued text gets 0.1 seconds before it is removed, and the next one starts
                // with the clock reset.
                if (fLaseTime > oneShowTime)
                {
                    if (showTextList.Count > 0)
                    {
                        showTextList.RemoveAt(0);
                    }
                    if (showTextList.Count > 0)
                    {
                        StarOneTextShow(showTextList[0]);
                        fLaseTime = 0;
                    }
                }

                // The last text stays fully opaque for PlayTime, then its alpha falls linearly. At
                // 2.5 seconds it is 1 - (2.5 - 2) / 1 = 0.5, and past 3 seconds the item is
                // hidden.
                if (fLaseTime < PlayTime)
                {
                    return;
                }
                else if (fLaseTime < FadeOutTime + PlayTime)
                {
                    m_label.Alpha = 1f - (fLaseTime - PlayTime) / FadeOutTime;
                    m_Sprite.Alpha = m_label.Alpha;
                    return;
                }
                else
                {
                    m_label.Alpha = 0;
                    m_Sprite.Alpha = m_label.Alpha;
                    m_bActive = false;
                    SetActive(false);
                }
            }
        }

        /// <summary>
        /// Hides the item and sprite, stops the animation and clears the active flag.
        /// </summary>
        public void SetActive(bool bActive)
        {
            if (m_item != null)
            {
                m_item.SetVisible(false);
            }
            if (m_Sprite != null)
            {
                m_Sprite.SetVisible(false);
            }
            if (null != m_anim)
            {
                m_anim.Stop();
            }
            m_bActive = false;
        }

        float PlayTime = 2f;
        float FadeOutTime = 1f;
        float oneShowTime = 0.1f;

        float m_start_time = 0.0f;

        bool m_bActive = false;              // 节点是否激活


        IXUIListItem m_item = null;
        IXUILabel m_label = null;
        IXUISprite m_Sprite = null;
        Animation m_anim = null;
        List<string> showTextList = new List<string>();

	}
}
