using System.Windows.Controls;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for TreeViewSummaryView.xaml
    /// </summary>
    public partial class TreeViewSummaryView : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; named elements exist only after this call.
        /// </summary>
        public TreeViewSummaryView()
        {
            InitializeComponent();
        }
    }
}
