// Stand-in for the DevExpress WPF 13.1 grid (DevExpress.Xpf.Grid): grid and tree-list controls with their
// columns, views and event args. The controls draw nothing and raise no events; rows are read from ItemsSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public enum ExceptionMode
    {
        DisplayError,
        ThrowException,
        NoAction,
        Ignore
    }

    public abstract partial class ColumnBase : FrameworkContentElement
    {
        public static readonly DependencyProperty FieldNameProperty =
            DependencyProperty.Register("FieldName", typeof(string), typeof(ColumnBase), new PropertyMetadata(null));

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(ColumnBase), new PropertyMetadata(null));

        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.Register("Visible", typeof(bool), typeof(ColumnBase), new PropertyMetadata(true));

        public static readonly DependencyProperty EditSettingsProperty =
            DependencyProperty.Register("EditSettings", typeof(Editors.Settings.BaseEditSettings), typeof(ColumnBase), new PropertyMetadata(null));

        public static readonly DependencyProperty CellTemplateProperty =
            DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(ColumnBase), new PropertyMetadata(null));

        public string FieldName
        {
            get { return (string)GetValue(FieldNameProperty); }
            set { SetValue(FieldNameProperty, value); }
        }

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public Editors.Settings.BaseEditSettings EditSettings
        {
            get { return (Editors.Settings.BaseEditSettings)GetValue(EditSettingsProperty); }
            set { SetValue(EditSettingsProperty, value); }
        }

        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }

        public event EventHandler<GridCellValidationEventArgs> Validate;
    }

    public partial class GridColumn : ColumnBase
    {
    }

    public partial class TreeListColumn : ColumnBase
    {
    }

    /// <summary>Columns of a grid, found by position or by field name.</summary>
    public partial class ColumnCollection<T> : ObservableCollection<T> where T : ColumnBase
    {
        public T this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }
    }

    public partial class GridColumnCollection : ColumnCollection<GridColumn>
    {
    }

    public partial class TreeListColumnCollection : ColumnCollection<TreeListColumn>
    {
    }

    /// <summary>Shared part of the grid and the tree list: the bound rows and the current column.</summary>
    public abstract partial class DataControlBase : Control
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase), new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataControlBase), new PropertyMetadata(null));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridControl grid = d as GridControl;
            if (grid != null && grid.AutoPopulateColumns)
            {
                grid.columns.Clear();
            }
        }

        /// <summary>
        /// Stored only: Rows, VisibleRowCount and GetRow ignore it, so every row of ItemsSource
        /// stays visible, whereas DevExpress filters the rows by this criterion.
        /// </summary>
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria { get; set; }

        public ColumnBase CurrentColumn { get; set; }

        internal abstract DataViewBase DataView { get; }

        /// <summary>Rows of ItemsSource in order; the row handle is the position.</summary>
        internal IList Rows
        {
            get
            {
                IList list = ItemsSource as IList;
                if (list != null)
                {
                    return list;
                }
                IEnumerable items = ItemsSource as IEnumerable;
                return items == null ? new List<object>() : items.Cast<object>().ToList();
            }
        }

        public int VisibleRowCount
        {
            get { return Rows.Count; }
        }

        /// <summary>
        /// A handle is read as a list position, so handle 0 is the first item of ItemsSource; in
        /// DevExpress handles follow the grid's sorting, grouping and filtering and can differ from
        /// source positions.
        /// </summary>
        public object GetRow(int rowHandle)
        {
            IList rows = Rows;
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        public object GetFocusedRow()
        {
            return DataView == null ? null : GetRow(DataView.FocusedRowHandle);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return DataView == null ? null : GetCellValue(DataView.FocusedRowHandle, fieldName);
        }

        public object GetCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (row == null)
            {
                return null;
            }
            // Only a public property named exactly fieldName is read, so a dotted path such as
            // "Customer.Name" gives null here, while DevExpress resolves such nested field names.
            System.Reflection.PropertyInfo property = row.GetType().GetProperty(fieldName);
            return property == null ? null : property.GetValue(row, null);
        }

        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();

        /// <summary>The selected rows.</summary>
        public IList SelectedItems
        {
            get { return selectedItems; }
        }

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

    public partial class GridControl : DataControlBase
    {
        public static readonly DependencyProperty ViewProperty =
            DependencyProperty.Register("View", typeof(DataViewBase), typeof(GridControl), new PropertyMetadata(null, OnViewChanged));

        internal readonly GridColumnCollection columns = new GridColumnCollection();

        public GridControl()
        {
            View = new TableView();
        }

        /// <summary>With AutoPopulateColumns, a column for each property of the first row's type, made when first asked for.</summary>
        public GridColumnCollection Columns
        {
            get
            {
                // Columns are made on the first read of Columns after rows exist, from the type of
                // row 0 only, and none are made while ItemsSource is empty; DevExpress creates
                // them when the data is loaded.
                if (AutoPopulateColumns && columns.Count == 0 && VisibleRowCount > 0)
                {
                    foreach (System.Reflection.PropertyInfo property in GetRow(0).GetType().GetProperties())
                    {
                        columns.Add(new GridColumn { FieldName = property.Name });
                    }
                }
                return columns;
            }
        }

        public DataViewBase View
        {
            get { return (DataViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        internal override DataViewBase DataView
        {
            get { return View; }
        }

        private static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataViewBase view = e.NewValue as DataViewBase;
            if (view != null)
            {
                view.Owner = (DataControlBase)d;
            }
        }

        public static readonly DependencyProperty AutoPopulateColumnsProperty =
            DependencyProperty.Register("AutoPopulateColumns", typeof(bool), typeof(GridControl), new PropertyMetadata(false));

        /// <summary>Columns made from the row type's properties, for rows whose type is built at run time.</summary>
        public bool AutoPopulateColumns
        {
            get { return (bool)GetValue(AutoPopulateColumnsProperty); }
            set { SetValue(AutoPopulateColumnsProperty, value); }
        }
    }

    public partial class TreeListControl : DataControlBase
    {
        public static readonly DependencyProperty ViewProperty =
            DependencyProperty.Register("View", typeof(TreeListView), typeof(TreeListControl), new PropertyMetadata(null, OnViewChanged));

        private readonly TreeListColumnCollection columns = new TreeListColumnCollection();

        public TreeListControl()
        {
            View = new TreeListView();
        }

        public TreeListColumnCollection Columns
        {
            get { return columns; }
        }

        public TreeListView View
        {
            get { return (TreeListView)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        internal override DataViewBase DataView
        {
            get { return View; }
        }

        private static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataViewBase view = e.NewValue as DataViewBase;
            if (view != null)
            {
                view.Owner = (DataControlBase)d;
            }
        }
    }

    public abstract partial class DataViewBase : Control
    {
        /// <summary>
        /// Stays at InvalidRowHandle until code sets it, so GetFocusedRow gives null right after
        /// ItemsSource is set, whereas DevExpress focuses the first row once the data loads.
        /// </summary>
        public static readonly DependencyProperty FocusedRowHandleProperty =
            DependencyProperty.Register("FocusedRowHandle", typeof(int), typeof(DataViewBase), new PropertyMetadata(GridControl.InvalidRowHandle));

        public static readonly DependencyProperty AllowEditingProperty =
            DependencyProperty.Register("AllowEditing", typeof(bool), typeof(DataViewBase), new PropertyMetadata(true));

        public static readonly DependencyProperty NavigationStyleProperty =
            DependencyProperty.Register("NavigationStyle", typeof(GridViewNavigationStyle), typeof(DataViewBase), new PropertyMetadata(GridViewNavigationStyle.Cell));

        internal DataControlBase Owner { get; set; }

        /// <summary>The grid or tree list this view belongs to.</summary>
        public DataControlBase DataControl
        {
            get { return Owner; }
        }

        public int FocusedRowHandle
        {
            get { return (int)GetValue(FocusedRowHandleProperty); }
            set { SetValue(FocusedRowHandleProperty, value); }
        }

        public bool AllowEditing
        {
            get { return (bool)GetValue(AllowEditingProperty); }
            set { SetValue(AllowEditingProperty, value); }
        }

        public GridViewNavigationStyle NavigationStyle
        {
            get { return (GridViewNavigationStyle)GetValue(NavigationStyleProperty); }
            set { SetValue(NavigationStyleProperty, value); }
        }

        public object FocusedRow
        {
            get { return Owner == null ? null : Owner.GetRow(FocusedRowHandle); }
        }

        public RowData FocusedRowData
        {
            get { return new RowData(FocusedRow); }
        }

        /// <summary>
        /// Does nothing; in DevExpress this opens the in-place editor of the focused cell.
        /// </summary>
        public void ShowEditor()
        {
        }

        /// <summary>
        /// Always true and nothing is posted, in both overloads, so a caller never sees a failed
        /// commit, whereas DevExpress returns false when the edit fails validation.
        /// </summary>
        public bool CommitEditing()
        {
            return true;
        }

        public bool CommitEditing(bool forceCommit, bool forceUpdateRow = false)
        {
            return true;
        }

        /// <summary>Focuses the last row of the bound list.</summary>
        public void MoveLastRow()
        {
            if (Owner != null && Owner.VisibleRowCount > 0)
            {
                FocusedRowHandle = Owner.VisibleRowCount - 1;
            }
        }

        public event EventHandler<FocusedRowChangedEventArgs> FocusedRowChanged;

        public event EventHandler<EditorEventArgs> ShownEditor;

        public event EventHandler<EditorEventArgs> HiddenEditor;
    }

    public enum GridViewNavigationStyle
    {
        Row,
        Cell,
        None
    }

    public abstract partial class GridViewBase : DataViewBase
    {
        public event EventHandler<GridRowValidationEventArgs> ValidateRow;

        public event EventHandler<InvalidRowExceptionEventArgs> InvalidRowException;

        public event EventHandler<InitNewRowEventArgs> InitNewRow;
    }

    public partial class TableView : GridViewBase
    {
        /// <summary>
        /// Empty, so column widths stay as they are, whereas DevExpress sizes each column to fit
        /// its content.
        /// </summary>
        public void BestFitColumns()
        {
        }

        static TableView()
        {
            // Only TableView gets this callback, so a TreeListControl's SelectedItems never
            // changes when its focused row moves; in DevExpress the tree list's selection follows
            // focus too.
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

        /// <summary>
        /// Writes no file; in DevExpress this exports the view's rows to an xlsx file at filePath.
        /// </summary>
        public void ExportToXlsx(string filePath)
        {
        }
    }

    /// <summary>The row behind a focused grid or tree-list row.</summary>
    public partial class RowData
    {
        public RowData(object row)
        {
            Row = row;
        }

        public object Row { get; private set; }
    }

    /// <summary>A tree-list row; it has children when another row names its key as their parent.</summary>
    public partial class TreeListNode
    {
        public TreeListNode(object content, bool hasChildren)
        {
            Content = content;
            HasChildren = hasChildren;
        }

        public object Content { get; private set; }
        public bool HasChildren { get; private set; }
    }

    /// <summary>The search box a grid shows above its rows.</summary>
    public partial class GridSearchControl : Control
    {
    }

    public partial class TreeListView : DataViewBase
    {
        public static readonly DependencyProperty KeyFieldNameProperty =
            DependencyProperty.Register("KeyFieldName", typeof(string), typeof(TreeListView), new PropertyMetadata(null));

        public static readonly DependencyProperty ParentFieldNameProperty =
            DependencyProperty.Register("ParentFieldName", typeof(string), typeof(TreeListView), new PropertyMetadata(null));

        public string KeyFieldName
        {
            get { return (string)GetValue(KeyFieldNameProperty); }
            set { SetValue(KeyFieldNameProperty, value); }
        }

        public string ParentFieldName
        {
            get { return (string)GetValue(ParentFieldNameProperty); }
            set { SetValue(ParentFieldNameProperty, value); }
        }

        /// <summary>
        /// Each read builds a new TreeListNode and scans every row for children, so two reads give
        /// different objects, whereas DevExpress returns the same node object for a row.
        /// </summary>
        public TreeListNode FocusedNode
        {
            get
            {
                object row = FocusedRow;
                if (row == null)
                {
                    return null;
                }
                object key = ReadField(row, KeyFieldName);
                bool hasChildren = key != null && Owner.Rows.Cast<object>().Any(r => Equals(ReadField(r, ParentFieldName), key));
                return new TreeListNode(row, hasChildren);
            }
        }

        private static object ReadField(object row, string fieldName)
        {
            System.Reflection.PropertyInfo property = fieldName == null ? null : row.GetType().GetProperty(fieldName);
            return property == null ? null : property.GetValue(row, null);
        }

        /// <summary>
        /// Empty, as is ExpandNode: nodes have no expanded state in this stub, while DevExpress
        /// expands them.
        /// </summary>
        public void ExpandAllNodes()
        {
        }

        public void ExpandNode(int rowHandle)
        {
        }

        public event EventHandler<TreeListNodeValidationEventArgs> ValidateNode;
    }

    public partial class FocusedRowChangedEventArgs : RoutedEventArgs
    {
        public FocusedRowChangedEventArgs(object oldRow, object newRow)
        {
            OldRow = oldRow;
            NewRow = newRow;
        }

        public object OldRow { get; private set; }
        public object NewRow { get; private set; }
    }

    public partial class RowEventArgs : RoutedEventArgs
    {
        public RowEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
    }

    public partial class GridRowValidationEventArgs : RowEventArgs
    {
        public GridRowValidationEventArgs(int rowHandle, object row)
            : base(rowHandle, row)
        {
            IsValid = true;
        }

        public bool IsValid { get; set; }
        public object ErrorContent { get; set; }
    }

    public partial class GridCellValidationEventArgs : GridRowValidationEventArgs
    {
        public GridCellValidationEventArgs(int rowHandle, object row, ColumnBase column, object value)
            : base(rowHandle, row)
        {
            Column = column;
            Value = value;
        }

        public ColumnBase Column { get; private set; }
        public object Value { get; private set; }
    }

    public partial class InvalidRowExceptionEventArgs : RowEventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, Exception exception)
            : base(rowHandle, row)
        {
            Exception = exception;
            ExceptionMode = ExceptionMode.DisplayError;
        }

        public Exception Exception { get; private set; }
        public ExceptionMode ExceptionMode { get; set; }
        public string ErrorText { get; set; }
    }

    public partial class InitNewRowEventArgs : RoutedEventArgs
    {
        public InitNewRowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public partial class EditorEventArgs : RowEventArgs
    {
        public EditorEventArgs(int rowHandle, object row, ColumnBase column, DevExpress.Xpf.Editors.BaseEdit editor, object value)
            : base(rowHandle, row)
        {
            Column = column;
            Editor = editor;
            Value = value;
        }

        public ColumnBase Column { get; private set; }
        public DevExpress.Xpf.Editors.BaseEdit Editor { get; private set; }
        public object Value { get; private set; }

        /// <summary>The view whose editor was shown.</summary>
        public new DataViewBase Source
        {
            get { return (DataViewBase)base.Source; }
        }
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
