using System.Windows.Controls;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for GodownMasterView.xaml
    /// </summary>
    public partial class GodownMasterView : UserControl
    {
        public GodownMasterView()
        {
            InitializeComponent();
        }
    }
}
