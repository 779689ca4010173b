/*
 * Stores a square grid of on/off flags packed eight per byte. Serialize writes the version, the
 * width and the raw bytes in that order, and Deserialize reads them back the same way. AllocBuffer
 * sizes the grid with every flag cleared, and GetMask and SetMask map a cell to its bit. MaskData
 * only fixes the version that new instances carry.
 */
using System;

namespace Game
{

    public class MaskBase : IDynamicData
    {
        public int Version { get; protected set; }
        public int MaskWidth { get; set; }

        private byte[] m_MaskBuffer = new byte[0];

        public MaskBase()
        {
            Version = 0;
        }

        public virtual void Serialize(DynamicPacket packet)
        {
            packet.Write(Version);
            packet.Write(MaskWidth);
            packet.Write(m_MaskBuffer);
        }

        public virtual void Deserialize(DynamicPacket packet)
        {
            // The version comes from the stream, so after reading, a MaskData can hold a version
            // other than MyVersion.
            Version = packet.ReadInt32();
            MaskWidth = packet.ReadInt32();
            m_MaskBuffer = packet.ReadBytes();
        }

        /// <summary>
        /// Width 10 gives 100 cells and (100 + 7) / 8 = 13 bytes, leaving the last 4 bits spare.
        /// </summary>
        public void AllocBuffer(int width)
        {
            MaskWidth = width;
            int maskCount = width * width;
            int bufferSize = (maskCount + 7) / 8;
            m_MaskBuffer = new byte[bufferSize];
        }

        /// <summary>
        /// Cells run row by row, lowest bit first: with width 10, (3, 2) is cell 23, which is byte
        /// 2, bit 7. Cells past the buffer read as false, and x is not checked against the width.
        /// </summary>
        public bool GetMask(int x, int y)
        {
            int maskIndex = x + MaskWidth * y;
            int byteIndex = maskIndex / 8;
            int bitIndex = maskIndex % 8;

            return byteIndex < m_MaskBuffer.Length && (m_MaskBuffer[byteIndex] & (1 << bitIndex)) > 0;
        }

        public void SetMask(int x, int y, bool hasMask)
        {
            int maskIndex = x + MaskWidth * y;
            int byteIndex = maskIndex / 8;
            int bitIndex = maskIndex % 8;

            // Writes past the end of the buffer are dropped without error.
            if (byteIndex < m_MaskBuffer.Length)
            {
                if (hasMask)
                {
                    m_MaskBuffer[byteIndex] |= (byte)(1 << bitIndex);
                }
                else
                {
                    m_MaskBuffer[byteIndex] &= (byte)~(1 << bitIndex);
                }
            }
        }
    }


    public sealed class MaskData : MaskBase
    {
        //每次数据格式变更后，版本号+1
        public const int MyVersion = 1;

        public MaskData()
        {
            Version = MyVersion;
        }
    }
} 
