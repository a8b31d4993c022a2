// Stand-in for the DevExpress WPF 13.1 core (DevExpress.Xpf.Core): window and tab controls on their WPF bases,
// the message box (shown through WPF's own), and the tree walks the views call.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Core
{
    public partial class DXWindow : Window
    {
    }

    public partial class DXTabControl : TabControl
    {
    }

    public partial class DXTabItem : TabItem
    {
    }

    public static partial class DXMessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return MessageBox.Show(messageBoxText);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return MessageBox.Show(messageBoxText, caption);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }
    }
}

namespace DevExpress.Xpf.Core.Native
{
    public static partial class LayoutHelper
    {
        /// <summary>True when element is root or lies below it in the visual or logical tree.</summary>
        public static bool IsChildElementEx(DependencyObject root, DependencyObject element)
        {
            for (DependencyObject current = element; current != null; current = GetParent(current))
            {
                if (current == root)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The nearest parent of type T, starting from element itself.</summary>
        public static T FindLayoutOrVisualParentObject<T>(DependencyObject element, bool useLogicalTree) where T : DependencyObject
        {
            for (DependencyObject current = element; current != null; current = GetParent(current))
            {
                T found = current as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            DependencyObject parent = element is Visual ? VisualTreeHelper.GetParent(element) : null;
            return parent ?? LogicalTreeHelper.GetParent(element);
        }
    }
}

namespace DevExpress.Xpf.Core.ServerMode
{
    public partial class WcfInstantFeedbackDataSource : FrameworkElement
    {

        public string KeyExpression { get; set; }

        public object Data
        {
            get { return new object[0]; }
        }
    }
}
