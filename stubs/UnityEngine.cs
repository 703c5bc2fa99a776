// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.SceneManagement),
// so that the game's scripts run as console code: only the members they call, plus the host-facing PlayerLoop.Frame,
// Input.PressMouseButton, SceneManager.loadedScene and PlayerPrefs.DeleteAll, with which a host plays Unity's part.
// No rendering, no physics engine (box colliders and rays only), no scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool alive => true;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || !a.alive ? b is null || !b.alive : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Here rotation is ignored and original must be a GameObject. Unity also clones a
        /// component together with its object and applies the rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)(Object)(original as GameObject).Copy(position);
        /// <summary>
        /// Here the object leaves the scene at once and compares equal to null straight away, and
        /// anything but a GameObject is ignored. Unity destroys at the end of the frame and also
        /// removes a single component.
        /// </summary>
        public static void Destroy(Object obj) => (obj as GameObject)?.Remove();
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
        public static T[] FindObjectsOfType<T>() where T : Object =>
            PlayerLoop.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            PlayerLoop.scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal override bool alive => !destroyed;

        public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.scene.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            Wake();
            return component;
        }

        /// <summary>
        /// Only a first Awake is sent here. Unity also sends OnEnable and OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        // Awake comes once, when the component is first on an active object.
        void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (Component component in components.ToArray().Where(c => !c.awoken))
            {
                component.awoken = true;
                PlayerLoop.Call(component, "Awake");
            }
            foreach (Transform child in transform.children) child.gameObject.Wake();
        }

        /// <summary>
        /// Only the object's own components are copied, not its children. Unity clones the whole
        /// hierarchy.
        /// </summary>
        internal GameObject Copy(Vector3 position)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = false };
            copy.transform.position = position;
            foreach (Component component in components) copy.components.Add(component.CopyTo(copy));
            copy.SetActive(activeSelf);
            return copy;
        }

        internal void Remove()
        {
            destroyed = true;
            PlayerLoop.scene.Remove(this);
            foreach (Transform child in transform.children) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool alive => gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(pending => ReferenceEquals(pending.owner, this));
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Host-facing: one call is one frame of Unity's player loop.
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float time, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        internal static int frame;

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            frame++;
            MonoBehaviour[] behaviours = scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => Runs(b) && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => Runs(b) && b.started)) Call(behaviour, "Update");
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToArray())
            {
                invokes.Remove(due);
                if (due.owner.alive) Call(due.owner, due.method);
            }
            foreach (var due in routines.Where(r => r.frame < frame && r.time <= Time.time).ToArray())
            {
                routines.Remove(due);
                if (due.owner.alive) Resume(due.owner, due.routine);
            }
        }

        static bool Runs(MonoBehaviour behaviour) => behaviour.alive && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
        }

        internal static void Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public static class Input
    {
        static readonly Dictionary<int, int> pressedFrames = new Dictionary<int, int>();

        public static bool GetMouseButtonDown(int button) => pressedFrames.TryGetValue(button, out int pressed) && pressed == PlayerLoop.frame;
        public static void PressMouseButton(int button) => pressedFrames[button] = PlayerLoop.frame + 1;
    }

    /// <summary>
    /// Values live in memory only. Unity keeps them between runs of the game.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public enum SystemLanguage
    {
        English, Russian, Portuguese, German, Italian, Japanese, Unknown
    }

    public static class Application
    {
        /// <summary>
        /// Read here from the .NET UI culture's English name. Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    /// <summary>
    /// Fixed at 1920 by 1080 here. Unity reports the actual screen.
    /// </summary>
    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 down => new Vector3(0, -1, 0);
        public float this[int index] => index == 0 ? x : index == 1 ? y : z;
        /// <summary>
        /// A zero vector gives NaN here. Unity returns the zero vector.
        /// </summary>
        public Vector3 normalized => this * (1 / (float)Math.Sqrt(x * x + y * y + z * z));

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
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

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The screen point is ignored here, so the ray always starts at the camera and runs along
        /// its forward. Unity aims the ray through the given point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position, transform.forward);
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance);

        // The nearest box the ray enters within maxDistance; a ray from inside a box does not hit it.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled))
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float min = box.transform.position[i] + box.center[i] - box.size[i] / 2, max = min + box.size[i];
                    float from = ray.origin[i], step = ray.direction[i];
                    if (step == 0)
                    {
                        if (from < min || from > max) exit = -1;
                        continue;
                    }
                    float toMin = (min - from) / step, toMax = (max - from) / step;
                    enter = Math.Max(enter, Math.Min(toMin, toMax));
                    exit = Math.Min(exit, Math.Max(toMin, toMax));
                }
                if (enter >= 0 && enter <= exit && enter <= maxDistance)
                {
                    maxDistance = enter;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * enter, collider = box };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Sprite : Object
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Host-facing: the scene last asked for, by name or build index.
        public static string loadedScene;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex.ToString());

        /// <summary>
        /// Here the root objects not kept are destroyed at once and only the name is recorded.
        /// Unity builds the new scene's objects and finishes the load on the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in PlayerLoop.scene.ToArray().Where(go => !go.kept && go.transform.parent is null)) Object.Destroy(go);
            loadedScene = sceneName;
        }
    }
}
