using UnityEngine;

namespace Assets.Main.src.app.screens
{
    /// <summary>
    /// Base of every screen and popup. ScreenHolder activates a view, then calls Init with the
    /// arguments it was shown with, then FadeIn; FadeOut runs when the view is closed or replaced.
    /// </summary>
    public class ScreenView : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void Update()
        {
        }

        public virtual void Init(params object[] initParams)
        {
        }

        public virtual void FadeIn()
        {
        }

        public virtual void FadeOut()
        {
        }
    }
}
