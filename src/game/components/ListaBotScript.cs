using UnityEngine;

namespace Assets.Main.src.game.components
{
    /// <summary>
    /// The bottom bar of a slot machine level, joined to the level's engine.
    /// </summary>
    public class ListaBotScript : MonoBehaviour
    {
        public ILevelEngine LevelEngine;
    }
}
