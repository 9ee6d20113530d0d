// Stand-in for the Unity engine: what the game calls, run in frames.

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Removes the object from the scene at once, unlike Unity, which delays destruction until
    /// after the current frame's update loop.
    /// </summary>
    public static void Destroy(GameObject o) => Engine.scene.Remove(o);

    /// <summary>
    /// Clones each component with MemberwiseClone, so fields holding objects stay shared with the
    /// prefab. Unity instead gives the copy its own serialized data.
    /// </summary>
    public static GameObject Instantiate(GameObject prefab) => new(prefab.components.Select(c => (Component)c.MemberwiseClone()).ToArray())
    {
        tag = prefab.tag, transform = { position = prefab.transform.position },
    };
}

public class GameObject : Object
{
    public string tag;
    public Transform transform = new();
    public List<Component> components = new();
    public bool activeInHierarchy = true;

    public GameObject(params Component[] added)
    {
        Engine.scene.Add(this);
        foreach (var c in added)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.Call(c, "Awake");
        }
    }

    public void SetActive(bool value) => activeInHierarchy = value;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component { public bool enabled = true; }

public class SerializeField : Attribute { }

public class Transform : Component { public Vector2 position; }

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new(0, 1);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
}

public class BoxCollider2D : Component { public Vector2 size = new(1, 1); }

public record Collision2D(BoxCollider2D collider);

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    /// <summary>
    /// Applies only the y part of the force and ignores mass, unlike Unity, which applies both axes
    /// scaled by the body's mass.
    /// </summary>
    public void AddForce(Vector2 force) => velocity.y += force.y * Engine.frame;
}

public class Animator : Component { public float speed = 1; }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public bool loop;
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    public void Stop() => Console.WriteLine("music stopped");
}

public enum KeyCode { Space = 32, Mouse0 = 323 }

public class Input
{
    public static HashSet<KeyCode> keys = new();
    public static int touchCount;
    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    public static bool GetMouseButtonDown(int button) => keys.Contains(KeyCode.Mouse0 + button);
}

public class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.Next(16777217) / 16777216f;
}

public record WaitForSeconds(float seconds);

public class PlayerPrefs
{
    /// <summary>
    /// Keeps values in memory only, unlike Unity, which saves them between runs.
    /// </summary>
    static Dictionary<string, int> ints = new();
    public static int GetInt(string key, int fallback) => ints.GetValueOrDefault(key, fallback);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public class Application { public static void OpenURL(string url) => Console.WriteLine("open " + url); }

public class Debug { public static void Log(object message) => Console.Error.WriteLine(message); }

public static class Engine
{
    public const float frame = .02f;
    public static List<GameObject> scene = new();
    public static List<(IEnumerator routine, float at)> waits = new();
    static HashSet<object> started = new(), touches = new();
    static float time;

    public static void Frame()
    {
        time += frame;
        var scripts = All<MonoBehaviour>().FindAll(s => s.enabled);
        foreach (var s in scripts.FindAll(started.Add))
            if (Call(s, "Start") is IEnumerator routine) Run(routine);
        scripts.ForEach(s => Call(s, "Update"));
        var due = waits.FindAll(w => time > w.at - 1e-3f);
        waits.RemoveAll(due.Contains);
        due.ForEach(w => Run(w.routine));
        All<Rigidbody2D>().ForEach(Move);
        Input.keys.Clear();
    }

    static void Move(Rigidbody2D body)
    {
        var me = body.gameObject.components.OfType<BoxCollider2D>().First();
        ref var p = ref body.transform.position;
        var lastY = p.y;
        body.velocity.y -= 9.81f * frame;
        p.y += body.velocity.y * frame;
        foreach (var box in All<BoxCollider2D>().FindAll(box => box != me))
        {
            var q = box.transform.position;
            float w = (me.size.x + box.size.x) / 2, h = (me.size.y + box.size.y) / 2;
            if (Math.Abs(p.x - q.x) >= w || Math.Abs(p.y - q.y) >= h) touches.Remove((body, box));
            else
            {
                if (lastY - q.y > h - 1e-3f) (p.y, body.velocity.y) = (q.y + h, 0);
                else p.x = q.x + (p.x < q.x ? -w : w);
                if (touches.Add((body, box)))
                    body.gameObject.components.ForEach(c => Call(c, "OnCollisionEnter2D", new Collision2D(box)));
            }
        }
    }

    public static void Run(IEnumerator routine)
    {
        if (routine.MoveNext()) waits.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? frame)));
    }

    static List<T> All<T>() => scene.FindAll(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

    public static object Call(object target, string message, params object[] args) =>
        target.GetType().GetRuntimeMethods().FirstOrDefault(m => m.Name == message)?.Invoke(target, args);
}
