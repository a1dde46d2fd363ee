using System.Windows.Controls;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for PagerView.xaml
    /// </summary>
    public partial class PagerView : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; named elements exist only after this call.
        /// </summary>
        public PagerView()
        {
            InitializeComponent();
        }
    }
}
