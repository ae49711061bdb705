/*
 * Fills the JokerPlus2 paytable. Init takes _sazka from the current level engine and sets eight
 * categories of two PayTableWinText rows each, with each row showing the bet times its multiplier.
 */
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.game;
using UnityEngine;

namespace Assets.Main.src.app.screens.paytablePopup
{
    public class PayTableJokerPlus2 : MonoBehaviour, IPayTable
    {
        public PayTableWinText Kategoria1_1;
        public PayTableWinText Kategoria1_2;
        public PayTableWinText Kategoria2_1;
        public PayTableWinText Kategoria2_2;
        public PayTableWinText Kategoria3_1;
        public PayTableWinText Kategoria3_2;
        public PayTableWinText Kategoria4_1;
        public PayTableWinText Kategoria4_2;
        public PayTableWinText Kategoria5_1;
        public PayTableWinText Kategoria5_2;
        public PayTableWinText Kategoria6_1;
        public PayTableWinText Kategoria6_2;
        public PayTableWinText Kategoria7_1;
        public PayTableWinText Kategoria7_2;
        public PayTableWinText Kategoria8_1;
        public PayTableWinText Kategoria8_2;

        /// <summary>
        /// Within each category the second row pays 1.5 times the first: categories 1–4 use 1 and
        /// 1.5, 5–6 use 4 and 6, 7 uses 6 and 9, and 8 uses 20 and 30. With _sazka 10, Kategoria8_2
        /// shows $300 while Kategoria1_2 shows $15.
        /// </summary>
        public virtual void Init()
        {
            // The bet is read once per Init, so the shown amounts follow a bet change only when
            // the popup is initialised again.
            var sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
            Kategoria1_1.SetValues(sazka, 1f);
            Kategoria1_2.SetValues(sazka, 1.5f);
            Kategoria2_1.SetValues(sazka, 1f);
            Kategoria2_2.SetValues(sazka, 1.5f);
            Kategoria3_1.SetValues(sazka, 1f);
            Kategoria3_2.SetValues(sazka, 1.5f);
            Kategoria4_1.SetValues(sazka, 1f);
            Kategoria4_2.SetValues(sazka, 1.5f);
            Kategoria5_1.SetValues(sazka, 4f);
            Kategoria5_2.SetValues(sazka, 6f);
            Kategoria6_1.SetValues(sazka, 4f);
            Kategoria6_2.SetValues(sazka, 6f);
            Kategoria7_1.SetValues(sazka, 6f);
            Kategoria7_2.SetValues(sazka, 9f);
            Kategoria8_1.SetValues(sazka, 20f);
            Kategoria8_2.SetValues(sazka, 30f);
        }
    }
}
