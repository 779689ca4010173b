using Game.UI;

namespace Game.Logic
{
    // The mount data of this lineage is the local player's, kept by RideManager (no mount message reaches the
    // server), so a request for it is answered at once: the ride dialog opens on the tab its caller chose.
    internal sealed class Ride
    {
        private static readonly Ride m_Instance = new Ride();
        public static Ride Instance
        {
            get { return m_Instance; }
        }

        private Ride() { }

        public void ReqMountData()
        {
            DlgFunctionRide.singleton.SetVisible(true);
            DlgFunctionRide.singleton.Refresh();
        }
    }
}
