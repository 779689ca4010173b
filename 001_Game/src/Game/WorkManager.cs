/*
 * Keeps one Work per WorkType for a character, stored in the order Enum.GetValues yields, and
 * reads them back by casting the type to an int index. Update runs each frame: while Dead is
 * running it ends every other work except BeAttack, then starts or ends the work at index 0 as the
 * idle fallback, then updates all works.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class WorkManager
    {
        private List<Work> m_Works = new List<Work>();
        public Work this[WorkType type]
        {
            get
            {
                return m_Works[(int)type];
            }
        }

        public WorkManager(Character character)
        {
            foreach (int i in Enum.GetValues(typeof(WorkType)))
            {
                Work work = CreateWork((WorkType)i);
                work.Character = character;
                // Every work starts out Finished, so none runs until something calls Start on it.
                work.Finished = true;
                work.FirstTime = false;
                m_Works.Add(work);
            }
        }

        /// <summary>
        /// When false, Update neither starts nor ends the index-0 work on its own.
        /// </summary>
        public bool JudgeNeedIdle = true;

        public void Reset()
        {
            foreach (var work in m_Works)
            {
                if (work != null)
                {
                    work.End();
                }
            }
        }

        /// <summary>
        /// Only sets Finished and does not call End, unlike Reset.
        /// </summary>
        public void StopWork(WorkType type)
        {
            m_Works[(int)type].Finished = true;
        }

        public bool IsWorking(WorkType type)
        {
            return !m_Works[(int)type].Finished;
        }

        public Work CreateWork(WorkType type)
        {
            switch (type)
            {
                case WorkType.Idle:
                    {
                        return new IdleWork();
                    }
                case WorkType.Move:
                    {
                        return new MoveWork();
                    }
                case WorkType.Jump:
                    {
                        return new JumpWork();
                    }
                case WorkType.NormalSkill:
                    {
                        return new SkillWork();
                    }
                case WorkType.BeAttackEffectReplay:
                    {
                        return new BeAttackEffectReplayWork();
                    }
                case WorkType.BeAttack:
                    {
                        return new BeAttackedWork();
                    }
                case WorkType.Dead:
                    {
                        return new DeadWork();
                    }
                default:
                    return null;
            }
        }

        public void Update()
        {
            // This check runs every frame, so a Move started during death is ended on the next
            // Update.
            if (IsWorking(WorkType.Dead))
            {
                foreach (Work item in m_Works)
                {
                    if (item.GetWorkType() != WorkType.Dead
                        && item.GetWorkType() != WorkType.BeAttack)
                        item.End();
                }
            }
            if (JudgeNeedIdle)
            {
                // res stays true only if no work other than Idle is running; for example, a
                // running Move makes res false and ends the index-0 work.
                bool res = true;

                foreach (Work item in m_Works)
                {
                    if (item.GetWorkType() != WorkType.Idle && !item.Finished)
                    {
                        res = false;
                        break;
                    }
                }
                if (res && m_Works[0] != null && m_Works[0].Finished)
                    m_Works[0].Start();

                if (!res && m_Works[0] != null && !m_Works[0].Finished)
                    m_Works[0].End();
            }
            // Works are updated after arbitration, so an idle work started above is updated in the
            // same frame.
            foreach (Work item in m_Works)
            {
                item.Update();
            }
        }

        public void Release()
        {
            foreach (Work item in m_Works)
            {
                item.Release();
            }
        }
    }
}
