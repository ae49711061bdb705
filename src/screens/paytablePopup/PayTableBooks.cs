/*
 * Fills the Books paytable prefab with payout amounts. Init reads the current level engine's
 * _sazka and hands it to each PayTableWinText field with a fixed multiplier, so each displayed win
 * is the bet scaled by that row's factor. PayTablePopupView calls Init right after instantiating
 * the prefab.
 */
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.game;
using UnityEngine;

namespace Assets.Main.src.app.screens.paytablePopup
{
    /// <summary>
    /// Each public field is a PayTableWinText assigned in the prefab. An unassigned one makes Init
    /// throw at that row and leaves the later rows unset.
    /// </summary>
    public class PayTableBooks : MonoBehaviour, IPayTable
    {
        public PayTableWinText JQDesina1;
        public PayTableWinText JQDesina2;
        public PayTableWinText JQDesina3;
        public PayTableWinText AK1;
        public PayTableWinText AK2;
        public PayTableWinText AK3;
        public PayTableWinText Scarabeus1;
        public PayTableWinText Scarabeus2;
        public PayTableWinText Scarabeus3;
        public PayTableWinText Scarabeus4;
        public PayTableWinText Vtak1;
        public PayTableWinText Vtak2;
        public PayTableWinText Vtak3;
        public PayTableWinText Vtak4;
        public PayTableWinText Sfinga1;
        public PayTableWinText Sfinga2;
        public PayTableWinText Sfinga3;
        public PayTableWinText Sfinga4;
        public PayTableWinText Typek1;
        public PayTableWinText Typek2;
        public PayTableWinText Typek3;
        public PayTableWinText Typek4;
        public PayTableWinText Kniha1;
        public PayTableWinText Kniha2;
        public PayTableWinText Kniha3;

        void Awake()
        {

        }

        /// <summary>
        /// Multipliers rise for each symbol from its first row to its last. With a _sazka of 10,
        /// AK1 shows $5 (10 × 0.5), AK3 shows $50 and Kniha3 shows $500.
        /// </summary>
        public virtual void Init()
        {
            var sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
            JQDesina1.SetValues(sazka, 0.5f);
            JQDesina2.SetValues(sazka, 1f);
            JQDesina3.SetValues(sazka, 3f);
            AK1.SetValues(sazka, 0.5f);
            AK2.SetValues(sazka, 2f);
            AK3.SetValues(sazka, 5f);
            Scarabeus1.SetValues(sazka, 0.5f);
            Scarabeus2.SetValues(sazka, 1f);
            Scarabeus3.SetValues(sazka, 3f);
            Scarabeus4.SetValues(sazka, 10f);
            Vtak1.SetValues(sazka, 0.5f);
            Vtak2.SetValues(sazka, 1f);
            Vtak3.SetValues(sazka, 3f);
            Vtak4.SetValues(sazka, 10f);
            Sfinga1.SetValues(sazka, 0.5f);
            Sfinga2.SetValues(sazka, 2f);
            Sfinga3.SetValues(sazka, 5f);
            Sfinga4.SetValues(sazka, 15f);
            Typek1.SetValues(sazka, 1f);
            Typek2.SetValues(sazka, 3f);
            Typek3.SetValues(sazka, 10f);
            Typek4.SetValues(sazka, 20f);
            Kniha1.SetValues(sazka, 2f);
            Kniha2.SetValues(sazka, 20f);
            Kniha3.SetValues(sazka, 50f);
        }
    }

}
