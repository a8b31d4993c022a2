using Common;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// View model of DistributorCompanyView, whose layout is empty: it only lets the screen open.
    /// </summary>
    public class DistributorCompanyViewModel : VMbase
    {
    }
}
