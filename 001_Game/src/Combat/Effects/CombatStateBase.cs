using Game;
using Gameplay;

namespace Combat.Effects
{
    // The other lineage's combat state, joined to Game.Work: SetCharacter/GetCharacter the character, SetFinished/IsFinished Finished,
    // SetFirstTime FirstTime; RefillIfEmpty, ResetState, ProcessPending run as
    // OnStart, OnEnd, OnUpdate.
    public abstract class CombatStateBase : Work
    {
        public abstract CombatStateKind GetStateKind();

        public override WorkType GetWorkType()
        {
            switch (GetStateKind())
            {
                case CombatStateKind.Move:
                    return WorkType.Move;
                case CombatStateKind.BeAttack:
                    return WorkType.BeAttack;
                case CombatStateKind.Dead:
                    return WorkType.Dead;
                default:
                    return WorkType.Idle;
            }
        }

        internal EntityBase GetCharacter() { return Character as EntityBase; }
        internal void SetCharacter(EntityBase unit) { Character = unit; }
        public void SetFinished(bool finished) { Finished = finished; }
        public void SetFirstTime(bool firstTime) { FirstTime = firstTime; }
        public bool IsFinished() { return Finished; }

        protected virtual void RefillIfEmpty()
        {
        }

        protected virtual void ResetState()
        {
        }

        protected virtual void ProcessPending()
        {
        }

        protected override void OnStart()
        {
            RefillIfEmpty();
        }

        protected override void OnEnd()
        {
            ResetState();
        }

        protected override void OnUpdate()
        {
            ProcessPending();
        }
    }
}
