namespace MasterModule.ChildWindow
{
    /// <summary>
    /// Detail window of the FAQ screen: the question and its answer in a rich-text control, with Save, Cancel
    /// and Close. Its fields bind to the screen's view model, which takes the window from its Loaded event.
    /// </summary>
    public partial class cwFAQDetailView : ChildWindowBase
    {
        public cwFAQDetailView()
        {
            InitializeComponent();
        }
    }
}
