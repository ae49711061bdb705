/*
 * Declares Currency as an empty internal class with no fields or methods.
 */
namespace Assets.Main.src.app.specialOffer
{
    class Currency
    {
    }
}
