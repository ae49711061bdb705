/*
 * Tells the player which level is needed, taking the number from the first Init parameter, and
 * closes on Continue after a click sound.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Assets.Main.src.app.model;

namespace Assets.Main.src.app.screens.needLevelPopUp
{
    public class NeedLevelPopupView : ScreenView
    {
        public GameObject Panel;
        public Button ContinueButton;
        public Text LevelText;

        protected override void Awake()
        {
            base.Awake();
            ContinueButton.onClick.AddListener(ContinueButtonClick);
        }

        private void ContinueButtonClick()
        {
            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            ScreenHolder.Instance.CloseLastPopup();
        }

        public override void FadeIn()
        {
            Panel.transform.localPosition = new Vector3(0f, 0f, 0);
            Panel.transform.localScale = new Vector3(0f, 0f, 0);
            // Pops the panel in from zero to full scale over 0.5 seconds.
            Panel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack)
                .OnComplete(FadeInComplete);
        }

        private void FadeInComplete()
        {


        }
        public override void Init(params object[] initParams)
        {
            base.Init(initParams);

            // With no parameters, LevelText keeps its previous text; a first parameter of 15 shows
            // "Level 15".
            if (initParams != null && initParams.Length > 0)
            {
                LevelText.text = "Level " + initParams[0];
            }
        }
    }
}
