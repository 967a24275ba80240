// Stand-in of the Unity engine's Rigidbody, ForceMode, RigidbodyInterpolation, the Colliders and Physics.Raycast:
// they keep what the code sets. Forces change the velocities as one physics step would; each fixed step moves a
// body by its velocity (with gravity where used), and nothing collides; a ray meets the colliders' boxes.
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, Acceleration = 5 }

    public enum RigidbodyInterpolation { Interpolate = 1 }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1f;
        public RigidbodyInterpolation interpolation;

        Vector3 Change(Vector3 v, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return v * (Time.fixedDeltaTime / mass);
                case ForceMode.Acceleration: return v * Time.fixedDeltaTime;
                case ForceMode.Impulse: return v * (1f / mass);
                default: return v;
            }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) velocity += Change(force, mode);
        }

        /// <summary>One fixed step of motion: gravity, then position and rotation by the velocities.</summary>
        internal void Integrate(float dt)
        {
            if (isKinematic) return;
            if (useGravity) velocity += new Vector3(0f, -9.81f, 0f) * dt;
            transform.position += velocity * dt;
            if (angularVelocity.sqrMagnitude > 0f)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }

        // The body's inertia is taken as its mass.
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic) angularVelocity += Change(torque, mode);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider { }
}

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }

    /// <summary>A ray meets the enabled colliders of the active objects: a box collider is the unit
    /// cube under its transform; a mesh collider, whose mesh is not kept, is its bounds, the world
    /// box around that cube. A collider the ray starts inside is not met, as in Unity.</summary>
    public static class Physics
    {
        /// <summary>The nearest collider met within maxDistance, with the point and its distance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            bool met = false;
            foreach (Object o in Engine.LiveObjects(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (!c.enabled) continue;
                Transform t = c.transform;
                float near;
                bool hit;
                if (c is MeshCollider)
                {
                    Vector3 p = t.position, half = Vector3.zero;
                    for (int i = 0; i < 3; i++)
                    {
                        Vector3 axis = Vector3.zero;
                        axis[i] = 0.5f;
                        Vector3 s = t.TransformPoint(axis) - p;
                        half += new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
                    }
                    hit = Enter(origin - p, dir, half, out near);
                }
                else
                {
                    // In the box's own space the ray's parameter is still the world distance. The
                    // direction is taken at the box, where the floats are fine.
                    Vector3 local = t.InverseTransformPoint(origin), step = t.InverseTransformPoint(t.position + dir) - t.InverseTransformPoint(t.position);
                    hit = Enter(local, step, new Vector3(0.5f, 0.5f, 0.5f), out near);
                }
                if (!hit || near > maxDistance || (met && near >= hitInfo.distance)) continue;
                met = true;
                hitInfo.distance = near;
                hitInfo.point = origin + dir * near;
            }
            return met;
        }

        /// <summary>Where a ray from outside enters the box of these half sizes about the origin.</summary>
        static bool Enter(Vector3 o, Vector3 d, Vector3 half, out float near)
        {
            near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (Mathf.Abs(o[i]) > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            return near <= far && near >= 0f;
        }
    }

    /// <summary>Unity's built-in layers and the project's own, at the numbers the game's masks give them.</summary>
    public struct LayerMask
    {
        static readonly string[] names = new string[32];

        static LayerMask()
        {
            names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
            names[8] = "Enemy"; names[9] = "Friendly"; names[10] = "EnemyWeapon"; names[11] = "FriendlyWeapon";
            names[12] = "UpestNGUI"; names[14] = "Target"; names[16] = "Plane"; names[18] = "Dixing";
        }

        public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }

    }
}
