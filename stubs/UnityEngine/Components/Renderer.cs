// Stand-in of the Unity engine's Renderer and its kinds (MeshRenderer, TrailRenderer, ParticleSystemRenderer):
// keeps materials and lightmap settings; draws nothing. Without a mesh its bounds are a unit cube under the transform.
using System;

namespace UnityEngine
{
    public abstract class Renderer : Component
    {
        bool isEnabled = true;
        Material[] mats = new Material[0];
        Material instance;
        int instanceOwner; // instance id of the renderer that made `instance`, so a copied renderer makes its own

        public int lightmapIndex = -1;
        public Vector4 lightmapTilingOffset = new Vector4(1, 1, 0, 0);

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

        public Material sharedMaterial
        {
            get { return mats.Length > 0 ? mats[0] : null; }
            set
            {
                Material[] a = new Material[Math.Max(1, mats.Length)];
                Array.Copy(mats, a, mats.Length);
                a[0] = value;
                mats = a;
            }
        }

        // As in Unity, the first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                Material shared = sharedMaterial;
                if ((object)shared != null && !(ReferenceEquals(shared, instance) && instanceOwner == GetInstanceID()))
                    material = new Material(shared) { name = shared.name + " (Instance)" };
                return sharedMaterial;
            }
            set { sharedMaterial = value; instance = value; instanceOwner = GetInstanceID(); }
        }

        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 p = t.position;
                Vector3 a = t.TransformPoint(new Vector3(0.5f, 0, 0)) - p;
                Vector3 b = t.TransformPoint(new Vector3(0, 0.5f, 0)) - p;
                Vector3 c = t.TransformPoint(new Vector3(0, 0, 0.5f)) - p;
                return new Bounds(p, new Vector3(Span(a.x, b.x, c.x), Span(a.y, b.y, c.y), Span(a.z, b.z, c.z)));
            }
        }

        static float Span(float x, float y, float z) { return 2 * (Math.Abs(x) + Math.Abs(y) + Math.Abs(z)); }

        // Visible while enabled and active and inside the view of some active camera that renders its layer.
        public bool isVisible
        {
            get
            {
                if (!isEnabled || !gameObject.activeInHierarchy) return false;
                Bounds b = bounds;
                foreach (Camera cam in FindObjectsOfType<Camera>())
                    if (cam.isActiveAndEnabled && cam.Sees(b, gameObject.layer)) return true;
                return false;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }
}
