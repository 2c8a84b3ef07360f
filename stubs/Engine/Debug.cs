// Stand-in for Unity's Debug (the engine is not here): one line per message on standard output (line breaks become spaces).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Write("[log] ", message);
        }

        public static void LogWarning(object message)
        {
            Write("[warn] ", message);
        }

        public static void LogError(object message)
        {
            Write("[error] ", message);
        }

        private static void Write(string prefix, object message)
        {
            string text = message != null ? message.ToString() : "Null";
            Console.Out.WriteLine(prefix + text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' '));
        }
    }
}
