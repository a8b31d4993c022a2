using System;
using DevExpress.Xpf.Mvvm;

namespace MasterModule.ChildWindow
{
    /// <summary>
    /// Element detail laid over ElementView; its editors bind to the screen's ElementViewModel, which
    /// takes this window from its Loaded event and shows and hides it.
    /// </summary>
    public partial class BPElementDetailView : ChildWindowBase
    {
        public BPElementDetailView()
        {
            InitializeComponent();
            // The view model names the editor to focus after a failed check, under its own token.
            Messenger.Default.Register<String>(this, "ElementViewModel", doFocus);
        }

        private void doFocus(String msg)
        {
            if (msg == "txtElementName")
            {
                txtElementName.Focus();
            }
        }
    }
}
