/*
 * Defines string constants naming the context-menu and floating-menu variants for layers, layer
 * groups, terrain, feature folders, features, workspaces, favorites and the root group, so code
 * that registers a menu and code that looks it up use one spelling.
 */
namespace GarneVex.Core
{
    public class KeyManager
    {
        public const string LayerMenuKey = "LayerMenuKey";

        public const string LayerGroupMenuKey = "LayerGroupMenuKey";

        public const string TerrainMenuKey = "TerrainMenuKey";

        public const string FeatureFolderMenuKey = "FeatureFolderMenuKey";

        public const string FeatureMenuKey = "FeatureMenuKey";

        public const string ScenFeatureMenuKey = "ScenFeatureMenuKey";

        public const string WorkSpaceMenuKey = "WorkSpaceMenuKey";

        public const string FavoritesMenuKey = "FavoritesMenuKey";

        public const string RootGroupMenuKey = "RootGroupMenuKey";

        /// <summary>
        /// The floating-menu constants leave Menu out of their names but keep it in their values,
        /// and there are none for ScenFeature or RootGroup, so always refer to the constant rather
        /// than typing the string.
        /// </summary>
        public const string LayerFloatKey = "LayerFloatMenuKey";

        public const string LayerGroupFloatKey = "LayerGroupFloatMenuKey";

        public const string TerrainFloatKey = "TerrainFloatMenuKey";

        public const string FeatureFolderFloatKey = "FeatureFolderFloatMenuKey";

        public const string FeatureFloatKey = "FeatureFloatMenuKey";

        public const string WorkSpaceFloatKey = "WorkSpaceFloatMenuKey";

        public const string FavoritesFloatKey = "FavoritesFloatMenuKey";
    }
}
