using System.Windows.Controls;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for StyledTextView.xaml
    /// </summary>
    public partial class StyledTextView : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; named elements exist only after this call.
        /// </summary>
        public StyledTextView()
        {
            InitializeComponent();
        }
    }
}
