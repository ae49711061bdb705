// Stand-in for the Soomla store (Soomla.Store): the catalogue types the game reads, and the market
// purchase as a billing stand-in that answers unpaid; only a test's own call makes it answer paid.
using UnityEngine;

namespace Soomla.Store
{
    public class VirtualCurrency
    {
        public string ItemId;

        public VirtualCurrency(string itemId)
        {
            ItemId = itemId;
        }
    }

    public class PurchaseType
    {
    }

    public class MarketItem
    {
        public string ProductId;
        public double Price;

        /// <summary>
        /// The market's own price text, such as "4,99 €"; empty until the market has given one.
        /// </summary>
        public string MarketPriceAndCurrency;

        public MarketItem(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem;

        public PurchaseWithMarket(string productId, double price)
        {
            MarketItem = new MarketItem(productId, price);
        }
    }

    public class VirtualCurrencyPack
    {
        public int CurrencyAmount;
        public PurchaseType PurchaseType;

        public VirtualCurrencyPack(int currencyAmount, PurchaseType purchaseType)
        {
            CurrencyAmount = currencyAmount;
            PurchaseType = purchaseType;
        }
    }

    public static class SoomlaStore
    {
        private static bool _answerPaid;

        public static void AnswerPaidForTests(bool paid)
        {
            _answerPaid = paid;
        }

        /// <summary>
        /// Asks the market to buy a product; true when it was paid.
        /// </summary>
        public static bool BuyMarketItem(string productId, string payload)
        {
            Debug.Log("Market: purchase " + productId + (_answerPaid ? " paid" : " not paid"));
            return _answerPaid;
        }
    }
}
