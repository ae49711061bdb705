/*
 * Fills the JokerStrong paytable. Init reads the current level engine's _sazka once and passes it,
 * with a fixed multiplier per row, to each PayTableWinText field, which shows the truncated
 * product. Category 1 has four rows and the other seven categories have three.
 */
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.game;
using UnityEngine;

namespace Assets.Main.src.app.screens.paytablePopup
{
    /// <summary>
    /// All 25 fields are wired in the prefab. A missing one stops Init with a null reference at
    /// that row and leaves the rows after it unset.
    /// </summary>
    public class PayTableJokerStrong : MonoBehaviour, IPayTable
    {
        public PayTableWinText Kategoria1_1;
        public PayTableWinText Kategoria1_2;
        public PayTableWinText Kategoria1_3;
        public PayTableWinText Kategoria1_4;
        public PayTableWinText Kategoria2_1;
        public PayTableWinText Kategoria2_2;
        public PayTableWinText Kategoria2_3;
        public PayTableWinText Kategoria3_1;
        public PayTableWinText Kategoria3_2;
        public PayTableWinText Kategoria3_3;
        public PayTableWinText Kategoria4_1;
        public PayTableWinText Kategoria4_2;
        public PayTableWinText Kategoria4_3;
        public PayTableWinText Kategoria5_1;
        public PayTableWinText Kategoria5_2;
        public PayTableWinText Kategoria5_3;
        public PayTableWinText Kategoria6_1;
        public PayTableWinText Kategoria6_2;
        public PayTableWinText Kategoria6_3;
        public PayTableWinText Kategoria7_1;
        public PayTableWinText Kategoria7_2;
        public PayTableWinText Kategoria7_3;
        public PayTableWinText Kategoria8_1;
        public PayTableWinText Kategoria8_2;
        public PayTableWinText Kategoria8_3;

        /// <summary>
        /// Multipliers climb within each category. Category 7 spans 10, 40 and 100, so a _sazka of
        /// 20 shows $200, $800 and $2,000 (with the culture's group separator). Categories 2–4
        /// share the 2, 5, 10 steps.
        /// </summary>
        public virtual void Init()
        {
            var sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
            Kategoria1_1.SetValues(sazka, 1f);
            Kategoria1_2.SetValues(sazka, 2f);
            Kategoria1_3.SetValues(sazka, 5f);
            Kategoria1_4.SetValues(sazka, 10f);
            Kategoria2_1.SetValues(sazka, 2f);
            Kategoria2_2.SetValues(sazka, 5f);
            Kategoria2_3.SetValues(sazka, 10f);
            Kategoria3_1.SetValues(sazka, 2f);
            Kategoria3_2.SetValues(sazka, 5f);
            Kategoria3_3.SetValues(sazka, 10f);
            Kategoria4_1.SetValues(sazka, 2f);
            Kategoria4_2.SetValues(sazka, 5f);
            Kategoria4_3.SetValues(sazka, 10f);
            Kategoria5_1.SetValues(sazka, 5f);
            Kategoria5_2.SetValues(sazka, 10f);
            Kategoria5_3.SetValues(sazka, 20f);
            Kategoria6_1.SetValues(sazka, 5f);
            Kategoria6_2.SetValues(sazka, 10f);
            Kategoria6_3.SetValues(sazka, 20f);
            Kategoria7_1.SetValues(sazka, 10f);
            Kategoria7_2.SetValues(sazka, 40f);
            Kategoria7_3.SetValues(sazka, 100f);
            // Category 8 drops back to 2, 10 and 20 instead of continuing the climb of category 7.
            Kategoria8_1.SetValues(sazka, 2f);
            Kategoria8_2.SetValues(sazka, 10f);
            Kategoria8_3.SetValues(sazka, 20f);
        }
    }
}
