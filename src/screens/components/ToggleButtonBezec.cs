using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.components
{
    /// <summary>
    /// An on/off switch: its runner (bezec) shows the on or off sprite and stands right when on,
    /// left when off.
    /// </summary>
    public class ToggleButtonBezec : MonoBehaviour
    {
        public Image Bezec;
        public Sprite OnSprite;
        public Sprite OffSprite;

        private const float RunnerOffsetX = 40f;
        private const float RunnerMoveTime = 0.2f;

        /// <summary>
        /// Animated, the runner slides to its side; otherwise it is placed there at once.
        /// </summary>
        public void SetState(bool on, bool animated)
        {
            Bezec.sprite = on ? OnSprite : OffSprite;

            Vector3 side = new Vector3(on ? RunnerOffsetX : -RunnerOffsetX, 0f, 0f);
            if (animated)
            {
                Bezec.transform.DOMove(transform.position + side, RunnerMoveTime).SetEase(Ease.Linear);
            }
            else
            {
                Bezec.transform.localPosition = side;
            }
        }
    }
}
