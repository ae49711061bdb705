// Stand-in for Unity's Resources folder and scene: a prefab is described by a plain text layout in the
// game's Resources folder, a line per object ("Root/Child: Component Component"), read here into objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        internal static Dictionary<string, Type> _types = new Dictionary<string, Type>();

        /// <summary>
        /// A TextAsset reads the file as text; a GameObject is the first root of the layout. Null for
        /// an unknown path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file))
            {
                return null;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
            }
            return Build(File.ReadAllLines(file)).First() as T;
        }

        /// <summary>
        /// Builds the layout's objects as inactive templates. A line's words are its components, and
        /// "inactive" leaves it switched off; a line whose only word is "none" leaves that field empty.
        /// Public fields not starting with "_" are then filled as the Inspector would: an object field
        /// with the object of the field's name below the component, made when the layout has none.
        /// </summary>
        internal static List<GameObject> Build(IEnumerable<string> lines)
        {
            var roots = new List<GameObject>();
            var objects = new Dictionary<string, GameObject>();
            var empty = new HashSet<string>();
            foreach (string line in lines.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                int colon = line.IndexOf(':');
                string path = line.Substring(0, colon).Trim();
                string[] words = line.Substring(colon + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.SequenceEqual(new[] { "none" }))
                {
                    empty.Add(path);
                    continue;
                }
                GameObject go = Make(path, objects, roots);
                foreach (string word in words)
                {
                    if (word == "inactive")
                    {
                        go._active = false;
                    }
                    else
                    {
                        go.AddComponent(_types[word]);
                    }
                }
            }
            foreach (KeyValuePair<string, GameObject> entry in objects.ToList())
            {
                foreach (Component component in entry.Value._components.ToList())
                {
                    Fill(component, entry.Key, empty);
                }
            }
            return roots;
        }

        private static GameObject Make(string path, Dictionary<string, GameObject> objects, List<GameObject> roots)
        {
            if (objects.TryGetValue(path, out GameObject found))
            {
                return found;
            }
            int slash = path.LastIndexOf('/');
            var go = new GameObject(path.Substring(slash + 1));
            if (slash < 0)
            {
                roots.Add(go);
            }
            else
            {
                go.transform.SetParent(Make(path.Substring(0, slash), objects, roots).transform, false);
            }
            return objects[path] = go;
        }

        private static void Fill(Component component, string path, HashSet<string> empty)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                Type item = type.IsGenericType ? type.GetGenericArguments()[0] : null;
                bool list = typeof(IList).IsAssignableFrom(type) && typeof(Component).IsAssignableFrom(item);
                string childPath = path + "/" + field.Name;
                if (field.Name.StartsWith("_") || empty.Contains(childPath) || !typeof(Object).IsAssignableFrom(type) && !list)
                {
                    continue;
                }
                if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject) && !list)
                {
                    var asset = (Object)Activator.CreateInstance(type);
                    asset.name = field.Name;
                    field.SetValue(component, asset);
                    continue;
                }
                Transform child = component.GetComponentsInChildren<Transform>(true).Skip(1).FirstOrDefault(t => t.gameObject.name == field.Name);
                if (child == null)
                {
                    child = new GameObject(field.Name).transform;
                    child.SetParent(component.transform, false);
                }
                if (list)
                {
                    var items = (IList)Activator.CreateInstance(type);
                    foreach (Transform element in child._children)
                    {
                        items.Add(element.gameObject.GetComponent(item));
                    }
                    field.SetValue(component, items);
                }
                else if (type == typeof(GameObject))
                {
                    field.SetValue(component, child.gameObject);
                }
                else
                {
                    Component value = child.gameObject.GetComponent(type);
                    if (value == null)
                    {
                        value = child.gameObject.AddComponent(type);
                        Fill(value, childPath, empty);
                    }
                    field.SetValue(component, value);
                }
            }
        }
    }
}
