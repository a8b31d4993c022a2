// Stand-in for the DevExpress WPF 13.1 grid and editors: the members the Organisation screens' layouts set, bind or
// listen to (editor hidden, selected rows, columns made from the rows, a check list box's items). Nothing is drawn
// and nothing is raised.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    // SelectedItems, AutoPopulateColumns and HiddenEditor are written as in the Geography group's stand-in file,
    // so that one of the two copies can go when both are merged.
    public abstract partial class DataControlBase
    {
        private readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();

        /// <summary>The selected rows: with the stand-in's single selection, the focused row of the view.</summary>
        public IList SelectedItems
        {
            get { return selectedItems; }
        }

        internal void SelectFocusedRow()
        {
            selectedItems.Clear();
            object row = GetFocusedRow();
            if (row != null)
            {
                selectedItems.Add(row);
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

namespace DevExpress.Xpf.Editors
{
    public partial class ListBoxEdit
    {
        public static readonly DependencyProperty DisplayMemberProperty =
            DependencyProperty.Register("DisplayMember", typeof(string), typeof(ListBoxEdit), new PropertyMetadata(null));

        public static readonly DependencyProperty ValueMemberProperty =
            DependencyProperty.Register("ValueMember", typeof(string), typeof(ListBoxEdit), new PropertyMetadata(null));

        public static readonly DependencyProperty StyleSettingsProperty =
            DependencyProperty.Register("StyleSettings", typeof(BaseListBoxEditStyleSettings), typeof(ListBoxEdit), new PropertyMetadata(null));

        public string DisplayMember
        {
            get { return (string)GetValue(DisplayMemberProperty); }
            set { SetValue(DisplayMemberProperty, value); }
        }

        public string ValueMember
        {
            get { return (string)GetValue(ValueMemberProperty); }
            set { SetValue(ValueMemberProperty, value); }
        }

        /// <summary>With CheckedListBoxEditStyleSettings the items are check boxes and EditValue is the list of ticked values.</summary>
        public BaseListBoxEditStyleSettings StyleSettings
        {
            get { return (BaseListBoxEditStyleSettings)GetValue(StyleSettingsProperty); }
            set { SetValue(StyleSettingsProperty, value); }
        }
    }

    public partial class BaseListBoxEditStyleSettings : DependencyObject
    {
    }

    public partial class CheckedListBoxEditStyleSettings : BaseListBoxEditStyleSettings
    {
    }
}
