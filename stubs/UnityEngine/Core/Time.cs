// Stand-in of the Unity engine's Time: simulated, deterministic time that the frame loop advances.
namespace UnityEngine
{
    public static class Time
    {
        static float frameTime, frameDelta;
        internal static bool inFixedStep;
        internal static float levelLoadTime;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float maximumDeltaTime = 0.3333333f;
        public static float fixedTime { get; internal set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }

        public static float time { get { return inFixedStep ? fixedTime : frameTime; } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }

        internal static void BeginFrame(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            frameDelta = System.Math.Min(dt, maximumDeltaTime) * timeScale;
            frameTime += frameDelta;
        }

        internal static void ResetClock()
        {
            frameTime = frameDelta = levelLoadTime = 0f;
            fixedTime = realtimeSinceStartup = unscaledTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
        }
    }
}
