namespace MasterModule.ChildWindow
{
    /// <summary>
    /// Search window of the ICDS office screen: lists the offices; a double-click on one loads it into the
    /// screen. Its grid binds to the screen's view model, which takes the window from its Loaded event.
    /// </summary>
    public partial class cwICDSOfficeSearchView : ChildWindowBase
    {
        public cwICDSOfficeSearchView()
        {
            InitializeComponent();
        }
    }
}
