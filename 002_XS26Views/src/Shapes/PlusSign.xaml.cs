using System.Windows.Controls;

namespace XS26.Views.Shapes
{
    /// <summary>
    /// Interaction logic for PlusSign.xaml
    /// </summary>
    public partial class PlusSign : UserControl
    {
        /// <summary>
        /// Loads the XAML markup; named elements exist only after this call.
        /// </summary>
        public PlusSign()
        {
            InitializeComponent();
        }
    }
}
