// Stand-in of the Unity engine's RenderSettings, LightmapSettings, LightmapData, StaticBatchingUtility and
// SystemInfo. The settings keep what the code sets and change no picture; the device is a mid-range phone.
namespace UnityEngine
{
    public sealed class RenderSettings
    {
        public static bool fog;
        public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static float fogStartDistance;
        public static float fogEndDistance = 300f;
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static Material skybox;
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar;
    }

    public sealed class LightmapSettings
    {
        public static LightmapData[] lightmaps = new LightmapData[0];
    }

    public sealed class StaticBatchingUtility
    {
        // Batching only saves draw calls; the objects stay where and as they are.
        public static void Combine(GameObject staticBatchRoot) { }
    }

    public sealed class SystemInfo
    {
        // Megabytes, as a phone with 1 GB of memory and a mid-range graphics chip reports them.
        public static int systemMemorySize { get { return 768; } }
        public static int graphicsMemorySize { get { return 128; } }
    }
}
