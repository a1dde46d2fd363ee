using System.Windows;

namespace XS26.Windows
{
    /// <summary>
    /// Asks for the controller model of a new project; the choice goes into the
    /// SelectionWindowViewModel that is its DataContext.
    /// </summary>
    public partial class SelectionWindow : Window
    {
        public SelectionWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the dialog with DialogResult true; Cancel closes it with false.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
