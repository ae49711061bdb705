// Replacement for the utilities' timeout manager: runs an action once its time has passed, on the
// tween clock of the DOTween stand-in.
using System;
using DG.Tweening;

namespace Assets.External_Assets.Utils.time.timeoutManager
{
    public static class TimeoutSingleton
    {
        public static void Add(float seconds, Action action)
        {
            DOTween.Sequence().InsertCallback(seconds, () => action());
        }
    }
}
