// Stand-in for the DevExpress WPF 13.1 editors: a check list box's items, which the Organisation screens' layouts
// set and bind. Nothing is drawn and nothing is raised.
using System.Windows;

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
