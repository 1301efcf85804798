// Stands in for the Unity engine: objects, components and game objects, with Unity's null for destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;

        public string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null)
            {
                return (a is null || a._destroyed) && (b is null || b._destroyed);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, parent, copies);

            foreach (Object clone in copies.Values)
            {
                for (Type type = clone.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(clone) is Object reference && copies.TryGetValue(reference, out Object referenceCopy))
                        {
                            field.SetValue(clone, referenceCopy);
                        }
                    }
                }
            }

            Engine.Wake(copy);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                Engine.Destroy(gameObject);
                return;
            }

            Component component = (Component)obj;
            component.gameObject._components.Remove(component);
            component._destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // One scene is loaded at a time here, so there is no later load for it to outlive.
        }

        private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = (GameObject)original.MemberwiseClone();
            copies[original] = copy;
            copy._components = original._components.Select(component =>
            {
                Component clone = (Component)component.MemberwiseClone();
                copies[component] = clone;
                return clone;
            }).ToList();
            copy.transform = (Transform)copies[original.transform];
            copy.transform._children = new List<Transform>();
            copy.transform.SetParent(parent);

            foreach (Transform child in original.transform._children)
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> _components = new List<Component>();

        public Transform transform { get; internal set; }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            _components.Add(transform);

            foreach (Type type in components.Where(type => type != typeof(RectTransform)))
            {
                Component component = (Component)Activator.CreateInstance(type);
                component.gameObject = this;
                _components.Add(component);
            }
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }

            activeSelf = value;
            Engine.Send(this, value ? "OnEnable" : "OnDisable");
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour>())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }
    }
}
