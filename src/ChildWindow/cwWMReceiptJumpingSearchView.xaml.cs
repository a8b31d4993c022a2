namespace MasterModule.ChildWindow
{
    /// <summary>
    /// The overlay window in which WMReceiptJumpingView lists the saved receipt jumpings; a double-click shows
    /// one. It binds to the screen's view model, which shows and hides it.
    /// </summary>
    public partial class cwWMReceiptJumpingSearchView : ChildWindowBase
    {
        public cwWMReceiptJumpingSearchView()
        {
            InitializeComponent();
        }
    }
}
