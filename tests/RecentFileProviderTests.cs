/*
 * Tests RecentFileProvider in a settings folder that SettingsFolder makes new for each test. They
 * check the order and cap of the recent list, the dropping of deleted files, and reading back what
 * Persist wrote through a second provider, which picks up BSCXSettings.xml when it is built. Two
 * tests damage that file by text replacement, to check that an unparseable value or a file that
 * does not parse leaves the defaults.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using XS26;

namespace Tests
{
    public class RecentFileProviderTests : SettingsFolder
    {
        private string[] Names(RecentFileProvider provider)
        {
            // Compares names only, so the assertions do not depend on the temp path.
            return provider.RecentFiles().Select(f => f.Name).ToArray();
        }

        [Fact]
        public void RecordedFilesAreKeptNewestFirstAndReadBackAfterPersist()
        {
            var provider = new RecentFileProvider();
            // Twelve files against a list that keeps ten: recording p0 to p11 leaves p11 down to
            // p2, newest first.
            var files = Enumerable.Range(0, 12).Select(i => NewFile($"p{i}.xs26")).ToArray();
            foreach (var file in files)
                provider.RecordFile(file);
            Assert.Equal(Enumerable.Range(2, 10).Reverse().Select(i => $"p{i}.xs26"), Names(provider));

            // Recording p7 again moves it to the front instead of adding a second entry, giving
            // p7, p11, p10, p9, p8, p6, and the count stays 10.
            provider.RecordFile(files[7]);
            Assert.Equal(new[] { "p7.xs26", "p11.xs26", "p10.xs26", "p9.xs26", "p8.xs26", "p6.xs26" }, Names(provider).Take(6));
            Assert.Equal(10, Names(provider).Length);

            // RecentFiles leaves out a file once it no longer exists on disk.
            files[11].Delete();
            Assert.DoesNotContain("p11.xs26", Names(provider));

            provider.Language = "de";
            provider.Persist();
            var read = new RecentFileProvider();
            Assert.Equal(Names(provider), Names(read));
            Assert.Equal("de", read.Language);
        }

        [Fact]
        public void AbsentAndUnparseableSettingsFollowTheirRules()
        {
            var provider = new RecentFileProvider();
            Assert.True(provider.ShowAboutOnStartup);
            Assert.False(provider.EuroIcons);
            Assert.Null(provider.Language);
            // With nothing stored, LastDirectory is the user's Personal folder, and it falls back
            // there again once the stored folder is deleted.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), provider.LastDirectory.FullName);

            var gone = Directory.CreateDirectory(Path.Combine(Folder, "gone"));
            provider.LastDirectory = gone;
            Assert.Equal(gone.FullName, provider.LastDirectory.FullName);
            gone.Delete();
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), provider.LastDirectory.FullName);

            provider.ShowAboutOnStartup = false;
            provider.Persist();
            var path = Path.Combine(Folder, "BSCXSettings.xml");
            // Persist writes the bool as False, and replacing that with no makes it unparseable,
            // so the reader uses true.
            File.WriteAllText(path, File.ReadAllText(path).Replace("False", "no"));
            var read = new RecentFileProvider();
            Assert.True(read.ShowAboutOnStartup);

            // EuroIcons is false when absent but true when its stored text does not parse, so the
            // two cases differ for it.
            read.EuroIcons = false;
            read.Persist();
            File.WriteAllText(path, File.ReadAllText(path).Replace("False", "no"));
            Assert.True(new RecentFileProvider().EuroIcons);
        }

        [Fact]
        public void SettingsFileThatDoesNotParseLeavesTheDefaults()
        {
            var provider = new RecentFileProvider();
            provider.ShowAboutOnStartup = false;
            provider.Persist();
            var path = Path.Combine(Folder, "BSCXSettings.xml");
            // Removing the closing dictionary tag leaves XML that does not parse, so no stored
            // value loads and ShowAboutOnStartup keeps its default of true.
            File.WriteAllText(path, File.ReadAllText(path).Replace("</dictionary>", ""));

            Assert.True(new RecentFileProvider().ShowAboutOnStartup);
        }
    }
}
