/*
 * Plain holder for a packet header's type, id, sequence, size and offset.
 */
namespace App.Tiles
{
    using System;

    public class ChatPacketHeader
    {
        public byte Type;
        public uint Id;
        public uint Sequence;
        public uint Size;
        public uint Offset;
    }
}
