/*
 * Wraps the scene's Level transform in a play Level when it is built, and gives the ball's
 * checkpoint as that Level's BallPos.
 */
using System;
using UnityEngine;

namespace QuickGolf
{
    /// <summary>
    /// Keeps the course's playable level and its ball spot.
    /// </summary>
    public class LevelsManager
    {
        public LevelsManager(Settings settings)
        {
            // Built once here, so CurrentLevel is set before anyone reads it.
            CurrentLevel = new Level(settings.Level, Level.LevelTypes.ForPlay);
        }

        public Level CurrentLevel { get; private set; }
        public Vector3 CurrentCheckPoint => CurrentLevel.BallPos;

        [Serializable]
        public class Settings
        {
            [SerializeField] private Transform level;

            public Transform Level => level;
        }
    }
}
