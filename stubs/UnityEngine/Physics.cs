// Stand-in of the Unity engine (UnityEngine), written from the scripts' calls: box colliders that
// overlap send trigger and collision messages, and line casts. Bodies are not moved by gravity or
// contacts: a Rigidbody2D keeps the velocity it is given.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position { get { return transform.position; } }

        /// <summary>Mass 1: the velocity changes by force times deltaTime.</summary>
        public void AddForce(Vector2 force) { velocity = velocity + force * Time.deltaTime; }
    }

    /// <summary>A box of size centred on its object.</summary>
    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector2 gap = transform.position - other.transform.position;
            return Mathf.Abs(gap.x) <= (size.x + other.size.x) / 2 && Mathf.Abs(gap.y) <= (size.y + other.size.y) / 2;
        }

        /// <summary>Where along the segment from start to end it enters the box, 0 to 1, or -1 for a miss.</summary>
        internal float Crossing(Vector2 start, Vector2 end)
        {
            Vector2 centre = transform.position;
            float[] from = { start.x, start.y }, along = { end.x - start.x, end.y - start.y };
            float[] low = { centre.x - size.x / 2, centre.y - size.y / 2 }, high = { centre.x + size.x / 2, centre.y + size.y / 2 };
            float enter = 0, leave = 1;
            for (int axis = 0; axis < 2; axis++)
            {
                if (along[axis] == 0)
                {
                    if (from[axis] < low[axis] || from[axis] > high[axis])
                        return -1;
                    continue;
                }
                float a = (low[axis] - from[axis]) / along[axis], b = (high[axis] - from[axis]) / along[axis];
                enter = System.Math.Max(enter, System.Math.Min(a, b));
                leave = System.Math.Min(leave, System.Math.Max(a, b));
            }
            return enter <= leave ? enter : -1;
        }
    }

    public class Collision2D
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject { get; }
        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>The nearest live collider on a layer in layerMask that the segment crosses.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = 2;
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>())
            {
                float at = collider.Crossing(start, end);
                if ((layerMask & (1 << collider.gameObject.layer)) != 0 && at >= 0 && at < nearest)
                {
                    nearest = at;
                    hit.collider = collider;
                }
            }
            return hit;
        }

        /// <summary>Each frame: trigger enter and stay, or collision stay, to both of each overlapping pair.</summary>
        internal static void Step()
        {
            Collider2D[] live = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    if (!a.Overlaps(b))
                        continue;
                    now.Add((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (!touching.Contains((a, b)))
                            Tell(a, b, "OnTriggerEnter2D", b, a);
                        Tell(a, b, "OnTriggerStay2D", b, a);
                    }
                    else
                        Tell(a, b, "OnCollisionStay2D", new Collision2D(b.gameObject), new Collision2D(a.gameObject));
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Tell(Collider2D a, Collider2D b, string message, object toA, object toB)
        {
            foreach (Component component in a.gameObject.components.ToList())
                Engine.Send(component, message, toA);
            foreach (Component component in b.gameObject.components.ToList())
                Engine.Send(component, message, toB);
        }
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
        static readonly Dictionary<int, string> userLayers = new Dictionary<int, string>();

        /// <summary>-1 for a name no layer has.</summary>
        public static int NameToLayer(string layerName)
        {
            int builtIn = System.Array.IndexOf(names, layerName);
            return builtIn >= 0 ? builtIn : userLayers.Where(l => l.Value == layerName).Select(l => l.Key).DefaultIfEmpty(-1).First();
        }

        /// <summary>Host side: names a user layer (8 to 31), as the project settings do.</summary>
        public static void SetLayerName(int layer, string layerName) { userLayers[layer] = layerName; }
    }
}
