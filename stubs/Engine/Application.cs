// Stand-in for Unity's Application (the engine is not here): quitting and opening web pages are recorded for the host.
namespace UnityEngine
{
    public static class Application
    {
        // Only asks: the host sees EngineHost.QuitRequested and calls EngineHost.Quit.
        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            EngineHost.OpenedUrls.Add(url);
            Debug.Log("Opening URL: " + url);
        }
    }
}
