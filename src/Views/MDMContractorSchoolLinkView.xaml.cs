using System.Windows.Controls;
using MasterModule.ViewModels;
using DevExpress.Xpf.Mvvm;

namespace MasterModule.Views
{
    public partial class MDMContractorSchoolLinkView : UserControl
    {
        public MDMContractorSchoolLinkView(MDMContractorSchoolLinkViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            // The search child window is given MainGrid as its parent so it can overlay the whole
            // screen.
            cwMDMContractorSchoolLinkSearchView.SetParent(MainGrid);
            // Add sends "lkpDDOOffice" with this view's name as token, to move focus to the office.
            Messenger.Default.Register<string>(this, "MDMContractorSchoolLinkView", doFocus);
        }

        private void doFocus(string msg)
        {
            if (msg == "lkpDDOOffice")
            {
                lkpDDOOffice.Focus();
            }
        }
    }
}
