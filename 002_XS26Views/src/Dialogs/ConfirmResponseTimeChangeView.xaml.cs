/*
 * Code-behind for a WPF UserControl; its constructor does nothing but load the XAML-defined
 * content via InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace XS26.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for ConfirmResponseTimeChangeView.xaml
    /// </summary>
    public partial class ConfirmResponseTimeChangeView : UserControl
    {
        public ConfirmResponseTimeChangeView()
        {
            InitializeComponent();
        }
    }
}
