// The message-id type that behaviour files name in a using alias (`MessageID = TALNEVEX.MessageID`) and never use.
namespace TALNEVEX
{
    internal enum MessageID
    {
    }
}
