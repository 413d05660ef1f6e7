// Stand-in for the Unity player loop: Start, FixedUpdate and Update by name, invokes, destroys and trigger overlaps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float repeat;
        }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Pending> invokes = new List<Pending>();
        internal static List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedTime;

        // Empties the scene and puts time and input back as at launch.
        public static void Reset()
        {
            scene.Clear();
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            Resources.served.Clear();
            Input.keys.Clear();
            Input.acceleration = Vector3.zero;
            Input.touchCount = 0;
            Time.time = Time.deltaTime = fixedTime = 0f;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
        }

        // Runs one frame of the given length: the fixed steps it holds, Update, due invokes, then due destroys.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            while (fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                fixedTime += Time.fixedDeltaTime;
                Send("FixedUpdate");
                Physics();
            }
            Send("Update");
            invokes.RemoveAll(i => i.target.destroyed);
            Pending next;
            while ((next = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                if (next.repeat > 0f)
                    next.due += next.repeat;
                else
                    invokes.Remove(next);
                Call(next.target, next.method);
            }
            foreach (var due in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(due);
                Kill(due.target);
            }
        }

        internal static IEnumerable<GameObject> Active() => scene.Where(g => g.activeInHierarchy).ToList();

        static List<T> All<T>() => Active().SelectMany(g => g.components).OfType<T>().ToList();

        static void Send(string message)
        {
            List<MonoBehaviour> waiting;
            while ((waiting = All<MonoBehaviour>().Where(s => s.enabled && !s.started).ToList()).Count > 0)
                foreach (var script in waiting)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (var script in All<MonoBehaviour>().Where(s => s.enabled && s.started))
                Call(script, message);
        }

        internal static void Call(MonoBehaviour script, string name, params object[] args)
        {
            var type = script.GetType();
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method is null || script.destroyed)
                return;
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        // Moves each body by its velocity, then tells both sides of every pair of spheres that starts to overlap.
        static void Physics()
        {
            foreach (var body in All<Rigidbody>())
                body.position = body.position + body.velocity * Time.fixedDeltaTime;
            var colliders = All<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    // Every collider, CapsuleCollider included, is tested as a sphere here, unlike
                    // Unity, which uses each collider's own shape.
                    if (d.x * d.x + d.y * d.y + d.z * d.z >= (a.radius + b.radius) * (a.radius + b.radius))
                        continue;
                    now.Add((a, b));
                    // Unity sends trigger messages only when one collider is a trigger and one of
                    // the pair has a Rigidbody, and it also sends OnTriggerStay and OnTriggerExit.
                    // Here any overlapping pair of enabled colliders gets OnTriggerEnter alone.
                    if (touching.Contains((a, b)))
                        continue;
                    foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Call(script, "OnTriggerEnter", b);
                    foreach (var script in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Call(script, "OnTriggerEnter", a);
                }
            touching = now;
        }

        static void Kill(GameObject target)
        {
            foreach (var child in scene.Where(g => ReferenceEquals(g.transform.parent?.gameObject, target)).ToList())
                Kill(child);
            target.destroyed = true;
            target.components.ForEach(c => c.destroyed = true);
            scene.Remove(target);
        }
    }
}
