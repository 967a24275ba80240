// Stand-in of the Unity engine's Material, Shader, Texture and Texture2D: a material keeps its shader, render
// queue and the properties set on it; textures are blank and only know their size. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        // Replaced, never changed in place, so a copy made by Instantiate never shares later changes.
        Dictionary<string, object> props = new Dictionary<string, object>();

        public Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            props = source.props;
            name = source.name;
        }

        T Get<T>(string key, T fallback) { object v; return props.TryGetValue(key, out v) ? (T)v : fallback; }

        void Set(string key, object value) { props = new Dictionary<string, object>(props) { [key] = value }; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

        public void SetColor(string propertyName, Color value) { Set(propertyName, value); }
        public Color GetColor(string propertyName) { return Get(propertyName, new Color(1, 1, 1, 1)); }
        public void SetFloat(string propertyName, float value) { Set(propertyName, value); }
        public void SetTextureOffset(string propertyName, Vector2 offset) { Set(propertyName + "/offset", offset); }
        public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "/offset", new Vector2(0, 0)); }
        public void SetTextureScale(string propertyName, Vector2 scale) { Set(propertyName + "/scale", scale); }
        public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "/scale", new Vector2(1, 1)); }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        Shader() { }

        // Every shader name is taken as built in; the same name gives the same shader.
        public static Shader Find(string name)
        {
            Shader s;
            if (!found.TryGetValue(name, out s)) found[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Texture : Object
    {
        internal int w, h;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { w = width; h = height; }
    }
}
