/*
 * Code-behind for a WPF UserControl whose constructor only loads its XAML content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace XS26.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for AlertInvertedLogicView.xaml
    /// </summary>
    public partial class AlertInvertedLogicView : UserControl
    {
        public AlertInvertedLogicView()
        {
            InitializeComponent();
        }
    }
}
