using System.Windows;

namespace MasterModule.ChildWindow
{
    /// <summary>
    /// Search window of its screen: lists the records of the screen's view model (its DataContext), and a
    /// double-click on a row opens that record. The view model takes this window from its Loaded event.
    /// </summary>
    public partial class cwMDMDDOSearch : ChildWindowBase
    {
        public cwMDMDDOSearch()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }
    }
}
