/*
 * Shows the paytable for the running level. Init loads the prefab matching LevelScreenView's
 * _currentLevelID, parents it under Panel and calls its IPayTable.Init to fill in bet-based
 * amounts, and FadeIn slides Panel in. Going back, from the button or NavigationBackClicked,
 * slides Panel out, then destroys the paytable and closes the popup through ScreenHolder.
 */
using DG.Tweening;
using Assets.Main.src.app.model;
using Assets.Main.src.app.screen.levelScreen;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.paytablePopup
{
    public class PayTablePopupView : ScreenView
    {
        public GameObject Panel;
        public Button BackButton;
        public GameObject PayTable;

        protected override void Awake()
        {
            base.Awake();
            // The listener is added once in Awake, so repeated Init calls don't stack listeners.
            BackButton.onClick.AddListener(OnBackButtonClicked);
        }

        protected override void Start()
        {
            base.Start();
        }

        void OnBackButtonClicked()
        {
            // Guards against a second tap while the slide-out runs, whose Exit would close the
            // screen below too.
            if (!BackButton.interactable) return;

            SoundManager.PlaySFX(SoundModel.Instance.ButtonClick);
            BackButton.interactable = false;

            var sequence = DOTween.Sequence();

            // Moves Panel's world y to 800 over 0.8 s. AppendCallback places Exit after this
            // tween, so the popup closes only once the slide ends.
            sequence.Insert(0f,
                Panel.transform.DOMoveY(800, 0.8f).SetEase(Ease.Linear));

            sequence.AppendCallback(Exit);
        }

        void Exit()
        {
            // Init also destroys any leftover instance, so a reopened popup does not keep an
            // earlier level's paytable.
            Destroy(PayTable);
            ScreenHolder.Instance.CloseLastPopup();
        }

        /// <summary>
        /// Shares the button's guard, so it does nothing while a slide-out is running.
        /// </summary>
        public void NavigationBackClicked()
        {
            OnBackButtonClicked();
        }

        public override void Init(params object[] initParams)
        {
            // Re-enabled on each Init because the previous back tap left it disabled.
            BackButton.interactable = true;

            if (PayTable != null)
            {
                Destroy(PayTable);
            }

            GameObject payTable;
            // Each known level ID maps to one prefab under Paytables/. An unknown ID logs an error
            // and falls back to the Sizzling paytable, so the popup still opens.
            if (LevelScreenView.Instance._currentLevelID == "Levels/Sizzling")
            {
                payTable = Resources.Load<GameObject>("Paytables/PayTableSizzling");
            }
            else if (LevelScreenView.Instance._currentLevelID == "Levels/Books")
            {
                payTable = Resources.Load<GameObject>("Paytables/PayTableBooks");
            }
            else if (LevelScreenView.Instance._currentLevelID == "Levels/Multiplay81")
            {
                payTable = Resources.Load<GameObject>("Paytables/PayTableMultiplay81");
            }
            else if (LevelScreenView.Instance._currentLevelID == "Levels/ChipRunner")
            {
                payTable = Resources.Load<GameObject>("Paytables/PayTableChipRunner");
            }
            else if (LevelScreenView.Instance._currentLevelID == "Levels/Lucky")
            {
                payTable = Resources.Load<GameObject>("Paytables/PayTableLuckyLuck");
            }
            else if (LevelScreenView.Instance._currentLevelID == "Levels/JokerPlus2")
            {
                payTable = Resources.Load<GameObject>("Paytables/PayTableJokerPlus2");
            }
            else if (LevelScreenView.Instance._currentLevelID == "Levels/JokerStrong")
            {
                payTable = Resources.Load<GameObject>("Paytables/PayTableJokerStrong");
            }
            else
            {
                Debug.LogError("CHYBA - inicializujem paytable z neznameho levelu");
                payTable = Resources.Load<GameObject>("Paytables/PayTableSizzling");
            }

            // SetParent keeps the world transform by default, so position and scale are reset
            // below to centre the paytable in Panel at prefab size. As first sibling, it draws
            // behind Panel's other children.
            PayTable = Instantiate(payTable);
            PayTable.transform.SetParent(Panel.transform);
            PayTable.transform.SetAsFirstSibling();
            PayTable.transform.localPosition = Vector3.zero;
            PayTable.transform.localScale = Vector3.one;

            // The prefab root must carry an IPayTable component, or GetComponent returns null and
            // this line throws.
            PayTable.GetComponent<IPayTable>().Init();
        }

        public override void FadeIn()
        {
            Panel.transform.localPosition = new Vector3(0f, 800f, 0f);
            Panel.transform.DOMoveY(0, 0.4f).SetEase(Ease.Linear).OnComplete(FadeInComplete);
        }

        void FadeInComplete()
        {
        }
    }
}
