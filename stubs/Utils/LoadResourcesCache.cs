// Replacement for the utilities' resource cache: each prefab is loaded once, and every call returns a
// new instance of it.
using System.Collections.Generic;
using UnityEngine;

namespace Assets.External_Assets.Utils
{
    public class LoadResourcesCache
    {
        public static readonly LoadResourcesCache Instance = new LoadResourcesCache();

        private readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// The new instance as a GameObject, or its component of type T; null for an unknown path.
        /// </summary>
        public T LoadAndInit<T>(string path) where T : Object
        {
            if (!_prefabs.TryGetValue(path, out GameObject prefab))
            {
                prefab = _prefabs[path] = Resources.Load<GameObject>(path);
            }
            if (prefab == null)
            {
                return null;
            }
            GameObject instance = Object.Instantiate(prefab);
            return instance as T ?? instance.GetComponent<T>();
        }
    }
}
