using Assets.External_Assets.Utils.pool.gameObject;
using DG.Tweening;
using UnityEngine;

namespace Assets.Main.src.app.utils.graphics
{
    /// <summary>
    /// Flies a pooled object from a random point on a circle around the start to the end, then gives
    /// it back to its pool.
    /// </summary>
    public class MoveFromCircle : MonoBehaviour
    {
        private const float Radius = 50f;
        private const float FlightTime = 0.8f;

        public void Init(Vector3 startPosition, Vector3 endPosition)
        {
            float angle = Random.value * 2f * Mathf.PI;
            transform.position = startPosition + new Vector3(Radius * (float)System.Math.Cos(angle), Radius * (float)System.Math.Sin(angle));
            transform.DOMove(endPosition, FlightTime).OnComplete(GetComponent<PoolableItemGO>()._destroy);
        }
    }
}
