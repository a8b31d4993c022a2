// Stand-in for the DevExpress WPF 13.1 grid and editors (DevExpress.Xpf.Grid, DevExpress.Xpf.Editors): the members
// that the Geography screens' layouts set or bind. Nothing is drawn and no event is raised.
using System;
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Grid
{
    public abstract partial class DataControlBase
    {
        /// <summary>With the stand-in's single selection, the selected rows are the focused row of the view.</summary>
        internal void SelectFocusedRow()
        {
            SelectedItems.Clear();
            object row = GetFocusedRow();
            if (row != null)
            {
                SelectedItems.Add(row);
            }
        }
    }

    public partial class GridControl
    {
        public static readonly DependencyProperty AutoPopulateColumnsProperty =
            DependencyProperty.Register("AutoPopulateColumns", typeof(bool), typeof(GridControl), new PropertyMetadata(false));

        /// <summary>Columns made from the row type's properties, for rows whose type is built at run time.</summary>
        public bool AutoPopulateColumns
        {
            get { return (bool)GetValue(AutoPopulateColumnsProperty); }
            set { SetValue(AutoPopulateColumnsProperty, value); }
        }
    }

    public abstract partial class DataViewBase
    {
        public event EventHandler<EditorEventArgs> HiddenEditor;
    }

    public partial class TableView
    {
        static TableView()
        {
            FocusedRowHandleProperty.OverrideMetadata(typeof(TableView), new PropertyMetadata(DataControlBase.InvalidRowHandle, OnFocusedRowHandleChanged));
        }

        /// <summary>The grid's selection follows the focused row.</summary>
        private static void OnFocusedRowHandleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TableView view = (TableView)d;
            if (view.Owner != null)
            {
                view.Owner.SelectFocusedRow();
            }
        }
    }
}

namespace DevExpress.Xpf.Grid.LookUp
{
    public partial class LookUpEditSettings
    {
        public event MouseEventHandler MouseEnter;
    }
}

namespace DevExpress.Xpf.Editors
{
    public partial class BaseEdit
    {
        public static readonly DependencyProperty DisplayFormatStringProperty =
            DependencyProperty.Register("DisplayFormatString", typeof(string), typeof(BaseEdit), new PropertyMetadata(null));

        public string DisplayFormatString
        {
            get { return (string)GetValue(DisplayFormatStringProperty); }
            set { SetValue(DisplayFormatStringProperty, value); }
        }
    }
}
