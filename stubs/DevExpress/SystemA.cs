// Stand-in for the DevExpress WPF 13.1 grid (DevExpress.Xpf.Grid): the tree list's node validation, which the
// business process and work flow layouts bind.
using System;
using System.Windows;

namespace DevExpress.Xpf.Grid
{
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
