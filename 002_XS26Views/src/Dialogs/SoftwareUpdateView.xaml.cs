/*
 * Code-behind for a WPF UserControl that loads its XAML content and passes hyperlink navigation
 * requests out to Process.Start.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Diagnostics;

namespace XS26.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for SoftwareUpdateView.xaml
    /// </summary>
    public partial class SoftwareUpdateView : UserControl
    {
        public SoftwareUpdateView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handler for a hyperlink's RequestNavigate event: hands the absolute URI to
        /// Process.Start, then sets Handled so WPF does no navigation of its own.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
