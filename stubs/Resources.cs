// Stand-in for the Unity engine: Resources reads files under "Resources/" beside the running assembly.
// A text file gives a TextAsset with its text; for other asset types a file (a blank placeholder) gives a
// blank asset named by its path; no file gives null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(folder)) return null;
            var files = new List<string>(Directory.GetFiles(folder));
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
                if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(path)) return Asset<T>(file, path);
            return null;
        }

        /// <summary>Every file of the folder, sorted by file name.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Root, path);
            var result = new List<T>();
            if (!Directory.Exists(folder)) return result.ToArray();
            var files = new List<string>(Directory.GetFiles(folder));
            files.Sort(StringComparer.Ordinal);
            foreach (string file in files)
                result.Add(Asset<T>(file, path.TrimEnd('/') + "/" + Path.GetFileNameWithoutExtension(file)));
            return result.ToArray();
        }

        // The same asset object for the same path and type, as Unity gives.
        static T Asset<T>(string file, string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            if (!loaded.TryGetValue(key, out Object asset) || asset == null)
            {
                bool text = typeof(T) == typeof(TextAsset);
                asset = text ? new TextAsset(File.ReadAllText(file)) : (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = text ? Path.GetFileName(path) : path;
                loaded[key] = asset;
            }
            return (T)asset;
        }
    }
}
