// Stand-in for Unity's SleepTimeout (the engine is not here): the special value of Screen.sleepTimeout that the game sets.
namespace UnityEngine
{
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
