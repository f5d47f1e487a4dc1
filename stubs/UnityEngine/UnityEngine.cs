// A plain stand-in for the Unity engine, which can't be had here: only the members that the
// project's code, its example and its tests call. No rendering, no assets, one scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // as in the engine, a destroyed object (or none) reads as false
        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject game_object)
            {
                foreach (MonoBehaviour component in game_object.components) component.destroyed = true;
                GameObject.scene.Remove(game_object);
            }
        }

        // the stand-in holds one scene and loads no other, so every object already stays
        public static void DontDestroyOnLoad(Object obj) { }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<MonoBehaviour> components = new List<MonoBehaviour>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        // the engine calls the new component's Awake at once
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : MonoBehaviour
        {
            return (T)components.Find(component => component is T && !component.destroyed);
        }

        public void SetActive(bool value) { activeSelf = value; }

        // a live, active object of that name, or null
        public static GameObject Find(string name)
        {
            return scene.Find(game_object => game_object.activeSelf && game_object.name == name);
        }
    }

    public static class Engine
    {
        // drops every object of the scene before, as a new run of the app starts with none
        public static void NewScene()
        {
            foreach (GameObject game_object in GameObject.scene.ToArray()) Object.Destroy(game_object);
        }

        // each live behaviour's Start, as the engine calls it before the first frame
        public static void StartScene()
        {
            foreach (GameObject game_object in GameObject.scene.ToArray())
                foreach (MonoBehaviour component in game_object.components.ToArray())
                    if (component && game_object.activeSelf) call(component, "Start");
        }

        internal static void call(MonoBehaviour component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(component, null);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // degrees about z, then x, then y, as the engine turns them
        public static Quaternion Euler(Vector3 euler)
        {
            double half = Math.PI / 360.0;
            double sx = Math.Sin(euler.x * half), cx = Math.Cos(euler.x * half);
            double sy = Math.Sin(euler.y * half), cy = Math.Cos(euler.y * half);
            double sz = Math.Sin(euler.z * half), cz = Math.Cos(euler.z * half);
            return new Quaternion {
                x = (float)(cy * sx * cz + sy * cx * sz),
                y = (float)(sy * cx * cz - cy * sx * sz),
                z = (float)(cy * cx * sz - sy * sx * cz),
                w = (float)(cy * cx * cz + sy * sx * sz)
            };
        }

        public override string ToString() => $"({x:F5}, {y:F5}, {z:F5}, {w:F5})";
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
