/*
 * Holds the game's shared strings: asset folder paths, Resources load paths for the settings
 * files, and object and key names.
 */
namespace QuickGolf
{
    public class Constants
    {
        // path
        public static readonly string _pathMeshes = "Assets/Game/Media/Meshes/";
        /// <summary>
        /// Same folder as _pathMeshes without the trailing slash.
        /// </summary>
        public static readonly string pathMeshesNoDash = "Assets/Game/Media/Meshes";

        // names
        public static readonly string _fieldPartHolder = "FieldPartsHolder";
        /// <summary>
        /// Relative to a Resources folder with no extension, as Resources.Load expects. InitData
        /// loads the rate and ads paths this way.
        /// </summary>
        public static readonly string _themesSettings = "Settings/Themes";
        public static readonly string _pathRateData = "Settings/RateData";
        public static readonly string _pathAdsData = "Settings/AdsData";

        /// <summary>
        /// The leading and trailing spaces are part of the value.
        /// </summary>
        public static readonly string _path = " Path ";
        public static readonly string _resources = "/Game/Resources/";

        public static readonly string _Canvas = "Canvas";
        public static readonly string _fieldPt = "FieldPt";
        public static readonly string _isUnlocked = "IsUnlocked";
    }
}
