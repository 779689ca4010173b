/*
 * Status stream message carrying a sequence number, two flags and a priority, serialized field by
 * field in declaration order.
 */
namespace App.Messages
{
    public class StatusMessage : StreamMessage
    {
        protected const byte Category = 14;
        /// <summary>
        /// (14 &lt;&lt; 8) | 9 gives 3593.
        /// </summary>
        public const ushort MessageId = (Category << 8) | 9;
        public ushort Sequence;
        public bool IsReliable;
        public bool IsCompressed;
        public byte Priority;

        public StatusMessage()
        {
            A(MessageId);
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(Sequence);
            stream.Write(IsReliable);
            stream.Write(IsCompressed);
            stream.Write(Priority);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            // Reads mirror the order in Serialize, and swapping any two breaks decoding of the
            // rest.
            stream.Read(out Sequence);
            stream.Read(out IsReliable);
            stream.Read(out IsCompressed);
            stream.Read(out Priority);
        }
    }
}
