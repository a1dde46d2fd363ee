using System.Windows;
using System.Windows.Controls;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for FaultLogsView.xaml
    /// </summary>
    public partial class FaultLogsView : UserControl
    {
        /// <summary>
        /// Only builds the controls declared in markup; no other setup happens here.
        /// </summary>
        public FaultLogsView()
        {
            InitializeComponent();
        }
    }
}
