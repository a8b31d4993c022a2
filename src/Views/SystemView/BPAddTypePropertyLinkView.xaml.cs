/*
 * Code-behind for a user control that only builds its visual tree and uses the injected view model
 * as the binding source.
 */
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using MasterModule.ViewModels.SystemViewModels;

namespace MasterModule.Views.SystemView
{
    public partial class BPAddTypePropertyLinkView : UserControl
    {
        public BPAddTypePropertyLinkView(BPAddTypePropertyLinkViewModel objViewModel)
        {
            InitializeComponent();
            this.DataContext = objViewModel;
        }

    }
}
