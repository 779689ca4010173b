namespace Game.Msg
{
    // Per-kind parts of CSnapShotCharAll (char types 0, 1, 3, 4); no caller reads a field of them, so they carry none.
    public class CSnapShotPlayerAll : IDynamicData
    {
        public void Serialize(DynamicPacket packet)
        {
        }

        public void Deserialize(DynamicPacket packet)
        {
        }
    }

    public class CSnapShotNpcAll : IDynamicData
    {
        public void Serialize(DynamicPacket packet)
        {
        }

        public void Deserialize(DynamicPacket packet)
        {
        }
    }

    public class CSnapShotPetAll : IDynamicData
    {
        public void Serialize(DynamicPacket packet)
        {
        }

        public void Deserialize(DynamicPacket packet)
        {
        }
    }

    public class CSnapShotBotAll : IDynamicData
    {
        public void Serialize(DynamicPacket packet)
        {
        }

        public void Deserialize(DynamicPacket packet)
        {
        }
    }
}
