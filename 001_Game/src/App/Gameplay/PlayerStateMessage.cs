/*
 * Gameplay message carrying a single ushort Health value, written and read as its only field.
 */
namespace App.Gameplay
{
    public class PlayerStateMessage : GameplayMessage
    {
        protected const byte Category = 9;
        /// <summary>
        /// (9 &lt;&lt; 8) | 8 gives 2312, the same low byte as InventoryMessage but a different
        /// category.
        /// </summary>
        public const ushort MessageId = (Category << 8) | 8;
        public ushort Health;

        public PlayerStateMessage()
        {
            A(MessageId);
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(Health);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out Health);
        }
    }
}
