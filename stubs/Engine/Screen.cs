// Stand-in for Unity's Screen (the engine is not here): a 1080 x 1920 phone at 480 dpi; all settable.
namespace UnityEngine
{
    public static class Screen
    {
        public static int height { get; set; } = 1920;

        public static float dpi { get; set; } = 480f;

        // SleepTimeout.NeverSleep or SleepTimeout.SystemSetting, or seconds.
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
