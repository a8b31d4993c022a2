using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>
    /// The back-end service's contract: one synchronous operation per call the module makes. The operations
    /// are declared by area in the ISmartePDSService.*.cs files beside this one.
    /// </summary>
    [ServiceContract]
    public partial interface ISmartePDSService
    {
    }
}
