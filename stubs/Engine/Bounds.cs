// Stand-in for Unity's Bounds (the engine is not here): a box given by its size.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 size;
    }
}
