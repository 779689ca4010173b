/*
 * Stream message with id (13 << 8) | 9 = 3337, no fields and no serialization overrides.
 */
namespace App.Messages
{
    public class PingMessage : StreamMessage
    {
        protected const byte Category = 13;
        public const ushort MessageId = (Category << 8) | 9;

        public PingMessage()
        {
            A(MessageId);
        }
    }
}
