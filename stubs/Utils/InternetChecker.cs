// Replacement for the utilities' internet checker: reads the device's network state and asks the
// scene's ScreenHolder to show "NoInternetPopup" when there is none.
using UnityEngine;

namespace Assets.External_Assets.Utils
{
    public class InternetChecker : MonoBehaviour
    {
        public static InternetChecker Instance;

        private void Awake()
        {
            Instance = this;
        }

        public void CheckConnection()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                GameObject.Find("ScreenHolder").SendMessage("ShowScreen", "NoInternetPopup");
            }
        }
    }
}
