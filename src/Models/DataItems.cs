/*
 * Observable list of DataItem objects, so bound views see items added or removed.
 */
using System.Collections.ObjectModel;

namespace MasterModule.Models
{
    public class DataItems : ObservableCollection<DataItem>
    {
        public DataItems()
        {
        }
    }
}
