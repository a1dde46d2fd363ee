using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Input;
using XS26.Common;

namespace XS26.ViewModel
{
    /// <summary>
    /// The main window's view model: the project being edited, which is the controller model
    /// chosen for it and the file it is open from (none for a new project).
    /// </summary>
    public class RootVM : INotifyPropertyChanged
    {
        private bool _isSC10;
        private bool _isDiagnosticsModeOn;
        private bool _projectIsSC10;
        private FileInfo _projectFile;

        /// <summary>
        /// Starts with a new project.
        /// </summary>
        public RootVM()
        {
            NewProjectCommand = new RelayCommand(() => OnNewProject(true));
            OnNewProject(true);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The analog input setting of ApplicationSettings.Instance.
        /// </summary>
        public bool AnalogInputFeature
        {
            get { return ApplicationSettings.Instance.AnalogInputFeature; }
            set { ApplicationSettings.Instance.AnalogInputFeature = value; }
        }

        /// <summary>
        /// The stored language, English when none is stored.
        /// </summary>
        public CultureInfo CurrentLanguage
        {
            get { return new CultureInfo(ApplicationSettings.Instance.Language ?? "en"); }
        }

        /// <summary>
        /// The model that the next new project is built for: SC10 when true, else XS26.
        /// </summary>
        public bool IsSC10
        {
            get { return _isSC10; }
            set
            {
                _isSC10 = value;
                OnPropertyChanged(nameof(IsSC10));
            }
        }

        public bool IsDiagnosticsModeOn
        {
            get { return _isDiagnosticsModeOn; }
            set
            {
                _isDiagnosticsModeOn = value;
                OnPropertyChanged(nameof(IsDiagnosticsModeOn));
            }
        }

        /// <summary>
        /// The project's model, then its file's name, or "Untitled" for a new project.
        /// </summary>
        public string Title
        {
            get { return (_projectIsSC10 ? "SC10" : "XS26") + " - " + (_projectFile == null ? "Untitled" : _projectFile.Name); }
        }

        /// <summary>
        /// Closes the open file and starts a new project.
        /// </summary>
        public ICommand NewProjectCommand { get; }

        /// <summary>
        /// Builds a new project for IsSC10. With closeFile false the open file stays, so the
        /// project is rebuilt around it.
        /// </summary>
        public void OnNewProject(bool closeFile)
        {
            _projectIsSC10 = IsSC10;
            if (closeFile)
            {
                _projectFile = null;
            }
            OnPropertyChanged(nameof(Title));
        }

        /// <summary>
        /// Makes the file the project's file. With addToRecentFiles it goes first in the recent
        /// files, its folder becomes the last directory, and the settings are saved.
        /// </summary>
        public void OnOpenFile(FileInfo file, bool addToRecentFiles)
        {
            _projectFile = file;
            if (addToRecentFiles)
            {
                ApplicationSettings.Instance.RecordFile(file);
                ApplicationSettings.Instance.LastDirectory = file.Directory;
                ApplicationSettings.SaveInstance();
            }
            OnPropertyChanged(nameof(Title));
        }

        /// <summary>
        /// Tells the toolbar that the analog input setting may have changed outside this class.
        /// </summary>
        public void UpdateToolBarDisplay()
        {
            OnPropertyChanged(nameof(AnalogInputFeature));
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
