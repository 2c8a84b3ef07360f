// Stand-in for Unity's YieldInstruction (the engine is not here): the base of what a coroutine may wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
