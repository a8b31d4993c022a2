using System.Windows;

namespace MasterModule.ChildWindow
{
    /// <summary>
    /// Search window of the commodity rebate screen: lists the active fair price shops; a double click on one
    /// (the screen view model's cmdMouseDoubleClick) loads its rebates and closes the window.
    /// </summary>
    public partial class cwActiveFPSForRebateView : ChildWindowBase
    {
        public cwActiveFPSForRebateView()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }
    }
}
