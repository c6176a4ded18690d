using UnityEngine;

namespace QuickGolf
{
    /// <summary>
    /// The player's saved choices, kept in PlayerPrefs.
    /// </summary>
    public static class PrefsCenter
    {
        private static readonly string _isTutorialPassed = "IsTutorialPassed";
        private static readonly string _isSoundOn = "IsSoundOn";
        private static readonly string _currentTheme = "CurrentTheme";

        public static bool IsTutorialPassed
        {
            get => PlayerPrefs.GetInt(_isTutorialPassed, 0) == 1;
            set => PlayerPrefs.SetInt(_isTutorialPassed, value ? 1 : 0);
        }

        public static bool IsSoundOn => PlayerPrefs.GetInt(_isSoundOn, 1) == 1;

        /// <summary>
        /// One of "normal", "desert", "winter" or "space".
        /// </summary>
        public static string CurrentTheme => PlayerPrefs.GetString(_currentTheme, "normal");
    }
}
