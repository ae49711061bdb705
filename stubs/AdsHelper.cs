// Stand-in for the ad service: an interstitial request is logged with its position, no ad is shown.
using UnityEngine;

namespace Assets.Main.src.app.components
{
    public class AdsHelper : MonoBehaviour
    {
        public static AdsHelper Instance;

        private void Awake()
        {
            Instance = this;
        }

        public void ShowInterestialOnPosition(string position)
        {
            Debug.Log("Ads: interstitial " + position);
        }
    }
}
