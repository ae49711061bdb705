// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour): activation, life cycle messages called by name, fake null after Destroy, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool _destroyed;

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o._destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return (!a && !b) || ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// A fresh copy of a prefab or object: public fields are copied, references inside the copied
        /// tree point to the copy, and the copy wakes once it is whole.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree((GameObject)(Object)original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            copy.name = original.name + "(Clone)";
            Engine.MakeLive(copy);
            return (T)(Object)copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { _active = original._active };
            copy.transform.SetParent(parent, false);
            map[original.transform] = copy.transform;
            foreach (Component component in original._components.Skip(1))
            {
                map[component] = copy.AddComponent(component.GetType());
            }
            map[original] = copy;
            foreach (Transform child in original.transform._children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        private static void CopyFields(Object original, Object copy, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in original.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = field.GetValue(original);
                if (value is Object reference)
                {
                    field.SetValue(copy, map.TryGetValue(reference, out Object mapped) ? mapped : reference);
                }
                else if (value is IList list && typeof(Object).IsAssignableFrom(field.FieldType.GetGenericArguments().FirstOrDefault()))
                {
                    var copied = (IList)Activator.CreateInstance(field.FieldType);
                    foreach (Object item in list)
                    {
                        copied.Add(map.TryGetValue(item, out Object mapped) ? mapped : item);
                    }
                    field.SetValue(copy, copied);
                }
                else if (value == null || value is string || field.FieldType.IsValueType)
                {
                    field.SetValue(copy, value);
                }
            }
        }

        public static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                go.DestroyTree(true);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _active = true;
        internal bool _asset = true;

        internal GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            _components.Add(transform);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return _active; }
        }

        public bool activeInHierarchy
        {
            get { return !_asset && !_destroyed && _active && (transform._parent == null || transform._parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Finds an object by its path from a root of the scene, for example "ScreenHolder/OptionsPopup".
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            GameObject root = Engine._roots.FirstOrDefault(r => r.name == parts[0]);
            if (root == null || parts.Length == 1)
            {
                return root;
            }
            Transform found = root.transform.Find(parts[1]);
            return found == null ? null : found.gameObject;
        }

        public void SetActive(bool value)
        {
            _active = value;
            RefreshTree();
        }

        internal void RefreshTree()
        {
            foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.SyncActivation();
            }
            foreach (Transform child in transform._children.ToList())
            {
                child.gameObject.RefreshTree();
            }
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            _components.Add(component);
            (component as MonoBehaviour)?.SyncActivation();
            return component;
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        private void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(_components.OfType<T>());
            foreach (Transform child in transform._children)
            {
                child.gameObject.CollectInChildren(found, includeInactive);
            }
        }

        /// <summary>
        /// Calls the named method on every behaviour of this object, when it has one and the object
        /// is active.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(behaviour, methodName, value);
            }
        }

        internal void DestroyTree(bool messages)
        {
            if (!this)
            {
                return;
            }
            foreach (Transform child in transform._children.ToList())
            {
                child.gameObject.DestroyTree(messages);
            }
            foreach (Component component in _components.ToList())
            {
                if (messages)
                {
                    (component as MonoBehaviour)?.SendDestroy();
                }
                component._destroyed = true;
            }
            _destroyed = true;
            transform.Detach();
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

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// The parent's position plus the local one.
        /// </summary>
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found._children.FirstOrDefault(c => c.gameObject.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            Detach();
            _parent = newParent;
            if (newParent != null)
            {
                newParent._children.Add(this);
            }
            else if (!gameObject._asset)
            {
                Engine._roots.Add(gameObject);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            gameObject.RefreshTree();
        }

        internal void Detach()
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            else
            {
                Engine._roots.Remove(gameObject);
            }
            _parent = null;
        }

        public void SetAsFirstSibling()
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
                _parent._children.Insert(0, this);
            }
        }

        public void SetAsLastSibling()
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
                _parent._children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool _awoken;
        internal bool _enabled;
        internal bool _started;

        /// <summary>
        /// Brings the behaviour in line with its object's activation: Awake once on the first
        /// activation, then OnEnable or OnDisable on each change.
        /// </summary>
        internal void SyncActivation()
        {
            bool live = !_destroyed && gameObject.activeInHierarchy;
            if (live == _enabled)
            {
                return;
            }
            if (live && !_awoken)
            {
                _awoken = true;
                Engine.Send(this, "Awake");
                if (!gameObject.activeInHierarchy)
                {
                    return;
                }
            }
            _enabled = live;
            Engine.Send(this, live ? "OnEnable" : "OnDisable");
        }

        internal void SendDestroy()
        {
            if (_enabled)
            {
                _enabled = false;
                Engine.Send(this, "OnDisable");
            }
            if (_awoken)
            {
                Engine.Send(this, "OnDestroy");
            }
        }
    }
}
