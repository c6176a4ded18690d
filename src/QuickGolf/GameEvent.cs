using System;

namespace QuickGolf
{
    /// <summary>
    /// Game-wide events; the empty defaults let them be raised with no subscribers.
    /// </summary>
    public static class GameEvent
    {
        public static Action OnNewSpot = () => { };
        public static Action OnTimeUp = () => { };
        public static Action OnGameOverFromClose = () => { };
    }
}
