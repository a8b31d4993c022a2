// Stand-in for the DevExpress WPF 13.1 grid (DevExpress.Xpf.Grid): the members the business process, property and
// work flow layouts bind beyond the shared stand-in: the grid's selected rows and the tree list's node validation.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public abstract partial class DataControlBase
    {
        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();

        /// <summary>The selected rows; the stand-in selects none by itself.</summary>
        public IList SelectedItems
        {
            get { return selectedItems; }
        }
    }

    public partial class TreeListView
    {
        public event EventHandler<TreeListNodeValidationEventArgs> ValidateNode;
    }

    public partial class TreeListNodeValidationEventArgs : RoutedEventArgs
    {
        public TreeListNodeValidationEventArgs(object row)
        {
            Row = row;
            IsValid = true;
        }

        public object Row { get; private set; }
        public bool IsValid { get; set; }
    }
}
