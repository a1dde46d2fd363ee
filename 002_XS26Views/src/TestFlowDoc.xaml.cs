using System.Windows.Controls;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for TestFlowDoc.xaml
    /// </summary>
    public partial class TestFlowDoc : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; named elements exist only after this call.
        /// </summary>
        public TestFlowDoc()
        {
            InitializeComponent();
        }
    }
}
