// Stand-in for the DevExpress WPF 13.1 editors (DevExpress.Xpf.Editors) and the grid's lookup editor: each
// editor holds its value in EditValue; the controls draw nothing and raise no events.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public partial class BaseEdit : Control
    {
        public static readonly DependencyProperty EditValueProperty =
            DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(BaseEdit), new PropertyMetadata(false));

        /// <summary>Set on the parts of an editor's popup to the editor that owns them.</summary>
        public static readonly DependencyProperty OwnerEditProperty =
            DependencyProperty.RegisterAttached("OwnerEdit", typeof(BaseEdit), typeof(BaseEdit), new PropertyMetadata(null));

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public bool ShowError { get; set; }

        public bool ShowErrorToolTip { get; set; }

        public event EventHandler<EditValueChangedEventArgs> EditValueChanged;

        public event EventHandler<ValidationEventArgs> Validate;

        public static readonly DependencyProperty DisplayFormatStringProperty =
            DependencyProperty.Register("DisplayFormatString", typeof(string), typeof(BaseEdit), new PropertyMetadata(null));

        public string DisplayFormatString
        {
            get { return (string)GetValue(DisplayFormatStringProperty); }
            set { SetValue(DisplayFormatStringProperty, value); }
        }
    }

    public partial class TextEdit : BaseEdit
    {
        /// <summary>
        /// Text and EditValue are separate values in this stub, so setting one leaves the other
        /// unchanged, whereas DevExpress keeps a text editor's Text and EditValue in step.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(TextEdit),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }

    public partial class ButtonEdit : TextEdit
    {
    }

    public partial class PopupBaseEdit : ButtonEdit
    {
        /// <summary>
        /// Does nothing, so no popup opens and PopupOpened never fires; in DevExpress this opens
        /// the editor's drop-down.
        /// </summary>
        public void ShowPopup()
        {
        }

        /// <summary>
        /// Does nothing; in DevExpress this closes an open drop-down.
        /// </summary>
        public void ClosePopup()
        {
        }

        public event RoutedEventHandler PopupOpened;
    }

    public partial class DateEdit : PopupBaseEdit
    {
        /// <summary>
        /// DateTime and EditValue are not linked in this stub, so a date set through one is not
        /// seen through the other, unlike DevExpress, where DateEdit keeps the two in step.
        /// </summary>
        public static readonly DependencyProperty DateTimeProperty =
            DependencyProperty.Register("DateTime", typeof(DateTime), typeof(DateEdit),
                new FrameworkPropertyMetadata(DateTime.MinValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DateTime DateTime
        {
            get { return (DateTime)GetValue(DateTimeProperty); }
            set { SetValue(DateTimeProperty, value); }
        }
    }

    public partial class PasswordBoxEdit : TextEdit
    {
    }

    public partial class MemoEdit : PopupBaseEdit
    {
    }

    public partial class CheckEdit : BaseEdit
    {
        /// <summary>
        /// IsChecked is stored apart from EditValue here, whereas DevExpress CheckEdit keeps the
        /// two in step.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool?), typeof(CheckEdit),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool? IsChecked
        {
            get { return (bool?)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }
    }

    public partial class ListBoxEdit : BaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(ListBoxEdit), new PropertyMetadata(null));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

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

    public partial class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public partial class ValidationEventArgs : RoutedEventArgs
    {
        public ValidationEventArgs(object value)
        {
            Value = value;
            IsValid = true;
        }

        public object Value { get; private set; }
        public bool IsValid { get; set; }
        public object ErrorContent { get; set; }
        public DevExpress.XtraEditors.DXErrorProvider.ErrorType ErrorType { get; set; }
    }

    public partial class BaseListBoxEditStyleSettings : DependencyObject
    {
    }

    public partial class CheckedListBoxEditStyleSettings : BaseListBoxEditStyleSettings
    {
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType
    {
        None,
        Default,
        Information,
        Warning,
        Critical
    }
}

namespace DevExpress.Xpf.Editors.Settings
{
    public partial class BaseEditSettings : DependencyObject
    {
    }

    public partial class LookUpEditSettingsBase : BaseEditSettings
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditSettingsBase), new PropertyMetadata(null));

        public static readonly DependencyProperty DisplayMemberProperty =
            DependencyProperty.Register("DisplayMember", typeof(string), typeof(LookUpEditSettingsBase), new PropertyMetadata(null));

        public static readonly DependencyProperty ValueMemberProperty =
            DependencyProperty.Register("ValueMember", typeof(string), typeof(LookUpEditSettingsBase), new PropertyMetadata(null));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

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
    }
}

namespace DevExpress.Xpf.Grid.LookUp
{
    using DevExpress.Xpf.Editors;

    public partial class LookUpEdit : PopupBaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEdit), new PropertyMetadata(null));

        public static readonly DependencyProperty DisplayMemberProperty =
            DependencyProperty.Register("DisplayMember", typeof(string), typeof(LookUpEdit), new PropertyMetadata(null));

        public static readonly DependencyProperty ValueMemberProperty =
            DependencyProperty.Register("ValueMember", typeof(string), typeof(LookUpEdit), new PropertyMetadata(null));

        /// <summary>
        /// SelectedItem is stored apart from EditValue, and nothing here looks for the item whose
        /// ValueMember matches EditValue, as DevExpress LookUpEdit does.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(LookUpEdit),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty AutoPopulateColumnsProperty =
            DependencyProperty.Register("AutoPopulateColumns", typeof(bool), typeof(LookUpEdit), new PropertyMetadata(true));

        public static readonly DependencyProperty PopupContentTemplateProperty =
            DependencyProperty.Register("PopupContentTemplate", typeof(ControlTemplate), typeof(LookUpEdit), new PropertyMetadata(null));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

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

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public bool AutoPopulateColumns
        {
            get { return (bool)GetValue(AutoPopulateColumnsProperty); }
            set { SetValue(AutoPopulateColumnsProperty, value); }
        }

        public ControlTemplate PopupContentTemplate
        {
            get { return (ControlTemplate)GetValue(PopupContentTemplateProperty); }
            set { SetValue(PopupContentTemplateProperty, value); }
        }

        /// <summary>The grid inside the popup; the stand-in shows no popup, so there is none.</summary>
        public GridControl GetGridControl()
        {
            return null;
        }
    }

    public partial class LookUpEditSettings : DevExpress.Xpf.Editors.Settings.LookUpEditSettingsBase
    {
        public static readonly DependencyProperty AutoPopulateColumnsProperty =
            DependencyProperty.Register("AutoPopulateColumns", typeof(bool), typeof(LookUpEditSettings), new PropertyMetadata(true));

        public static readonly DependencyProperty PopupContentTemplateProperty =
            DependencyProperty.Register("PopupContentTemplate", typeof(ControlTemplate), typeof(LookUpEditSettings), new PropertyMetadata(null));

        public bool AutoPopulateColumns
        {
            get { return (bool)GetValue(AutoPopulateColumnsProperty); }
            set { SetValue(AutoPopulateColumnsProperty, value); }
        }

        public ControlTemplate PopupContentTemplate
        {
            get { return (ControlTemplate)GetValue(PopupContentTemplateProperty); }
            set { SetValue(PopupContentTemplateProperty, value); }
        }

        public event System.Windows.Input.MouseEventHandler MouseEnter;
    }
}
