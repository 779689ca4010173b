// Head icon shown over a player; the server sends the number (ServerMessageHandler casts it).
namespace Codes
{
    public enum HeadIcon
    {
        NONE = 0
    }
}
