// Stand-in for Unity's KeyCode (the engine is not here): the keys the game reads, with Unity's numbers.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        B = 98,
        LeftShift = 304
    }
}
