using System.Windows;
using System.Windows.Controls;

namespace MasterModule.ChildWindow
{
    /// <summary>
    /// Base of the search and detail windows a screen lays over itself: declared in the screen's layout, handed
    /// the screen's main panel by SetParent, hidden until ShowHandlerDialog. While shown, the rest of the panel
    /// is disabled, so the window acts as a modal dialog.
    /// </summary>
    public class ChildWindowBase : UserControl
    {
        private Panel objParent;

        public ChildWindowBase()
        {
            Visibility = Visibility.Collapsed;
        }

        /// <summary>Covers the whole of the parent panel, above its other children.</summary>
        public void SetParent(Panel parent)
        {
            objParent = parent;
            Grid grid = parent as Grid;
            if (grid != null)
            {
                Grid.SetRow(this, 0);
                Grid.SetColumn(this, 0);
                Grid.SetRowSpan(this, System.Math.Max(1, grid.RowDefinitions.Count));
                Grid.SetColumnSpan(this, System.Math.Max(1, grid.ColumnDefinitions.Count));
            }
            Panel.SetZIndex(this, int.MaxValue);
        }

        public void ShowHandlerDialog()
        {
            Visibility = Visibility.Visible;
            SetOthersEnabled(false);
        }

        public void HideHandlerDialog()
        {
            Visibility = Visibility.Collapsed;
            SetOthersEnabled(true);
        }

        private void SetOthersEnabled(bool blnEnabled)
        {
            if (objParent == null)
            {
                return;
            }
            foreach (UIElement child in objParent.Children)
            {
                if (child != this)
                {
                    child.IsEnabled = blnEnabled;
                }
            }
        }
    }
}
