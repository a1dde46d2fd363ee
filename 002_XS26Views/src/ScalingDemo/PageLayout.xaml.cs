using System.Windows.Controls;

namespace XS26.Views.ScalingDemo
{
    /// <summary>
    /// Interaction logic for PageLayout.xaml
    /// </summary>
    public partial class PageLayout : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; named elements exist only after this call.
        /// </summary>
        public PageLayout()
        {
            InitializeComponent();
        }
    }
}
