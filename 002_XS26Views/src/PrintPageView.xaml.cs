using System.Windows.Controls;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for PrintPageView.xaml
    /// </summary>
    public partial class PrintPageView : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; named elements exist only after this call.
        /// </summary>
        public PrintPageView()
        {
            InitializeComponent();
        }
    }
}
