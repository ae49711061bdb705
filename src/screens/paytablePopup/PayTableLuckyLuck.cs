/*
 * Fills the LuckyLuck paytable. Init reads _sazka from the current level engine and gives each of
 * four categories (three rows for the first two, four for the last two) a fixed multiplier through
 * PayTableWinText.
 */
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.game;
using UnityEngine;

namespace Assets.Main.src.app.screens.paytablePopup
{
    public class PayTableLuckyLuck : MonoBehaviour, IPayTable
    {
        public PayTableWinText Kategoria1_1;
        public PayTableWinText Kategoria1_2;
        public PayTableWinText Kategoria1_3;
        public PayTableWinText Kategoria2_1;
        public PayTableWinText Kategoria2_2;
        public PayTableWinText Kategoria2_3;
        public PayTableWinText Kategoria3_1;
        public PayTableWinText Kategoria3_2;
        public PayTableWinText Kategoria3_3;
        public PayTableWinText Kategoria3_4;
        public PayTableWinText Kategoria4_1;
        public PayTableWinText Kategoria4_2;
        public PayTableWinText Kategoria4_3;
        public PayTableWinText Kategoria4_4;

        /// <summary>
        /// The multipliers here are mostly fractions, and PayTableWinText truncates to an int, so
        /// small bets round down. With _sazka 5, Kategoria1_1 shows $0 (from 0.5) and Kategoria3_4
        /// shows $7 (from 7.5).
        /// </summary>
        public virtual void Init()
        {
            var sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
            Kategoria1_1.SetValues(sazka, 0.1f);
            Kategoria1_2.SetValues(sazka, 0.2f);
            Kategoria1_3.SetValues(sazka, 0.4f);
            Kategoria2_1.SetValues(sazka, 0.2f);
            Kategoria2_2.SetValues(sazka, 0.4f);
            Kategoria2_3.SetValues(sazka, 0.8f);
            Kategoria3_1.SetValues(sazka, 0.1f);
            Kategoria3_2.SetValues(sazka, 0.3f);
            Kategoria3_3.SetValues(sazka, 0.6f);
            Kategoria3_4.SetValues(sazka, 1.5f);
            Kategoria4_1.SetValues(sazka, 0.2f);
            Kategoria4_2.SetValues(sazka, 0.5f);
            Kategoria4_3.SetValues(sazka, 1f);
            Kategoria4_4.SetValues(sazka, 2f);
        }
    }
}
