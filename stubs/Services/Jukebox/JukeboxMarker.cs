// Stand-in for the Jukebox library (not used by the game beyond its using): one type so the namespace exists for other assemblies.
namespace Jukebox
{
    internal static class JukeboxMarker
    {
    }
}
