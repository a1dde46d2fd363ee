/*
 * Tests RootVM wired to a real RecentFileProvider in a new settings folder, the same way the
 * application start wires them. Each test gets a new RootVM, which begins on an untitled XS26
 * project because IsSC10 starts false. Saved state is checked by reading it back through a second
 * provider.
 */
using System.IO;
using System.Linq;
using Xunit;
using XS26;
using XS26.Common;
using XS26.ViewModel;

namespace Tests
{
    /// <summary>
    /// RootVM as the start joins it: ApplicationSettings.Instance is a RecentFileProvider.
    /// </summary>
    public class RootVMTests : SettingsFolder
    {
        private readonly RootVM _root;

        public RootVMTests()
        {
            ApplicationSettings.Instance = new RecentFileProvider();
            _root = new RootVM();
        }

        [Fact]
        public void NewProjectCommandClosesTheFileAndBuildsTheChosenModel()
        {
            // With addToRecentFiles false, only the title changes, and nothing is recorded or
            // saved.
            _root.OnOpenFile(NewFile("plant.xs26"), false);
            Assert.Equal("XS26 - plant.xs26", _root.Title);

            // IsSC10 takes effect only when a new project is built, so the title changes after
            // Execute and not here.
            _root.IsSC10 = true;
            _root.NewProjectCommand.Execute(null);
            Assert.Equal("SC10 - Untitled", _root.Title);
        }

        [Fact]
        public void OpenedFileIsTitledRecordedAndSaved()
        {
            var file = NewFile("plant.xs26");
            _root.OnOpenFile(file, true);

            Assert.Equal("XS26 - plant.xs26", _root.Title);
            var read = new RecentFileProvider();
            Assert.Equal(file.FullName, read.RecentFiles().First().FullName);
            Assert.Equal(file.Directory.FullName, read.LastDirectory.FullName);
        }

        [Fact]
        public void AnalogInputFeatureIsSavedBySaveInstance()
        {
            // The setting is false in a new folder, and it is stored only once SaveInstance
            // persists it.
            Assert.False(_root.AnalogInputFeature);
            _root.AnalogInputFeature = true;
            ApplicationSettings.SaveInstance();

            Assert.True(new RecentFileProvider().AnalogInputFeature);
        }
    }
}
