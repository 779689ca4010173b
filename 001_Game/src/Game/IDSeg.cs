namespace Game
{
    // Ids of the SDK platforms (Interface.GetSDKPlatform) whose own SDK handles the Android back key.
    public class IDSeg
    {
        public enum PlatformDef : ushort
        {
            Taiwan = Msg.EPlatformType.EPlatformType_TW,
            BDWD = 900,
            AIKA,
            Korea,
            ALBUMNPP,
            STEAM,
            VIT,
        }
    }
}
