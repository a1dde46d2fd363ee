/*
 * Opens a modal SelectionWindow seeded from the RootVM in DataContext when the toolbar button is
 * clicked, and on confirmation copies the choice back and runs the new-project command.
 */
using System.Windows;
using System.Windows.Controls;
using XS26.ViewModel;
using XS26.Windows;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for ToolbarView.xaml
    /// </summary>
    public partial class ToolbarView : UserControl
	{
		public ToolbarView()
		{
			InitializeComponent();
		}

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            SelectionWindow sw = new SelectionWindow();
            SelectionWindowViewModel swData = new SelectionWindowViewModel(false);
            sw.DataContext = swData;
            RootVM root = DataContext as RootVM;
            if (root != null)
            {
                // The dialog's IsXs26 is the inverse of the root's IsSC10, and it is mapped back
                // the same way once the dialog closes.
                swData.IsXs26 = !root.IsSC10;
                var currentLanguage = root.CurrentLanguage;
                if (currentLanguage.IetfLanguageTag != "en")
                {
                    // The dialog gets the current language only when it is not English; otherwise
                    // it keeps its default Language.
                    sw.Language = System.Windows.Markup.XmlLanguage.GetLanguage(currentLanguage.IetfLanguageTag);
                }
            }
            sw.ShowDialog();
            if (sw.DialogResult == false)
            {
                return;
            }

            if (root != null)
            {
                root.IsSC10 = !swData.IsXs26;
                if (root.NewProjectCommand.CanExecute(null))
                {
                    root.NewProjectCommand.Execute(null);
                }
            }
        }
    }
}
