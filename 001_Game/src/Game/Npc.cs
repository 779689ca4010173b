/*
 * Models a non-player character whose name, model, scale, dialogue, title and facing come from NPC
 * table data looked up by CsvId. RefreshProperty copies that data in and adds the table direction
 * to the stored rotation. OnObjectLoaded then turns the character to that rotation and may play a
 * birth animation. Reset restores the defaults, so the next RefreshProperty starts again from 180.
 */
using UnityEngine;
using Games.LogicObj;
using System;

namespace Game
{
    /// <summary>
    /// 游戏里的NPC
    /// </summary>
    internal sealed class Npc : Character
    {
        /// <summary>
        /// NPCs start with the HP display off, a green name and a white title.
        /// </summary>
        public Npc() : base()
        {
            m_bShowHp = false;
            m_colorName = Color.green;
            m_colorTitle = Color.white;
        }

        /// <summary>
        /// 释放掉对象构造时分配的资源，尽快释放资源,是游戏里删除对象的时候用的
        /// </summary>
        public override void Release()
        {
            base.Release();
        }

        public override void Reset()
        {
            base.Reset();
            m_bShowHp = false;
            m_colorName = Color.green;
            m_colorTitle = Color.white;
            // Restoring 180 matters because RefreshProperty adds to this field; without it, a
            // second refresh with NpcDir 90 would turn 270 into 360.
            m_fRotation = 180;
        }

        /// <summary>
        /// NPC类型
        /// </summary>
        public byte NpcType { get; set; }

        /// <summary>
        /// NPC任务状态
        /// </summary>
        public int TaskState { get; set; }

        /// <summary>
        /// Npc对话
        /// </summary>
        public string Talk { get; set; }

        private float m_fRotation = 180;
        /// <summary>
        /// 初始旋转
        /// </summary>
        public float Rotation
        {
            get { return m_fRotation; }
            set { m_fRotation = value; }
        }

        protected override void OnObjectLoaded()
        {
            base.OnObjectLoaded();

            ResetRotationAndAnim();
        }

        public override string TitleName
        {
            get
            {
                DataNpc data = DataNpcManager.Instance.GetDataByNpcId(CsvId);
                if (data != null)
                {
                    return data.NpcTitle;
                }
                else
                {
                    // Missing table data gives an empty title rather than an exception.
                    return "";
                }
            }
        }

        /// <summary>
        /// 刷新数据属性
        /// </summary>
        public override void RefreshProperty()
        {
            DataNpc data = DataNpcManager.Instance.GetDataByNpcId(CsvId);
            if (data != null)
            {
                ModelFile = data.ModelPath;
                Scale = data.NpcBodyModify;
                Name = data.NpcName;
                Talk = data.NpcTalk;
                // The direction is added, not assigned: 180 plus an NpcDir of 90 gives 270.
                m_fRotation += data.NpcDir;
            }
            else
            {
                ModelFile = "";
                Name = ""; Talk = "";
                Scale = 1.0f;
                // The fields are blanked first, so a caller that catches this exception sees an
                // empty name and model at scale 1.
                throw new System.ArgumentException("NPC CSV value ERROR: " + CsvId);
            }
        }

        /// <summary>
        /// 复活对象出现在另外一个地方时需要重新设置对象朝向和动画
        /// </summary>
        public void ResetRotationAndAnim()
        {
            // Rotating forward (0,0,1) about Y by the stored angle gives the facing: 180 yields
            // (0,0,-1) and 270 yields (-1,0,0). The look target is that offset from the current
            // position.
            LookAt = Pos + Quaternion.Euler(0, m_fRotation, 0) * Vector3.forward;
            DataNpc data = DataNpcManager.Instance.GetDataByNpcId(CsvId);
            if (data != null)
                if (data.NeedBron)
                {

                    AnimationMgr.PlayAnimation(
                        AnimationManager.AnimationType.Born,
                        AnimationManager.AnimationPriority.Highest,
                        WrapMode.Once, false,
                        1.0f);
                }
        }
    }
}
