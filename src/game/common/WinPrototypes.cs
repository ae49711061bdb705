namespace Assets.Main.src.game.common
{
    /// <summary>
    /// The win data of the level being loaded.
    /// </summary>
    public class WinPrototypes
    {
        public static readonly WinPrototypes Instance = new WinPrototypes();

        public string LevelID { get; private set; }

        public void InitWinData(string levelId)
        {
            LevelID = levelId;
        }
    }
}
