/*
 * Code-behind for a WPF UserControl that only loads its XAML markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace XS26.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for SupportDialogView.xaml
    /// </summary>
    public partial class SupportDialogView : UserControl
    {
        public SupportDialogView()
        {
            InitializeComponent();
        }
    }
}
