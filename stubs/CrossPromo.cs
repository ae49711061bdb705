// Stand-in for the cross-promotion ad service: a refresh is logged, nothing is fetched.
using UnityEngine;

namespace Assets.Main.src.app.components.crossPromo
{
    public class CrossPromo : MonoBehaviour
    {
        public static CrossPromo Instance;

        private void Awake()
        {
            Instance = this;
        }

        public void Refresh()
        {
            Debug.Log("CrossPromo: refresh");
        }
    }
}
