// Stand-in for the Unity engine: vectors, the camera, the mouse and ray casts, with only the members that
// the game's scripts and the host (examples/Play) call. It is not Unity.
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    // A box centred on its object's position.
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Camera : Component
    {
        public static Camera main => (Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault();

        // The camera looks straight down: screen point (x, y) lies over world (x, z).
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, transform.position.y, position.y), new Vector3(0, -1, 0));
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        private static readonly bool[] buttonsDown = new bool[3];

        public static bool GetMouseButtonDown(int button) => buttonsDown[button];

        // The host presses a button; it is down for the next frame only.
        public static void PressMouseButton(int button)
        {
            buttonsDown[button] = true;
        }

        internal static void ReleaseMouseButtons()
        {
            System.Array.Clear(buttonsDown);
        }
    }

    public static class Physics
    {
        // The nearest active collider that the ray passes through.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                Vector3 centre = box.transform.position;
                float near = 0;
                float far = float.MaxValue;
                if (Slab(ray.origin.x, ray.direction.x, centre.x, box.size.x, ref near, ref far)
                    && Slab(ray.origin.y, ray.direction.y, centre.y, box.size.y, ref near, ref far)
                    && Slab(ray.origin.z, ray.direction.z, centre.z, box.size.z, ref near, ref far)
                    && near < nearest)
                {
                    nearest = near;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }

        // Narrows [near, far], the stretch of the ray inside the box along one axis; false once it is empty.
        private static bool Slab(float origin, float direction, float centre, float size, ref float near, ref float far)
        {
            float min = centre - size / 2;
            float max = centre + size / 2;
            if (direction == 0)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / direction;
            float t2 = (max - origin) / direction;
            near = System.Math.Max(near, System.Math.Min(t1, t2));
            far = System.Math.Min(far, System.Math.Max(t1, t2));
            return near <= far;
        }
    }
}
