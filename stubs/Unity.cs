// Stand-in for the Unity engine and TextMesh Pro, which cannot be had here: only the members that
// src/ and example/ call. It renders nothing; example/ plays the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Every object of type T on an active GameObject, the GameObjects themselves included.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeSelf && o.name == name);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Adds the component and, as the engine does on an active object, calls its Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
            {
                Call(component, "Awake");
            }
            return component;
        }

        /// <summary>
        /// Calls the named method, private ones too, on each component while the object is active.
        /// </summary>
        public void SendMessage(string methodName)
        {
            if (activeSelf)
            {
                components.ToList().ForEach(c => Call(c, methodName));
            }
        }

        static void Call(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color;
        public bool flipX;
    }

    public class Transform
    {
        public GameObject gameObject;
        public Vector3 position;
        private List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public record struct Vector2Int(int x, int y);

    public record struct Vector3(float x, float y, float z);

    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        /// <summary>
        /// Steps toward target by at most maxDistanceDelta, landing on it once it is within range.
        /// </summary>
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x;
            float dy = target.y - current.y;
            float distance = MathF.Sqrt(dx * dx + dy * dy);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
        }
    }

    public record struct Color(float r, float g, float b)
    {
        public static Color yellow => new Color(1f, 0.92f, 0.016f);
        public static Color green => new Color(0f, 1f, 0f);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    }

    // The host sets deltaTime before each frame and mousePosition with each click.
    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for last, for the host to build.
        public static string loadedScene;

        /// <summary>
        /// Drops the objects of the current scene and keeps the name of the next one.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Clear();
            loadedScene = sceneName;
        }
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.MonoBehaviour
    {
        public string text = "";
        public float fontSize;
    }
}
