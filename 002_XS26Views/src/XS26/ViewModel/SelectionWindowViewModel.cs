using System.ComponentModel;

namespace XS26.ViewModel
{
    /// <summary>
    /// The selection window's choice of controller model for a new project.
    /// </summary>
    public class SelectionWindowViewModel : INotifyPropertyChanged
    {
        private bool _isXs26;

        public SelectionWindowViewModel(bool isXs26)
        {
            _isXs26 = isXs26;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True for an XS26, false for an SC10.
        /// </summary>
        public bool IsXs26
        {
            get { return _isXs26; }
            set
            {
                _isXs26 = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsXs26)));
            }
        }
    }
}
