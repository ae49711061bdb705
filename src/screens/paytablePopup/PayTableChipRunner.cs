/*
 * Fills the ChipRunner paytable. Nine symbol rows get _sazka times a fixed multiplier through
 * PayTableWinText, and the KolesoTexts labels get _sazka times the matching entry of _multipliers.
 */
using System.Collections.Generic;
using Assets.External_Assets.Utils;
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.game;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.paytablePopup
{
    public class PayTableChipRunner : MonoBehaviour, IPayTable
    {
        public PayTableWinText Ceresna;
        public PayTableWinText Hruska;
        public PayTableWinText Zvonec;
        public PayTableWinText Sedma;
        public PayTableWinText BlueChip;
        public PayTableWinText RedChip;
        public PayTableWinText Slivka;
        public PayTableWinText Melon;
        public PayTableWinText Bar;

        public List<Text> KolesoTexts = new List<Text>();

        /// <summary>
        /// Index i here pairs with KolesoTexts[i]. KolesoTexts needs at least as many entries as
        /// this list (twelve), or Init throws partway through the loop.
        /// </summary>
        private List<int> _multipliers = new List<int>() { 40, 10, 20, 30, 5, 15, 30, 15, 5, 30, 20, 10 };

        public virtual void Init()
        {
            var sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
            Ceresna.SetValues(sazka, 8f);
            Hruska.SetValues(sazka, 12f);
            Zvonec.SetValues(sazka, 16f);
            Sedma.SetValues(sazka, 60f);
            BlueChip.SetValues(sazka, 2f);
            RedChip.SetValues(sazka, 2f);
            Slivka.SetValues(sazka, 8f);
            Melon.SetValues(sazka, 20f);
            Bar.SetValues(sazka, 40f);

            for (int i = 0; i < _multipliers.Count; i++)
            {
                // This is an integer product, so with _sazka 5, entry 40 gives 200, which is then
                // shown with a $ prefix through FormatNumberToShortString.
                var value = sazka * _multipliers[i];
                KolesoTexts[i].text = string.Format("${0}", value.FormatNumberToShortString());
            }
        }
    }
}
