/*
 * Code-behind for a WPF UserControl that only loads its XAML markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace XS26.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for ResetFactoryDefault.xaml
    /// </summary>
    public partial class ResetFactoryDefault : UserControl
    {
        public ResetFactoryDefault()
        {
            InitializeComponent();
        }
    }
}
