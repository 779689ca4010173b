/*
 * Holds one world map's configuration record. Deserialize fills it from a DynamicPacket and
 * Serialize writes it back in the same field order and with the same types. Values carry no tags
 * or names in the stream, so the two methods must change together: adding, removing or reordering
 * a field in one but not the other shifts every later read. CorrectString runs after loading and
 * replaces only MapName through the StringFileReader lookup. All setters are private, so only
 * these three methods change the values.
 */
namespace Game 
{
    public class DataWorldmap : IDynamicData
    {
        public void Serialize(DynamicPacket packet)
        {
            // This order is the wire layout and must match Deserialize field for field, because
            // nothing in the stream marks which value is which.
            packet.Write(MapId);
            packet.Write(MapName);
            packet.Write(ModelPath);
            packet.Write(SceneName);
            packet.Write(MapWidth);
            packet.Write(PKType);
            packet.Write(MapBgMusic);
            packet.Write(MapEffect);
            packet.Write(CameraMode);
            packet.Write(ShowFog);
            packet.Write(FogAlpha);
            packet.Write(JoyStick2Mode);
            packet.Write(WorldFlyIn);
            packet.Write(CantFindPath);
            // WorldFlyInX and WorldFlyInY are floats written between the booleans and the preload
            // arrays. Deserialize reads them with ReadFloat at the same positions.
            packet.Write(WorldFlyInX);
            packet.Write(WorldFlyInY);
            // PreLoad and PreLoadMore are int arrays. Deserialize reads them back with ReadInts,
            // so both directions rely on DynamicPacket's encoding of int[].
            packet.Write(PreLoad);
            packet.Write(PreLoadMore);
            packet.Write(SurfaceHeight);
            packet.Write(MinXForCamera);
            packet.Write(MaxXForCamera);
            packet.Write(RangeMinX);
            packet.Write(RangeMaxX);
            packet.Write(RangeMinZ);
            packet.Write(RangeMaxZ);
            packet.Write(IsCity);
        }

        public void Deserialize(DynamicPacket packet)
        {
             // Each Read call takes the next value in stream order. Reading the wrong type here,
             // such as ReadInt32 where Serialize wrote a string, would misalign all of the reads
             // that follow.
             MapId = packet.ReadInt32();
            MapName = packet.ReadString();
            ModelPath = packet.ReadString();
            SceneName = packet.ReadString();
            MapWidth = packet.ReadInt32();
            PKType = packet.ReadInt32();
            MapBgMusic = packet.ReadString();
            MapEffect = packet.ReadString();
            CameraMode = packet.ReadString();
            ShowFog = packet.ReadBoolean();
            FogAlpha = packet.ReadInt32();
            JoyStick2Mode = packet.ReadInt32();
            WorldFlyIn = packet.ReadBoolean();
            CantFindPath = packet.ReadBoolean();
            WorldFlyInX = packet.ReadFloat();
            WorldFlyInY = packet.ReadFloat();
            PreLoad = packet.ReadInts();
            PreLoadMore = packet.ReadInts();
            SurfaceHeight = packet.ReadFloat();
            MinXForCamera = packet.ReadFloat();
            MaxXForCamera = packet.ReadFloat();
            RangeMinX = packet.ReadFloat();
            RangeMaxX = packet.ReadFloat();
            RangeMinZ = packet.ReadFloat();
            RangeMaxZ = packet.ReadFloat();
            IsCity = packet.ReadBoolean();
        }

        public void CorrectString(StringFileReader reader)
        {
            // The MapName read from the packet is the key for reader.GetString, and the result
            // overwrites it. A second call would look up the already-replaced text.
            MapName = reader.GetString(MapName);
        }

        public int MapId { get; private set; }

        public string MapName { get; private set; }

        public string ModelPath { get; private set; }

        public string SceneName { get; private set; }

        public int MapWidth { get; private set; }

        public int PKType { get; private set; }

        public string MapBgMusic { get; private set; }

        public string MapEffect { get; private set; }

        public string CameraMode { get; private set; }

        public bool ShowFog { get; private set; }

        public int FogAlpha { get; private set; }

        public int JoyStick2Mode { get; private set; }

        public bool WorldFlyIn { get; private set; }

        public bool CantFindPath { get; private set; }

        public float WorldFlyInX { get; private set; }

        public float WorldFlyInY { get; private set; }

        /// <summary>
        /// Both arrays stay null until Deserialize has run.
        /// </summary>
        public int[] PreLoad { get; private set; }

        public int[] PreLoadMore { get; private set; }

        public float SurfaceHeight { get; private set; }

        public float MinXForCamera { get; private set; }

        public float MaxXForCamera { get; private set; }

        public float RangeMinX { get; private set; }

        public float RangeMaxX { get; private set; }

        public float RangeMinZ { get; private set; }

        public float RangeMaxZ { get; private set; }

        public bool IsCity { get; private set; }
    }
}
