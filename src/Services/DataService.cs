using MasterModule.Models;

namespace MasterModule.Services
{
    /// <summary>
    /// The data model shared by the module's views and view models; ModuleInit registers one instance for
    /// the container's lifetime.
    /// </summary>
    public class DataService : IDataService
    {
        private readonly DataItems dataItems = new DataItems();

        public DataItems GetModel()
        {
            return dataItems;
        }
    }
}
