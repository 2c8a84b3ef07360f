// Stand-in for Unity's WaitForEndOfFrame (the engine is not here): a coroutine resumes at the end of the frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
