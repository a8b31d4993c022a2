using System.Windows.Controls;

namespace MasterModule.Views
{
    /// <summary>
    /// Interaction logic for KYRDataSeedingView.xaml
    /// </summary>
    public partial class KYRDataSeedingView : UserControl
    {
        public KYRDataSeedingView()
        {
            InitializeComponent();
        }
    }
}
