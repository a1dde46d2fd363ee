/*
 * Acts as its own XAML name scope, keeping registered names in a private dictionary that the three
 * INameScope methods read and write.
 */
using System.Windows;
using System.Windows.Controls;
using XS26.ViewModel;
using System.Windows.Markup;
using System.Collections.Generic;

namespace XS26.Views
{
    /// <summary>
    /// Interaction logic for WiringDiagramView.xaml
    /// </summary>
    public partial class WiringDiagramView : UserControl, INameScope
    {
        Dictionary<string, object> names = new Dictionary<string, object>();

        public WiringDiagramView()
        {
            InitializeComponent();
        }
        #region INameScope Members

        object INameScope.FindName(string name)
        {
            object result;
            // An unknown name leaves result null, so the lookup returns null instead of throwing.
            names.TryGetValue(name, out result);
            return result;
        }

        void INameScope.RegisterName(string name, object elementInScope)
        {
            names[name] = elementInScope;
        }

        void INameScope.UnregisterName(string name)
        {
            // Unregistering keeps the key with a null value, so later lookups of that name return
            // null.
            names[name] = null;
        }
        #endregion
    }
}
