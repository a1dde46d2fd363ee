using System.Windows.Controls;

namespace XS26.Views.WiringDiagram
{
    /// <summary>
    /// Interaction logic for Toolbar.xaml
    /// </summary>
    public partial class Toolbar : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; named elements exist only after this call.
        /// </summary>
        public Toolbar()
        {
            InitializeComponent();
        }
    }
}
