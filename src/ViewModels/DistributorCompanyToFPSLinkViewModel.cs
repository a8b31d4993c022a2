using Common;

namespace MasterModule.ViewModels
{
    /// <summary>
    /// View model of DistributorCompanyToFPSLinkView, whose layout is empty: it only lets the screen open.
    /// </summary>
    public class DistributorCompanyToFPSLinkViewModel : VMbase
    {
    }
}
