/*
 * Fills the Sizzling paytable, which PayTablePopupView also loads for unknown levels. Init reads
 * _sazka from the current level engine and hands it to each PayTableWinText field with a fixed
 * multiplier. Ceresna has four rows; the other seven symbols, Scatter included, have three.
 */
using Assets.Main.src.app.screen.levelScreen;
using Assets.Main.src.game;
using UnityEngine;

namespace Assets.Main.src.app.screens.paytablePopup
{
    /// <summary>
    /// Each field is assigned in the prefab. Init touches every one, so a missing reference throws
    /// there and leaves the following rows unset.
    /// </summary>
    public class PayTableSizzling : MonoBehaviour, IPayTable
    {
        public PayTableWinText Ceresna1;
        public PayTableWinText Ceresna2;
        public PayTableWinText Ceresna3;
        public PayTableWinText Ceresna4;
        public PayTableWinText Hrozno1;
        public PayTableWinText Hrozno2;
        public PayTableWinText Hrozno3;
        public PayTableWinText Pomaranc1;
        public PayTableWinText Pomaranc2;
        public PayTableWinText Pomaranc3;

        public PayTableWinText Scatter1;
        public PayTableWinText Scatter2;
        public PayTableWinText Scatter3;

        public PayTableWinText Sedma1;
        public PayTableWinText Sedma2;
        public PayTableWinText Sedma3;

        public PayTableWinText Citron1;
        public PayTableWinText Citron2;
        public PayTableWinText Citron3;

        public PayTableWinText Slivka1;
        public PayTableWinText Slivka2;
        public PayTableWinText Slivka3;

        public PayTableWinText Melon1;
        public PayTableWinText Melon2;
        public PayTableWinText Melon3;

        void Awake()
        {

        }

        /// <summary>
        /// Scatter rows are plain bet multiples here, like the other symbols. With _sazka 10,
        /// Ceresna1 shows $10 and Sedma3, the largest multiplier at 100, shows $1,000 (with the
        /// culture's separator).
        /// </summary>
        public virtual void Init()
        {
            var sazka = LevelScreenView.Instance._currentLevel.GetComponent<ILevelEngine>()._sazka;
            Ceresna1.SetValues(sazka, 1f);
            Ceresna2.SetValues(sazka, 2f);
            Ceresna3.SetValues(sazka, 5f);
            Ceresna4.SetValues(sazka, 10f);
            
            
            Hrozno1.SetValues(sazka, 5f);
            Hrozno2.SetValues(sazka, 10f);
            Hrozno3.SetValues(sazka, 20f);
            
            
            Pomaranc1.SetValues(sazka, 2f);
            Pomaranc2.SetValues(sazka, 5f);
            Pomaranc3.SetValues(sazka, 10f);
            
            
            Scatter1.SetValues(sazka, 2f);
            Scatter2.SetValues(sazka, 10f);
            Scatter3.SetValues(sazka, 20f);
            
            
            // Sedma has the widest spread, 10 to 100, so its top row is ten times its first.
            Sedma1.SetValues(sazka, 10f);
            Sedma2.SetValues(sazka, 40f);
            Sedma3.SetValues(sazka, 100f);
            
            
            Citron1.SetValues(sazka, 2f);
            Citron2.SetValues(sazka, 5f);
            Citron3.SetValues(sazka, 10f);
            
            
            Slivka1.SetValues(sazka, 2f);
            Slivka2.SetValues(sazka, 5f);
            Slivka3.SetValues(sazka, 10f);
            
            
            Melon1.SetValues(sazka, 5f);
            Melon2.SetValues(sazka, 10f);
            Melon3.SetValues(sazka, 20f);
        }
    }
}
