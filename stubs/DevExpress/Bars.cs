// Stand-in for the DevExpress WPF 13.1 bars (DevExpress.Xpf.Bars): a bar manager holding the layout's content,
// its items and bars of item links. Buttons run their Command with CommandParameter when clicked; nothing is drawn.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevExpress.Xpf.Bars
{
    public enum BarContainerType
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
        Floating
    }

    public partial class BarManager : ContentControl
    {
        private readonly Collection<BarItem> items = new Collection<BarItem>();
        private readonly Collection<Bar> bars = new Collection<Bar>();

        public Collection<BarItem> Items
        {
            get { return items; }
        }

        public Collection<Bar> Bars
        {
            get { return bars; }
        }

        /// <summary>
        /// Stored only; nothing here reads it, whereas in DevExpress setting it to true builds the
        /// bar containers docked around the content.
        /// </summary>
        public bool CreateStandardLayout { get; set; }
    }

    public partial class Bar : DependencyObject
    {
        private readonly Collection<BarItemLinkBase> itemLinks = new Collection<BarItemLinkBase>();

        public string Caption { get; set; }

        public bool UseWholeRow { get; set; }

        public BarDockInfo DockInfo { get; set; }

        public Collection<BarItemLinkBase> ItemLinks
        {
            get { return itemLinks; }
        }
    }

    public partial class BarDockInfo : DependencyObject
    {
        public BarContainerType ContainerType { get; set; }
    }

    public abstract partial class BarItemLinkBase : DependencyObject
    {
    }

    public partial class BarButtonItemLink : BarItemLinkBase
    {
        /// <summary>
        /// Only the name is kept; nothing here looks up the item it names, while DevExpress
        /// resolves it to the BarItem with that name.
        /// </summary>
        public string BarItemName { get; set; }
    }

    public abstract partial class BarItem : FrameworkContentElement
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(BarItem), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(BarItem), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(BarItem), new PropertyMetadata(null));

        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register("IsVisible", typeof(bool), typeof(BarItem), new PropertyMetadata(true));

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }
    }

    public partial class BarButtonItem : BarItem
    {
    }

    public partial class ToolBarControl : ItemsControl
    {
    }
}
