// Whether the on-screen joystick takes the player's input; stories, death and ectype ends switch it.
namespace Game
{
    public sealed class JoyStickManager
    {
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(JoyStickManager));
        public static readonly JoyStickManager singleton = new JoyStickManager();

        private bool m_bActive = true;

        public bool IsActive { get { return m_bActive; } }

        public void SetActive(bool active)
        {
            m_bActive = active;
            m_Log.DebugFormat("joystick active {0}", active);
        }
    }
}
