// Stand-in of the Unity engine's Resources and TextAsset: Load(path) over the Resources folder
// copied beside the program, case-insensitive. Text files give a TextAsset, a .prefab a GameObject
// built from its manifest, art and sound files blank assets; a path with no file gives null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// This TextAsset exposes only text, while Unity's also offers the raw bytes.
    /// </summary>
    public class TextAsset : Object
    {
        readonly byte[] data;

        internal TextAsset(byte[] bytes) { data = bytes; }

        public string text
        {
            get
            {
                string s = Encoding.UTF8.GetString(data);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public override string ToString() { return text; }
    }

    /// <summary>
    /// This class is empty, unlike Unity's AsyncOperation, which reports isDone and progress.
    /// </summary>
    public class AsyncOperation
    {
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".csv", ".bytes", ".json", ".xml", ".html", ".htm", ".yaml" };
        static readonly string[] textureExtensions = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".gif", ".exr" };
        static readonly string[] audioExtensions = { ".wav", ".mp3", ".ogg", ".aif", ".aiff" };
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static Dictionary<string, List<string>> index;

        /// <summary>The folder Load reads: Resources beside the program.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        static Dictionary<string, List<string>> Index()
        {
            if (index != null) return index;
            index = new Dictionary<string, List<string>>();
            if (!Directory.Exists(root)) return index;
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string rel = Path.GetRelativePath(root, file).Replace('\\', '/');
                string key = (Path.GetDirectoryName(rel).Replace('\\', '/') + "/" + Path.GetFileNameWithoutExtension(rel)).TrimStart('/').ToLowerInvariant();
                if (!index.TryGetValue(key, out List<string> list)) index[key] = list = new List<string>();
                list.Add(file);
            }
            return index;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string key = path.Replace('\\', '/').Trim('/').ToLowerInvariant();
            if (!Index().TryGetValue(key, out List<string> files)) return null;
            foreach (string file in files)
            {
                Object asset = LoadFile(file);
                if (asset == null) continue;
                if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance))
                {
                    Component c = go.GetComponent(systemTypeInstance);
                    if (c != null) return c;
                }
            }
            return null;
        }

        static Object LoadFile(string file)
        {
            if (cache.TryGetValue(file, out Object cached) && cached) return cached;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset = null;
            // Only prefab and text files are read, unlike Unity, which loads each file's contents:
            // images give a blank 2 by 2 texture, sounds and animations an empty clip, and
            // materials a plain Diffuse material.
            if (ext == ".prefab") asset = SceneBuilder.BuildPrefab(file);
            else if (textExtensions.Contains(ext)) asset = new TextAsset(File.ReadAllBytes(file));
            else if (textureExtensions.Contains(ext)) asset = new Texture2D(2, 2);
            else if (audioExtensions.Contains(ext)) asset = Blank(typeof(AudioClip));
            else if (ext == ".mat") asset = new Material(Shader.Find("Diffuse"));
            else if (ext == ".anim") asset = Blank(typeof(AnimationClip));
            if (asset == null) return null;
            asset.name = name;
            cache[file] = asset;
            return asset;
        }

        internal static Object Blank(Type type)
        {
            try { return (Object)Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { return null; }
        }

        /// <summary>
        /// This call unloads nothing and leaves the cache as it is, unlike Unity's, which frees
        /// assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        internal static void ClearCache() { cache.Clear(); }
    }
}
