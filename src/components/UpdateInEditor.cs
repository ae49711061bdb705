using UnityEngine;

namespace Assets.Main.src.app.components
{
    /// <summary>
    /// Base of components that update through Update2 each frame and read the frame's time through
    /// GetDeltaTime.
    /// </summary>
    public abstract class UpdateInEditor : MonoBehaviour
    {
        protected virtual void OnEnable()
        {
        }

        private void Update()
        {
            Update2();
        }

        protected abstract void Update2();

        protected float GetDeltaTime()
        {
            return Time.deltaTime;
        }
    }
}
