/*
 * Code-behind for the wiring diagram page that only builds its XAML content in the constructor.
 */
using System.Windows.Controls;
using XS26.ViewModel;

namespace XS26.Views.WiringDiagram
{
    /// <summary>
    /// Interaction logic for WiringDiagramPageView.xaml
    /// </summary>
    public partial class WiringDiagramPageView : UserControl
    {
        public WiringDiagramPageView()
        {
            InitializeComponent();
        }
    }
}
