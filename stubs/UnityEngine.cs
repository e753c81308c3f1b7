// Stand-in for the Unity engine (namespace UnityEngine): only the members the game's scripts call,
// plus the little the example host needs to drive them. Nothing is drawn, heard or simulated; what
// the engine would do for a person (a sound, a URL, quitting) is said in one console line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object[] FindObjectsOfType(Type type)     // Active components of that type
        {
            var found = new List<Object>();
            foreach (GameObject go in GameObject.all)
                if (go.activeSelf)
                    found.AddRange(go.components.FindAll(c => type.IsInstanceOfType(c)));
            Array result = Array.CreateInstance(type, found.Count);     // An array of that very type
            for (int i = 0; i < found.Count; i++)
                result.SetValue(found[i], i);
            return (Object[])result;
        }

        public static void Destroy(Object obj)
        {
            // An object that is not a GameObject, such as a component, is not removed here, and a
            // GameObject leaves at once. Unity removes components too, and destroys an object only
            // after the current Update loop.
            GameObject.all.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> all = new List<GameObject>();     // Objects of the open scene
        public readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.name = name;
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        class Pending { public double due; public MonoBehaviour owner; public IEnumerator routine; public string method; }
        static readonly List<Pending> pending = new List<Pending>();     // Waiting coroutines and Invokes
        static double clock;        // Scaled seconds since launch

        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>
        /// Here this returns nothing; Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Step(new Pending { owner = this, routine = routine });      // Runs up to its first yield at once
        }

        public void Invoke(string methodName, float time)
        {
            pending.Add(new Pending { due = clock + time, owner = this, method = methodName });
        }

        public void CancelInvoke(string methodName)
        {
            pending.RemoveAll(p => p.owner == this && p.method == methodName);
        }

        static void Step(Pending p)
        {
            if (!p.routine.MoveNext())
                return;
            var wait = p.routine.Current as WaitForSeconds;
            p.due = clock + (wait == null ? 0 : wait.seconds);
            pending.Add(p);
        }

        // The engine's part of a frame after every Update: scaled time moves on by Time.deltaTime,
        // then due coroutines resume and due Invokes are called.
        public static void RunDue()
        {
            clock += Time.deltaTime;
            foreach (Pending p in pending.FindAll(p => p.due <= clock + 1e-6))
            {
                if (!pending.Remove(p))
                    continue;       // Cancelled meanwhile
                if (p.routine != null)
                    Step(p);
                else
                    p.owner.GetType().GetMethod(p.method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p.owner, null);
            }
        }

        public static void StopAll() { pending.Clear(); }     // The scene is closed
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        // Nothing is drawn, so camera aims and orbits are not kept
        public void LookAt(Transform target) { }
        public void LookAt(Vector3 worldPosition) { }

        public void RotateAround(Vector3 point, Vector3 axis, float angle) { }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
    }

    public struct Quaternion { }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Unity sets deltaTime itself and gives it read-only. Here it is a plain field that the
        /// host writes each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();     // In memory only

        public static int GetInt(string key)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) { saved[key] = value; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (AudioListener.volume > 0)
                Console.WriteLine("sound played: " + clip.name);
        }

        public void Stop() { Console.WriteLine("sound stopped: " + name); }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Sprite : Object { }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public enum RigidbodyConstraints { None, FreezeAll }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component { }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Application
    {
        public static bool quit;        // Set once the game has quit

        public static void Quit()
        {
            quit = true;
            Console.WriteLine("game quit");
        }

        public static void OpenURL(string url) { Console.WriteLine("URL opened: " + url); }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
