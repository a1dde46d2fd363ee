using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Points the ApplicationData folder (XDG_CONFIG_HOME under Mono), where XS26 keeps its
    /// recent files and settings, at a new temp folder for one test.
    /// </summary>
    public abstract class SettingsFolder : IDisposable
    {
        private readonly string _old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "XS26Tests", Guid.NewGuid().ToString());

        protected SettingsFolder()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
        }

        /// <summary>
        /// Makes an existing file in the temp folder.
        /// </summary>
        protected FileInfo NewFile(string name)
        {
            var path = Path.Combine(Folder, name);
            File.WriteAllText(path, name);
            return new FileInfo(path);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _old);
            Directory.Delete(Folder, true);
        }
    }
}
