using UnityEngine;

namespace Game
{
    // A skill cast by the character: runs its skill work and, for a summoning skill, calls its bombs at TargetPos.
    class SkillEvent : Event
    {
        public enum SkillEventType
        {
            Reply,
            CallAction
        }

        public SkillEventType Type { get; set; }
        public Skill Skill { get; set; }
        public bool OnlyReplay { get; set; }
        public Vector2 TargetPos { get; set; }
        public uint TargetId { get; set; }

        public override void OnEvent()
        {
            if (this.Character == null || Skill == null)
            {
                return;
            }

            SkillWork work = this.Character.WorkMgr[WorkType.NormalSkill] as SkillWork;
            if (work != null)
            {
                work.Skill = Skill;
                work.OnlyReplay = OnlyReplay;
                work.Start();
            }

            if (Type == SkillEventType.CallAction && Skill.Data.BombActID != 0)
            {
                this.Character.InitBomb(Skill.Data.BombActID, new Vector3(TargetPos.x, this.Character.Pos.y, TargetPos.y), OnlyReplay, this.Character.m_bfaceRight);
            }
        }
    }
}
