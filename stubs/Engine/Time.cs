// Stand-in for Unity's Time (the engine is not here): game time, advanced by EngineHost.Step.
namespace UnityEngine
{
    public static class Time
    {
        // Kept in double so that waits by game time do not drift; read as float like Unity's.
        internal static double s_Time;

        public static float time
        {
            get { return (float)s_Time; }
        }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }

        internal static void Advance(float dt)
        {
            s_Time += dt;
            deltaTime = dt;
            frameCount++;
        }
    }
}
