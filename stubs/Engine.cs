// Stand-in for the Unity engine: the host's part (scene, frames, coroutines, contacts) and Physics2D.Raycast.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static Action<int> builder;
        public static int scene;
        public static bool quitAsked;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
            public int born;
        }

        static List<Routine> routines = new List<Routine>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static int frame;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Load(int index)
        {
            // Unity's LoadScene takes effect on a later frame, but here the old scene's objects,
            // coroutines and contacts are dropped and the new scene is built at once.
            objects = new List<GameObject>();
            routines.Clear();
            touching.Clear();
            scene = index;
            builder(index);
        }

        // as the editor sets a serialized field
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Any).SetValue(target, value);
        }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            List<MonoBehaviour> behaviours = Active<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in behaviours)
                if (Live(b) && b.enabled) Send(b, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.born == frame) continue;
                r.wait -= Time.deltaTime;
                if (!Live(r.owner) || (r.wait <= 0 && !Step(r))) routines.Remove(r);
            }
            Contacts();
            Input.down.Clear();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps, born = frame };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.steps.MoveNext()) return false;
            r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0f;
            return true;
        }

        static bool Live(Component c) { return c.gameObject.activeSelf && objects.Contains(c.gameObject); }

        // the components of type T on the active objects of the scene
        internal static List<T> Active<T>()
        {
            return objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            b.GetType().GetMethod(message, Any)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // tiles are 1x1 boxes; a pair that comes to overlap gets OnCollisionEnter2D once each
        static void Contacts()
        {
            List<Rigidbody2D> tiles = Active<Rigidbody2D>();
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < tiles.Count; i++)
                for (int j = i + 1; j < tiles.Count; j++)
                {
                    Vector3 p = tiles[i].transform.position, q = tiles[j].transform.position;
                    // Unity raises these contacts from colliders under physics, but here any two
                    // bodies whose centres lie under 1 apart on both x and y touch.
                    if (Math.Abs(p.x - q.x) < 1f && Math.Abs(p.y - q.y) < 1f) now.Add((tiles[i].gameObject, tiles[j].gameObject));
                }
            foreach ((GameObject a, GameObject b) in now.Except(touching).ToList())
            {
                foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnCollisionEnter2D", new Collision2D { gameObject = b });
                foreach (MonoBehaviour m in b.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnCollisionEnter2D", new Collision2D { gameObject = a });
            }
            touching = now;
        }
    }

    public struct RaycastHit2D
    {
        /// <summary>
        /// Unity types this field as Collider2D, but here it holds the Rigidbody2D that was hit.
        /// </summary>
        public Rigidbody2D collider;
    }

    public static class Physics2D
    {
        // the nearest tile on a layer of the mask whose box the ray crosses within the distance
        public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float best = distance;
            // Unity casts against Collider2D shapes, but here each active object with a
            // Rigidbody2D counts as a unit box on x and y, whether it has a collider or not.
            foreach (Rigidbody2D body in Engine.Active<Rigidbody2D>())
            {
                if ((layerMask & (1 << body.gameObject.layer)) == 0) continue;
                Vector3 p = body.transform.position;
                float near = 0f, far = best;
                for (int axis = 0; axis < 2; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y, c = axis == 0 ? p.x : p.y;
                    if (d == 0f) { if (Math.Abs(o - c) > 0.5f) far = -1f; continue; }
                    float t1 = (c - 0.5f - o) / d, t2 = (c + 0.5f - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) { hit.collider = body; best = near; }
            }
            return hit;
        }
    }
}
