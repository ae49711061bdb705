namespace Assets.Main.src.app.screens.paytablePopup
{
    /// <summary>
    /// A pay table prefab's root: Init fills its cells from the current bet.
    /// </summary>
    public interface IPayTable
    {
        void Init();
    }
}
