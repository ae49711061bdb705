/*
 * SetValues shows bet × multiplier truncated to an int, with a $ prefix and group separators, so 3
 * × 0.5 shows $1.
 */
using Assets.External_Assets.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Main.src.app.screens.paytablePopup
{
    public class PayTableWinText : MonoBehaviour
    {
        public Text CoinsText;

        public void SetValues(int bet, float multiplier)
        {
            var value = (int)(bet * multiplier);
            CoinsText.text = $"${value:#,##0}";
        }
    }
}
