// Stand-in for the engine's built-in components (not the engine itself): box colliders and raycasts,
// a velocity-only rigidbody, renderers that keep their sprite and colours, an animator that keeps its
// last state or trigger, and an orthographic camera looking along +z.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    // Center and size are in world units, around the object's position; rotation and scale are ignored.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Min { get { return go.ownTransform.position + center - size * 0.5f; } }
        internal Vector3 Max { get { return go.ownTransform.position + center + size * 0.5f; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        // Mass 1: the force acts for one fixed step.
        public void AddForce(Vector3 force) { velocity = velocity + force * Engine.step; }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        public Material material = new Material();
        internal override Component Copy()
        {
            var r = (Renderer)base.Copy();
            r.material = new Material { color = material.color };
            return r;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        // The last state played or trigger set, for the host to show.
        public string last;
        public void SetTrigger(string name) { last = name; }
        public void Play(string stateName) { last = stateName; }
    }

    public class Camera : Behaviour
    {
        public const float screenWidth = 1280, screenHeight = 720;
        public float orthographicSize = 5;

        public static Camera main
        {
            get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); }
        }

        float PixelsPerUnit { get { return screenHeight / (2 * orthographicSize); } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + screenWidth / 2, (p.y - c.y) * PixelsPerUnit + screenHeight / 2, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - screenWidth / 2) / PixelsPerUnit + c.x, (p.y - screenHeight / 2) / PixelsPerUnit + c.y, p.z + c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 w = ScreenToWorldPoint(p);
            return new Ray(new Vector3(w.x, w.y, transform.position.z), new Vector3(0, 0, 1));
        }
    }

    public static class Physics
    {
        const int ignoreRaycastLayer = 2;

        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            return Raycast(ray, out hit, float.PositiveInfinity, ~(1 << ignoreRaycastLayer));
        }

        // The nearest box along the ray; a box that holds the ray's start is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            foreach (BoxCollider box in Engine.scene.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                         .SelectMany(g => g.components).OfType<BoxCollider>())
            {
                float near = Entry(ray, box);
                if (near > 0 && near <= distance && near < hit.distance)
                    hit = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = box };
            }
            return !(hit.collider is null);
        }

        static float Entry(Ray ray, BoxCollider box)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 min = box.Min, max = box.Max;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }
}
