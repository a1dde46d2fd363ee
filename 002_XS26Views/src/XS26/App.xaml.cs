using System.Windows;
using XS26.Common;
using XS26.ViewModel;
using XS26.Windows;

namespace XS26
{
    /// <summary>
    /// The start: loads the settings store and shows the main window on a new project.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ApplicationSettings.Instance = new RecentFileProvider();
            new MainWindow { DataContext = new RootVM() }.Show();
        }
    }
}
