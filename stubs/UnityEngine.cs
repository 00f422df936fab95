// A plain stand-in for Unity, the host engine, which is not rebuilt here: only the members that the
// game's scripts and example/ (which plays Unity's part) call, each doing its plain work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// In Unity this conversion is also false for a destroyed object; this stub checks only for
    /// null.
    /// </summary>
    public class Object { public static implicit operator bool(Object o) => o != null; }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => GameObject.all.Where(c => c.gameObject == gameObject).OfType<T>().FirstOrDefault();
        /// <summary>
        /// Unity calls the method on every MonoBehaviour of the GameObject and by default logs an
        /// error when none has it; this stub calls it on this component only and does nothing if
        /// the method is missing.
        /// </summary>
        public void SendMessage(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component { public Vector3 position; }

    public class GameObject : Object
    {
        internal static readonly List<Component> all = new();
        public bool activeSelf = true;
        public int layer;
        public Transform transform;
        public GameObject() { transform = AddComponent<Transform>(); }
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            all.Add(component);
            return component;
        }
    }

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z = 0)
    {
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public enum KeyCode { S, W }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new(); // pressed in this frame, set by the host
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Time { public static float deltaTime; } // set by the host

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Rigidbody2D : Component { public Vector2 velocity; public float gravityScale = 1; }

    /// <summary>
    /// Unity's Collider2D has no size; here every collider is an axis-aligned box.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size;
        internal float distance(Vector2 point)
        {
            float dx = Math.Max(Math.Abs(point.x - transform.position.x) - size.x / 2, 0);
            float dy = Math.Max(Math.Abs(point.y - transform.position.y) - size.y / 2, 0);
            return MathF.Sqrt(dx * dx + dy * dy);
        }
    }

    public static class Physics2D
    {
        static IEnumerable<Collider2D> active => GameObject.all.OfType<Collider2D>().Where(c => c.gameObject.activeSelf);

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            active.FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.distance(point) <= radius);

        public static void Simulate(float step)
        {
            foreach (var body in GameObject.all.OfType<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * step;
                var transform = body.transform;
                transform.position.x += body.velocity.x * step;
                transform.position.y += body.velocity.y * step;
                var under = active.FirstOrDefault(c => c.distance(transform.position) == 0);
                if (under)
                {
                    transform.position.y = under.transform.position.y + under.size.y / 2;
                    body.velocity.y = 0;
                }
            }
        }
    }

    public static class Application
    {
        /// <summary>
        /// In Unity this is a read-only property; here the tests can set it.
        /// </summary>
        public static string persistentDataPath = Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "chick_dong_vat")).FullName;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new() { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            object obj = RuntimeHelpers.GetUninitializedObject(typeof(T));
            foreach (var property in JsonDocument.Parse(json).RootElement.EnumerateObject())
            {
                var field = typeof(T).GetField(property.Name);
                field?.SetValue(obj, property.Value.Deserialize(field.FieldType));
            }
            return (T)obj;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Button : Component { public bool interactable = true; }
}
