// Replacement for the utilities' GameObject pool: a pool per prefab path, whose objects are reused
// once they have been given back.
using System.Collections.Generic;
using UnityEngine;

namespace Assets.External_Assets.Utils.pool.gameObject
{
    public static class ObjectFactoryGO
    {
        private static readonly Dictionary<string, Stack<PoolableItemGO>> Pools = new Dictionary<string, Stack<PoolableItemGO>>();

        /// <summary>
        /// An active object of the prefab at the path: a given-back one when the pool has one, else a
        /// new one. The prefab's root carries a PoolableItemGO.
        /// </summary>
        public static PoolableItemGO _getNewObject(string path)
        {
            if (!Pools.TryGetValue(path, out Stack<PoolableItemGO> pool))
            {
                pool = Pools[path] = new Stack<PoolableItemGO>();
            }
            while (pool.Count > 0)
            {
                PoolableItemGO item = pool.Pop();
                if (item)
                {
                    item.gameObject.SetActive(true);
                    return item;
                }
            }
            PoolableItemGO created = LoadResourcesCache.Instance.LoadAndInit<PoolableItemGO>(path);
            created._pool = pool;
            return created;
        }
    }

    public class PoolableItemGO : MonoBehaviour
    {
        internal Stack<PoolableItemGO> _pool;

        /// <summary>
        /// Switches the object off and gives it back to its pool.
        /// </summary>
        public void _destroy()
        {
            gameObject.SetActive(false);
            _pool.Push(this);
        }
    }
}
