using System.Windows.Controls;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for PrintImagePageView.xaml
    /// </summary>
    public partial class PrintImagePageView : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; named elements exist only after this call.
        /// </summary>
        public PrintImagePageView()
        {
            InitializeComponent();
        }
    }
}
