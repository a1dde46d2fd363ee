/*
 * Restores the main window's position, size and maximized state from user settings when it is
 * built, and writes them back in the Closing handler for the next start. Keyboard chords switch
 * the analog input feature or diagnostics mode on the RootVM in DataContext, and dropping files
 * onto the window opens the first one through that same view model.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using XS26.Common;
using XS26.Properties;
using XS26.ViewModel;

namespace XS26.Windows
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            try
            {
                this.InitializeComponent();

                // A NaN or infinite saved coordinate falls back to 150; any finite value is
                // applied as stored.
                Top = double.IsNaN(Settings.Default.WindowTop) || double.IsInfinity(Settings.Default.WindowTop) ? 150 : Settings.Default.WindowTop;
                Left = double.IsNaN(Settings.Default.WindowLeft) || double.IsInfinity(Settings.Default.WindowLeft) ? 150 : Settings.Default.WindowLeft;
                // Height and Width are overridden only by positive stored values; zero or less
                // keeps the size from the XAML.
                if (Settings.Default.WindowHeight > 0)
                {
                    this.Height = Settings.Default.WindowHeight;
                }
                if (Settings.Default.WindowWidth > 0)
                {
                    this.Width = Settings.Default.WindowWidth;
                }
                // Maximizing after the normal bounds are set makes those bounds the RestoreBounds
                // that the closing handler later saves.
                if (Settings.Default.WindowMax)
                {
                    this.WindowState = WindowState.Maximized;
                }
                this.Closing += this.MainWindow_Closing;
            }
            catch (System.Configuration.ConfigurationErrorsException e)
            {
                // An unreadable user settings file lands here; deleting it and reloading lets
                // defaults apply, and the bounds are still saved on closing.
                string filename = ((System.Configuration.ConfigurationErrorsException)e.InnerException).Filename;
                if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
                {
                    File.Delete(filename);
                }
                Settings.Default.Reload();
                this.Closing += this.MainWindow_Closing;
            }
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // All three modifiers are tested first because the Alt+Shift and Alt+Ctrl checks below
            // compare only two bits and would also match this chord.
            if ((Keyboard.Modifiers & (ModifierKeys.Alt | ModifierKeys.Control | ModifierKeys.Shift)) ==
                (ModifierKeys.Alt | ModifierKeys.Control | ModifierKeys.Shift))
            {
                switch (e.Key)
                {
                    // Ctrl+Alt+Shift+R turns the analog input feature off and saves settings, then
                    // starts a new project and refreshes the toolbar.
                    case Key.R:
                        RootVM root = this.DataContext as RootVM;
                        root.AnalogInputFeature = false;
                        ApplicationSettings.SaveInstance();
                        root.OnNewProject(false);
                        root.UpdateToolBarDisplay();
                        break;
                }
            }
            else if ((Keyboard.Modifiers & (ModifierKeys.Alt | ModifierKeys.Shift)) ==
                (ModifierKeys.Alt | ModifierKeys.Shift))
            {
                // With Alt held and no Ctrl, WPF reports Key as Key.System and puts the pressed
                // key in SystemKey, so this branch reads SystemKey.
                switch (e.SystemKey)
                {
                    // Alt+Shift+R turns the analog input feature back on, followed by the same
                    // save, new-project and toolbar refresh sequence.
                    case Key.R:
                        RootVM root = this.DataContext as RootVM;
                        root.AnalogInputFeature = true;
                        ApplicationSettings.SaveInstance();
                        root.OnNewProject(false);
                        root.UpdateToolBarDisplay();
                        break;
                }
            }
            else
                if ((Keyboard.Modifiers & (ModifierKeys.Alt | ModifierKeys.Control)) ==
                (ModifierKeys.Alt | ModifierKeys.Control))
                {
                    // Ctrl+Alt+D switches diagnostics mode on and Ctrl+Alt+X switches it off;
                    // other keys do nothing.
                    switch (e.Key)
                    {
                        case Key.D:
                            RootVM root = this.DataContext as RootVM;
                            root.IsDiagnosticsModeOn = true;
                            break;
                        case Key.X:
                            root = this.DataContext as RootVM;
                            root.IsDiagnosticsModeOn = false;
                            break;

                    }
                }
        }

        private void Window_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only the first of several dropped files is opened; an empty array gives null and
                // the handler returns.
                string s = files.FirstOrDefault();
                if (s == null) return;
                RootVM root = this.DataContext as RootVM;
                if (root != null)
                {
                    root.OnOpenFile(new FileInfo(s), true);
                }
            }
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // While maximized or minimized, Top, Left, Width and Height hold those bounds, so the
            // normal bounds come from RestoreBounds.
            if (this.WindowState != WindowState.Normal)
            {
                Settings.Default.WindowTop = this.RestoreBounds.Top;
                Settings.Default.WindowLeft = this.RestoreBounds.Left;
                Settings.Default.WindowHeight = this.RestoreBounds.Height;
                Settings.Default.WindowWidth = this.RestoreBounds.Width;
                // A minimized window is recorded as not maximized, so it reopens at its normal
                // bounds.
                Settings.Default.WindowMax = this.WindowState == WindowState.Maximized;
            }
            else
            {
                Settings.Default.WindowTop = this.Top;
                Settings.Default.WindowLeft = this.Left;
                Settings.Default.WindowHeight = this.Height;
                Settings.Default.WindowWidth = this.Width;
                Settings.Default.WindowMax = false;
            }
            // Save persists these values for the constructor to read on the next start.
            Settings.Default.Save();
        }
    }
}
