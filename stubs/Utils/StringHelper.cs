// Replacement for the utilities' string and number helpers: the currency part of a price text, and
// short number texts such as "2K".
using System.Globalization;
using System.Linq;

namespace Assets.External_Assets.Utils
{
    public static class StringHelper
    {
        /// <summary>
        /// "$4.99" gives "$", "4,99 €" gives "€".
        /// </summary>
        public static string GetCurrencySymbol(string price)
        {
            return new string(price.Where(c => !char.IsDigit(c) && c != '.' && c != ',' && !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// True when the currency stands before the amount, as in "$4.99".
        /// </summary>
        public static bool IsCurrencyLeading(string price)
        {
            string trimmed = price.Trim();
            return trimmed.Length > 0 && !char.IsDigit(trimmed[0]);
        }
    }

    public static class NumberExtensions
    {
        /// <summary>
        /// 2000 gives "2K", 1500000 gives "1.5M", 950 stays "950".
        /// </summary>
        public static string FormatNumberToShortString(this int number)
        {
            if (number >= 1000000)
            {
                return (number / 1000000f).ToString("0.#", CultureInfo.InvariantCulture) + "M";
            }
            if (number >= 1000)
            {
                return (number / 1000f).ToString("0.#", CultureInfo.InvariantCulture) + "K";
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
