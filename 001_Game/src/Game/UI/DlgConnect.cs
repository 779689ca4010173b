// The "connecting" notice that ServerConnection shows while it reconnects and hides once connected.
namespace Game.UI
{
    public class DlgConnect : DlgBase<DlgConnect, DlgConnectBehaviour>
    {
        public override string fileName { get { return "DlgConnect.UI"; } }
    }
}
