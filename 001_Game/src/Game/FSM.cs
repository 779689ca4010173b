namespace Game
{
    // Base of the action and AI state machines: Start enters the first state, Update runs the current one.
    public abstract class FSM
    {
        protected float m_elapsedTime;

        protected abstract void Initialize();

        protected abstract void FSMUpdate();

        protected virtual void FSMFixedUpdate()
        {
        }

        public void Start()
        {
            ResetElapsedTime();
            Initialize();
        }

        public void Update()
        {
            FSMUpdate();
        }

        public void FixedUpdate()
        {
            FSMFixedUpdate();
        }

        public void ResetElapsedTime()
        {
            m_elapsedTime = 0;
        }
    }
}
