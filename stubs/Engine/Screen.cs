// Stand-in for Unity's Screen (the engine is not here): a 1080 x 1920 phone at 480 dpi.
namespace UnityEngine
{
    public static class Screen
    {
        public static int height { get; } = 1920;

        public static float dpi { get; } = 480f;

        // SleepTimeout.NeverSleep, or seconds; nothing sleeps here, so the value is not kept.
        public static int sleepTimeout
        {
            set { }
        }
    }
}
