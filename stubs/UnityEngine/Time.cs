// Stand-in for the Unity engine (UnityEngine); not part of the game.
namespace UnityEngine
{
    /// <summary>
    /// The simulated clock that Engine.Step advances. Inside a fixed step time and deltaTime are the
    /// fixed ones, as in Unity. Realtime is the same simulated clock; timeScale scales the rest, so
    /// at 0 scaled time, and with it the fixed steps, stand still.
    /// </summary>
    public class Time
    {
        internal static double s_Time;
        internal static double s_FixedTime;
        internal static double s_UnscaledTime;
        internal static float s_DeltaTime;
        internal static float s_UnscaledDeltaTime;
        internal static int s_FrameCount;
        internal static bool s_InFixedStep;
        static float s_FixedDeltaTime = 0.02f;

        /// <summary>Scaled time now, in double (the fixed time during a fixed step).</summary>
        internal static double now { get { return s_InFixedStep ? s_FixedTime : s_Time; } }

        public static float time { get { return (float)now; } }

        public static float deltaTime { get { return s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime; } }

        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime
        {
            get { return s_FixedDeltaTime; }
            set { s_FixedDeltaTime = value > 0.0001f ? value : 0.0001f; }
        }

        public static int frameCount { get { return s_FrameCount; } }

        internal static void BeginFrame(float frameDelta)
        {
            s_FrameCount++;
            s_UnscaledTime += frameDelta;
            s_UnscaledDeltaTime = frameDelta;
            s_DeltaTime = frameDelta * timeScale;
            s_Time += s_DeltaTime;
        }

        internal static void Reset()
        {
            s_Time = s_FixedTime = s_UnscaledTime = 0;
            s_DeltaTime = s_UnscaledDeltaTime = 0f;
            timeScale = 1f;
            s_FrameCount = 0;
            s_InFixedStep = false;
            s_FixedDeltaTime = 0.02f;
        }
    }
}
