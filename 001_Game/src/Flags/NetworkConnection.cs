/*
 * The connection that NetworkManager hands out under its accessor names. It is the client's
 * Game.Session: connect, state and close go to it, and the messages of this code go to its
 * Send(MsgBase), which sends them.
 */
namespace Flags
{
    public sealed class NetworkConnection
    {
        public void Connect(string host, int port)
        {
            Game.Session.Instance.Connect(host, port);
        }

        public bool IsConnected()
        {
            return Game.Session.Instance.IsConnected();
        }

        public void Close()
        {
            Game.Session.Instance.CloseSocket();
        }

        // Turns reconnecting after a drop on or off.
        public void SetReconnect(bool reconnect)
        {
            if (reconnect)
            {
                Game.Session.Instance.ResetReconnectState();
            }
            else
            {
                Game.Session.Instance.ForbidReconnect();
            }
        }

        // Stops reconnecting (after a refused login or a finished recovery).
        public void ForbidReconnect()
        {
            Game.Session.Instance.ForbidReconnect();
        }

        public void SendMessage(global::B.NetMessage msg)
        {
            // The auction window's search is Auction's item-list request (AuctionManager.Search).
            if (msg is global::Network.Messages.AuctionSearchRequest)
            {
                global::App.Tiles.AuctionManager.Instance.Search((global::Network.Messages.AuctionSearchRequest)msg);
            }
            else if (msg != null)
            {
                Game.Session.Instance.Send(msg);
            }
        }

        public void Send(global::B.NetMessage msg) { SendMessage(msg); }
        public void SendCommand(global::B.NetMessage msg) { SendMessage(msg); }
        public void SendObjectMessage(global::B.NetMessage msg) { SendMessage(msg); }
    }
}
