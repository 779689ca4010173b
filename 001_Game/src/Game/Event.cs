/*
 * Turns per-character events into actions on the character's work objects, and keeps them in a
 * per-entity queue until they run. Each event subclass looks up one work slot by WorkType in
 * Character.WorkMgr and casts it. It then feeds the work data, starts it or ends it. A null
 * Character, or a slot holding another type, makes the event do nothing. EventQueue collects
 * events through Push, runs them in insertion order on Update and then empties itself, so each
 * pushed event runs at most once.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Game
{
    /// <summary>
    /// Hit data is not applied here. It is copied into a fresh BeAttackedInfo and appended to the
    /// BeAttackedWork, so several hits pushed before one queue update are all kept rather than
    /// overwritten.
    /// </summary>
    class BeAttackedEvent : Event
    {
        public uint AttackId { get; set; }
        public Skill Skill { get; set; }
        public float HitPoint { get; set; }
        public bool BeDelay { get; set; }
        public override void OnEvent()
        {
            if (this.Character == null)
            {
                return;
            }
            // The as-cast gives null when the BeAttack slot holds no BeAttackedWork, and the hit
            // is then dropped.
            BeAttackedWork work = this.Character.WorkMgr[WorkType.BeAttack] as BeAttackedWork;
            if (work != null)
            {
                BeAttackedInfo info = new BeAttackedInfo();
                info.AttackId = AttackId;
                info.Skill = Skill;
                info.HitPoint = HitPoint;
                info.BeDelay = BeDelay;

                work.Add(info);
            }            
        }
    }


    class MoveEvent : Event
    {
        public Vector3 TargetPos { get; set; }
        public MoveType Type { get; set; }
        public float Speed { get; set; }
        public Character SkillTarget { get; set; }
        public Skill ToCastSkill { get; set; }

        public override void OnEvent()
        {
            if (this.Character == null)
            {
                return;
            }

            MoveWork work = this.Character.WorkMgr[WorkType.Move] as MoveWork;
            if (work != null)
            {
                // A fast move in progress cannot be replaced by another kind of move. While the
                // work's type is FastMove, any non-FastMove event is ignored, but a new FastMove
                // still goes through.
                if (work.Type == MoveType.FastMove && Type != MoveType.FastMove)
                {
                    return;
                }

                // These fields are overwritten even while the work is still running, so a move
                // event can change the target of an unfinished move.
                work.Target = TargetPos;
                work.Type = Type;
                work.Speed = Speed;
                work.SkillTarget = SkillTarget;
                work.ToCastSkill = ToCastSkill;
                // Start is called only when the work is idle or the new move is FastMove. For
                // example, a normal move arriving mid-walk changes Target and Speed but skips
                // Start, while a FastMove always calls Start again.
                if (work.Finished || Type == MoveType.FastMove)
                {
                    work.Start();
                }
            }
        }
    }
    class JumpEvent : Event
    {
        public override void OnEvent()
        {
            if (this.Character == null)
            {
                return;
            }

            JumpWork work = this.Character.WorkMgr[WorkType.Jump] as JumpWork;
            // A jump request that arrives while the previous jump is unfinished is ignored, not
            // queued.
            if (work != null && work.Finished)
            {
                work.Start();
            }
        }
    }

    class DeadEvent : Event
    {
        public bool Already { get; set; }

        public override void OnEvent()
        {
            if (this.Character == null)
            {
                return;
            }

            // The death notice is sent before the DeadWork check and regardless of its result, so
            // it happens even when the work is missing or still running.
            this.Character.NotifyCharacterDead();

            DeadWork work = this.Character.WorkMgr[WorkType.Dead] as DeadWork;
            if (work != null && work.Finished)
            {
                // Already is copied only when the work actually starts; for a death arriving while
                // DeadWork is still unfinished the flag is dropped.
                work.Already = Already;
                work.Start();
            }     
            
            if(this.Character.IsRole())
            {
                EffectManager.Instance.PlayRoleVoiceEffect(11); // 死亡
            }
        }
    }

    class ReliveEvent : Event
    {
        public override void OnEvent()
        {
            if (this.Character == null)
            {
                return;
            }

            // Revival acts only on a death still in progress (Finished is false): it stops the
            // Dead animation first and then ends the work. If DeadWork is already finished, only
            // the role voice below plays.
            DeadWork work = this.Character.WorkMgr[WorkType.Dead] as DeadWork;
            if (work != null && work.Finished == false)
            {
                if (this.Character.AnimationMgr != null)
                {
                    this.Character.AnimationMgr.StopAnimation(AnimationManager.AnimationType.Dead);
                }
                work.End();
            }

            if(this.Character.IsRole())
            {
                EffectManager.Instance.PlayRoleVoiceEffect(12); // 复活
            }
        }
    }


    /// <summary>
    /// 实体的事件队列
    /// </summary>
    class EventQueue : IEnumerable<Event>
    {

        /// <summary>
        /// Holds events in push order; Update drains the whole list each time.
        /// </summary>
        private List<Event> m_Events = new List<Event>();

        /// <summary>
        /// 队列大小
        /// </summary>
        public int Count
        {
            get
            {
                return m_Events.Count;
            }
        }

        /// <summary>
        /// 队列遍历借口
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Event> GetEnumerator()
        {
            return m_Events.GetEnumerator();
        }


        /// <summary>
        /// 队列遍历借口
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// 清空队列
        /// </summary>
        public void Clear()
        {
            m_Events.Clear();
        }

        /// <summary>
        /// 往队列添加一个事件
        /// </summary>
        /// <param name="e"></param>
        public void Push(Event e)
        {
            m_Events.Add(e);
        }


        /// <summary>
        /// 更新队列，执行事件之后清空队列
        /// </summary>
        public void Update()
        {
            // Events run in the order they were pushed. Pushing into this same queue from inside
            // an OnEvent would change the list during foreach, which makes List throw
            // InvalidOperationException.
            foreach (Event e in m_Events)
            {
                e.OnEvent();
            }
            // The list is cleared after the loop, not per event. If any OnEvent throws, this line
            // is skipped and every event stays queued, including those that already ran.
            m_Events.Clear();
        }
    }
}
