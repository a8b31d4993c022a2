// Stand-in for the DevExpress WPF 13.1 grid (DevExpress.Xpf.Grid): the selected rows of a grid, which the SupplyB
// screens hand to their delete commands. Nothing is selected by the stand-in.
using System.Collections;
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Grid
{
    public abstract partial class DataControlBase
    {
        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();

        /// <summary>The selected rows.</summary>
        public IList SelectedItems
        {
            get { return selectedItems; }
        }
    }
}
