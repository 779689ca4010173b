using Game;
using Gameplay;

namespace Platform
{
    // The other lineage's job, joined to Game.Work: Activate/Interrupt are Start/End, OnEnter/Tick/OnExit run as
    // OnStart/OnUpdate/OnEnd, and MyUnit is the work's character.
    internal abstract class Job : Work, ITask
    {
        protected EntityBase MyUnit
        {
            get { return Character as EntityBase; }
        }

        public abstract JobType GetKind();

        public override WorkType GetWorkType()
        {
            return GetKind() == JobType.kDead ? WorkType.Dead : WorkType.NormalSkill;
        }

        protected virtual void OnEnter()
        {
        }

        protected virtual void Tick()
        {
        }

        protected virtual void OnExit()
        {
        }

        protected override void OnStart()
        {
            OnEnter();
        }

        protected override void OnUpdate()
        {
            Tick();
        }

        protected override void OnEnd()
        {
            OnExit();
        }

        // A break ends the job (OnExit runs); clearing it keeps the job running.
        protected void SetBreak(bool value)
        {
            if (value)
                End();
            else
                Finished = false;
        }

        public bool IsIdle()
        {
            return Finished;
        }

        public void Activate()
        {
            Start();
        }

        public void Interrupt()
        {
            End();
        }
    }
}
