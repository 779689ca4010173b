/*
 * Loads a mask from the file path given by ResourceManager.GetPath. The file holds a 32-bit
 * version, a 32-bit byte length, then that many bytes, which go into a DynamicPacket and are
 * deserialized into a new MaskData exposed as Mask. Load returns false when the file is absent or
 * the version is not 1, and then Mask keeps its earlier value.
 */
using UnityEngine;
using System.IO;

namespace Game
{
    public class MaskFileReader
    {
        MaskData m_MaskData = null;

        public MaskData Mask
        {
            get { return m_MaskData; }
            private set { m_MaskData = value; }
        }

        public bool Load(string filename)
        {
            string path = ResourceManager.GetPath(filename);

            if (!File.Exists(path))
            {
                return false;
            }

            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(fs);
            try
            {

            int version = reader.ReadInt32();
            int length = reader.ReadInt32();
            byte[] data = reader.ReadBytes(length);
            DynamicPacket packet = new DynamicPacket(data);

            switch (version)
            {
                case 1:
                     Mask = new MaskData();
                     Mask.Deserialize(packet);
                    break;
                default:
                    return false;
            } 

            return true;
            }
            finally
            {
                // The reader and stream are closed on every exit, including the unknown-version
                // return and any exception thrown by a read.
                reader.Close();
                fs.Close();
            }
        }
    }
}
