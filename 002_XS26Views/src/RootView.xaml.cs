/*
 * Hosts the RootView markup; the constructor builds it, and the Loaded handler does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for RootView.xaml
    /// </summary>
    public partial class RootView : UserControl
    {
        public RootView()
        {
            InitializeComponent();
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
