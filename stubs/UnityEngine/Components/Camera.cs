// Stand-in of the Unity engine's Camera. A camera keeps its settings and maps points between world,
// viewport and screen from its transform, field of view (or orthographic size) and the 1280 x 720 screen;
// it draws nothing.
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(49 / 255f, 77 / 255f, 121 / 255f, 5 / 255f);

        float aspect { get { return (float)Screen.width / Screen.height; } }

        // Half the view's height and width at distance z in front of the camera.
        float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = transform.InverseTransformDirection(position - transform.position);
            float h = HalfHeight(p.z);
            return new Vector3(0.5f + p.x / (2f * h * aspect), 0.5f + p.y / (2f * h), p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            Vector3 p = new Vector3((2f * position.x - 1f) * h * aspect, (2f * position.y - 1f) * h, position.z);
            return transform.position + transform.TransformDirection(p);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        // Whether a box on the given layer is at least partly inside the view (tested as its enclosing sphere).
        internal bool Sees(Bounds b, int layer)
        {
            if ((cullingMask & (1 << layer)) == 0) return false;
            Vector3 c = transform.InverseTransformDirection(b.center - transform.position);
            float r = b.size.magnitude / 2f;
            if (c.z + r < nearClipPlane || c.z - r > farClipPlane) return false;
            if (orthographic)
                return Math.Abs(c.x) <= orthographicSize * aspect + r && Math.Abs(c.y) <= orthographicSize + r;
            float ty = HalfHeight(1f), tx = ty * aspect;
            return Math.Abs(c.x) <= c.z * tx + r * (float)Math.Sqrt(1 + tx * tx) && Math.Abs(c.y) <= c.z * ty + r * (float)Math.Sqrt(1 + ty * ty);
        }
    }
}
