using XS26.ViewModel;

namespace XS26.Common
{
    /// <summary>
    /// Holds the application's one settings store, which the start creates.
    /// </summary>
    public static class ApplicationSettings
    {
        public static ISettingsProvider Instance { get; set; }

        /// <summary>
        /// Writes the store's recent files and settings out.
        /// </summary>
        public static void SaveInstance()
        {
            Instance.Persist();
        }
    }
}
