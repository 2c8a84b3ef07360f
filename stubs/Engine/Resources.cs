// Stand-in for Unity's Resources (the engine is not here): every path loads a blank placeholder named after it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        // An AudioClip for AudioClip, a Texture2D for any image type (or Object), else a new T.
        public static T Load<T>(string path) where T : Object
        {
            Type type = typeof(T).IsAssignableFrom(typeof(Texture2D)) ? typeof(Texture2D) : typeof(T);
            string key = type.FullName + ":" + path;
            Object asset;
            if (!s_Loaded.TryGetValue(key, out asset))
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = path;
                s_Loaded[key] = asset;
            }
            return (T)asset;
        }
    }
}
