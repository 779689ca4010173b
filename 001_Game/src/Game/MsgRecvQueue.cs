/*
 * A fixed-size circular FIFO of protocol messages. Push writes at the write index and Pop reads at
 * the read index, and each wraps modulo the capacity. One slot always stays empty so that equal
 * indices mean empty, which lets the queue hold at most 999 messages.
 */
namespace Game
{
    using client.protocol;

    public class MsgRecvQueue
    {
        /// <summary>
        /// Capacity of the ring, written again as the literal in every modulo below.
        /// </summary>
        public const int MaxMsgNum = 0x3e8;
        private client.protocol.Protocol[] m_MsgNode = new client.protocol.Protocol[MaxMsgNum];
        private int m_ReadIndex;
        private int m_WriteIndex;

        /// <summary>
        /// Adding the capacity before the modulo keeps the result non-negative once the write index
        /// has wrapped: write 3 and read 998 give (3 + 1000 - 998) % 1000 = 5.
        /// </summary>
        public int Count() =>
            (((this.m_WriteIndex + 0x3e8) - this.m_ReadIndex) % 0x3e8);

        public client.protocol.Protocol Pop()
        {
            // Equal indices mean the queue is empty, so null comes back and no index moves.
            if (this.m_ReadIndex == this.m_WriteIndex)
            {
                return null;
            }
            int index = this.m_ReadIndex;
            // The slot is not cleared, so the array still refers to the message until a later Push
            // overwrites it.
            this.m_ReadIndex = (this.m_ReadIndex + 1) % 0x3e8;
            return this.m_MsgNode[index];
        }

        public bool Push(client.protocol.Protocol msg)
        {
            int num = (this.m_WriteIndex + 1) % 0x3e8;
            // Advancing would make the indices equal, which would look empty, so the message is
            // refused and false is returned.
            if (num == this.m_ReadIndex)
            {
                return false;
            }
            this.m_MsgNode[this.m_WriteIndex] = msg;
            this.m_WriteIndex = num;
            return true;
        }
    }
}
