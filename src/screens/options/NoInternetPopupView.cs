/*
 * Tells the player there is no connection. When shown, the panel slides up from world y -800; OK
 * plays a click and closes the popup.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Assets.Main.src.app.model;

namespace Assets.Main.src.app.screens.options
{
    public class NoInternetPopupView : ScreenView
    {
        public GameObject Panel;
        public Button OkButton;

        protected override void Awake()
        {
            base.Awake();
            OkButton.onClick.AddListener(OkButtonClick);
        }

        private void OkButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }

        /// <summary>
        /// There is no content to fill, so Init does nothing.
        /// </summary>
        public override void Init(params object[] initParams)
        {
        }

        public override void FadeIn()
        {
            Panel.transform.DOMoveY(-800f, 0.5f).From().SetEase(Ease.OutBack);
        }

    }

}
