// Stand-in for the Unity engine's built-in components and assets (namespace UnityEngine):
// renderers and materials, textures, text meshes, cameras, rays and box colliders, the rigid
// body, lights, flares and sound. Nothing is drawn or heard: a texture holds its pixels, a camera
// does its projection sums, a ray finds the nearest box, a body moves by its forces, and a sound
// played is written to the log.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material = new Material();

        // Each copy of an object gets its own material, as in the engine.
        internal override Component CopyTo(GameObject owner)
        {
            Renderer r = (Renderer)base.CopyTo(owner);
            r.material = new Material { color = material.color, mainTexture = material.mainTexture };
            return r;
        }
    }

    public class SpriteRenderer : Renderer { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        // A new texture is white.
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
        }

        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;

        // The engine sends the pixels to the graphics card here; there is none.
        public void Apply() { }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
        Matrix4x4? projection;

        public static Camera main => Engine.objects
            .Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public static Camera mainCamera => main;

        float aspect => (float)Screen.width / Screen.height;
        double tanHalf => Math.Tan(fieldOfView * Math.PI / 360);

        // A perspective projection from the field of view until a script sets its own.
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (projection != null) return projection.Value;
                double f = 1 / tanHalf, n = nearClipPlane, far = farClipPlane;
                return Matrix4x4.Rows(f / aspect, 0, 0, 0, 0, f, 0, 0, 0, 0, -(far + n) / (far - n), -2 * far * n / (far - n), 0, 0, -1, 0);
            }
            set => projection = value;
        }

        // World to the camera's space, which looks along its -z.
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Vector3 p = transform.position, r = transform.rotation * new Vector3(1, 0, 0),
                    u = transform.rotation * Vector3.up, b = -transform.forward;
                return Matrix4x4.Rows(r.x, r.y, r.z, -Vector3.Dot(r, p), u.x, u.y, u.z, -Vector3.Dot(u, p),
                    b.x, b.y, b.z, -Vector3.Dot(b, p), 0, 0, 0, 1);
            }
        }

        public Ray ScreenPointToRay(Vector3 point)
        {
            float x = (float)((2 * point.x / Screen.width - 1) * tanHalf * aspect), y = (float)((2 * point.y / Screen.height - 1) * tanHalf);
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }

        // Pixels from the bottom left, and z the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((float)((p.x / p.z / tanHalf / aspect + 1) * Screen.width / 2), (float)((p.y / p.z / tanHalf + 1) * Screen.height / 2), p.z);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public struct Bounds
    {
        public Vector3 center, extents;
    }

    public class Collider : Component
    {
        public virtual Bounds bounds => new Bounds { center = transform.position };
        internal virtual bool Raycast(Ray ray, out float distance)
        {
            distance = 0;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        public override Bounds bounds
        {
            get
            {
                Quaternion q = transform.rotation;
                Vector3 x = q * new Vector3(size.x / 2, 0, 0), y = q * new Vector3(0, size.y / 2, 0), z = q * new Vector3(0, 0, size.z / 2);
                return new Bounds
                {
                    center = transform.position,
                    extents = new Vector3(Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x), Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y), Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z))
                };
            }
        }

        // The ray in the box's own axes, met against each pair of faces.
        internal override bool Raycast(Ray ray, out float distance)
        {
            Quaternion back = Quaternion.Inverse(transform.rotation);
            Vector4 halves = size / 2, origin = back * (ray.origin - transform.position), direction = back * ray.direction;
            double near = double.NegativeInfinity, far = double.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                double half = halves[axis], from = origin[axis], step = direction[axis];
                if (Math.Abs(step) < 1e-12)
                {
                    if (Math.Abs(from) > half) near = double.PositiveInfinity;
                    continue;
                }
                double t1 = (-half - from) / step, t2 = (half - from) / step;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = (float)Math.Max(near, 0);
            return near <= far && far >= 0;
        }
    }

    public static class Physics
    {
        // The nearest collider of an active object that the ray meets within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
                if (c.Raycast(ray, out float d) && d <= distance && d < hit.distance)
                    hit = new RaycastHit { collider = c, distance = d };
            return hit.collider != null;
        }
    }

    // No gravity and no drag: forces added in a frame change the velocity at the next frame's
    // step, and the velocity moves the body.
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        Vector3 force;

        public void AddForce(Vector3 f) => force = force + f;

        internal void Move(float deltaTime)
        {
            velocity = velocity + force / mass * deltaTime;
            force = Vector3.zero;
            transform.position = transform.position + velocity * deltaTime;
        }
    }

    public class Flare : Object { }

    public class Light : Behaviour
    {
        public Flare flare;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) =>
            Debug.Log("Sound " + clip?.name + " played at " + position + " at volume " + AudioListener.volume);
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }
}
