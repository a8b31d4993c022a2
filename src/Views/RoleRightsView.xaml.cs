/*
 * Binds the role rights view to the view model given to its constructor, with no further
 * code-behind logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using MasterModule.ViewModels;
using Common.SmartePDSService;
using DevExpress.Xpf.Editors;
using DevExpress.Data.Filtering;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for RoleRightsView.xaml
    /// </summary>
    public partial class RoleRightsView : UserControl
    {
        public RoleRightsView(RoleRightsViewModel objViewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent so the XAML-built elements inherit this view model for
            // their bindings.
            this.DataContext = objViewModel;
        }
    }
}
