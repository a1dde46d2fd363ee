using System.IO;

namespace XS26.ViewModel
{
    /// <summary>
    /// The application's store of recent files and settings; RecentFileProvider keeps it in the
    /// application data folder.
    /// </summary>
    public interface ISettingsProvider
    {
        /// <summary>
        /// Puts the file first in the recent files.
        /// </summary>
        void RecordFile(FileInfo savedFile);

        /// <summary>
        /// Writes the recent files and settings out.
        /// </summary>
        void Persist();

        DirectoryInfo LastDirectory { get; set; }

        /// <summary>
        /// The IETF tag of the user's language, or null when none is stored.
        /// </summary>
        string Language { get; }

        bool AnalogInputFeature { get; set; }
    }
}
