using UnityEngine;
using UnityEngine.Events;

namespace Assets.Main.src.app.utils
{
    /// <summary>
    /// Reports a click on its object through CLICK, for objects that are not UI buttons.
    /// </summary>
    public class SaveMouseDown : MonoBehaviour
    {
        public UnityEvent CLICK = new UnityEvent();

        private void OnMouseDown()
        {
            CLICK.Invoke();
        }
    }
}
