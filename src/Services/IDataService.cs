using MasterModule.Models;
namespace MasterModule.Services
{
    /// <summary>
    /// The IDataService interface
    /// </summary>
    public interface IDataService
    {
        /// <summary>
        /// Returns the data model that the view models load.
        /// </summary>
        DataItems GetModel();
    }
}
