namespace Game
{
    // One activity of a character (idle, move, jump, skill, hurt, dead); WorkManager holds one of each kind.
    public abstract class Work
    {
        public Character Character { get; set; }
        public bool Finished { get; set; }
        public bool FirstTime { get; set; }

        public abstract WorkType GetWorkType();

        protected virtual void OnStart()
        {
        }

        protected virtual void OnEnd()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        public void Start()
        {
            Finished = false;
            FirstTime = true;
            OnStart();
        }

        public void End()
        {
            if (Finished)
                return;
            Finished = true;
            OnEnd();
        }

        public void Update()
        {
            if (Finished || Character == null)
                return;
            OnUpdate();
            FirstTime = false;
        }

        public virtual void Release()
        {
            End();
        }
    }
}
