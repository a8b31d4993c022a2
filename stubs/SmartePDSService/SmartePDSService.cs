// Replacement for the back-end WCF service: the service class, its tables and its answers' status.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Common.SmartePDSService;

namespace SmartePDSService
{
    /// <summary>
    /// Every operation of ISmartePDSService, answered from in-memory tables that start with the reference
    /// rows of Seed(). One instance serves all calls, one call at a time.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public partial class SmartePDSService : ISmartePDSService
    {
        public SmartePDSService()
        {
            Seed();
        }

        private static dbmlStatus Ok()
        {
            return new dbmlStatus { StatusId = (int)Common.StatusList.OK, Status = "Success" };
        }

        private static dbmlStatus Fail(string message)
        {
            return new dbmlStatus { StatusId = 0, Status = message };
        }

        /// <summary>The message a delete gets while other rows still name the row.</summary>
        private static dbmlStatus Referenced(string table)
        {
            return Fail("The DELETE statement conflicted with the REFERENCE constraint on table " + table + ".");
        }

        /// <summary>Success, with the id of the row just stored, which the screens write back into the row.</summary>
        private static returndbmlStatus StatusWithKey(int intId)
        {
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intId } };
        }

        private static returndbmlStatus StatusOnly(dbmlStatus objdbmlStatus)
        {
            return new returndbmlStatus { objdbmlStatus = objdbmlStatus };
        }

        private static ObservableCollection<T> List<T>(IEnumerable<T> rows)
        {
            return new ObservableCollection<T>(rows);
        }
    }
}
