using UnityEngine;

namespace Assets.Main.src.app.components
{
    /// <summary>
    /// A machine of the lobby's menu; its SaveMouseDown, on the same object, reports the clicks.
    /// </summary>
    public class MainMenuItem : MonoBehaviour
    {
    }
}
