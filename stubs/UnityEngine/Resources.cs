// Stand-in for Unity's Resources: there is no art or sound here, so every path loads a blank
// placeholder whose name is the path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            Object asset;
            if (!s_Loaded.TryGetValue(key, out asset))
            {
                asset = (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = path;
                s_Loaded[key] = asset;
            }
            return (T)asset;
        }
    }
}
