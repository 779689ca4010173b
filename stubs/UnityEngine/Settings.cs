// Stand-in of the Unity engine: QualitySettings, RenderSettings, LightmapSettings/LightmapData/LightProbes, Handheld.
namespace UnityEngine
{
    public static class QualitySettings
    {
        private static readonly string[] s_Names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        private static int s_Level = 3;
        public static int GetQualityLevel() { return s_Level; }
        public static void SetQualityLevel(int index) { s_Level = Mathf.Clamp(index, 0, s_Names.Length - 1); }
        public static void IncreaseLevel() { SetQualityLevel(s_Level + 1); }
        public static void DecreaseLevel() { SetQualityLevel(s_Level - 1); }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f);
        public static Color fogColor { get; set; } = Color.gray;
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }

    public sealed class LightProbes : Object { }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightProbes lightProbes { get; set; }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return false; }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }
}
