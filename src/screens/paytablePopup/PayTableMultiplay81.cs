/*
 * Fills the Multiplay81 paytable. Init takes _sazka from the current level engine and sets two
 * PayTableWinText rows for each of seven symbols, each row showing the bet times a fixed
 * multiplier.
 */
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.game;
using UnityEngine;

namespace Assets.Main.src.app.screens.paytablePopup
{
    public class PayTableMultiplay81 : MonoBehaviour, IPayTable
    {
        public PayTableWinText Ceresna1;
        public PayTableWinText Ceresna2;
        public PayTableWinText Citron1;
        public PayTableWinText Citron2;
        public PayTableWinText Pomaranc1;
        public PayTableWinText Pomaranc2;
        public PayTableWinText Slivka1;
        public PayTableWinText Slivka2;
        public PayTableWinText Hrozno1;
        public PayTableWinText Hrozno2;
        public PayTableWinText Melon1;
        public PayTableWinText Melon2;
        public PayTableWinText Sedma1;
        public PayTableWinText Sedma2;

        /// <summary>
        /// The second row of each symbol doubles the first. Four symbols use 1 and 2, two use 2 and
        /// 4, and Sedma uses 5 and 10; with _sazka 25, Sedma2 shows $250.
        /// </summary>
        public virtual void Init()
        {
            var sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
            Ceresna1.SetValues(sazka, 1f);
            Ceresna2.SetValues(sazka, 2f);
            Citron1.SetValues(sazka, 1f);
            Citron2.SetValues(sazka, 2f);
            Pomaranc1.SetValues(sazka, 1f);
            Pomaranc2.SetValues(sazka, 2f);
            Slivka1.SetValues(sazka, 1f);
            Slivka2.SetValues(sazka, 2f);
            Hrozno1.SetValues(sazka, 2f);
            Hrozno2.SetValues(sazka, 4f);
            Melon1.SetValues(sazka, 2f);
            Melon2.SetValues(sazka, 4f);
            Sedma1.SetValues(sazka, 5f);
            Sedma2.SetValues(sazka, 10f);
        }
    }
}
