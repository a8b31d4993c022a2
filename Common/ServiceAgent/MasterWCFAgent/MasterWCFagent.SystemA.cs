/*
 * Adds the workflow delete, edit and insert operations to the same agent interface and class. Each
 * forwards its argument to the service through ServiceCall.Async and reports back through the
 * callback on the caller's synchronization context. The dbmlWorkFlow passed to edit or insert is
 * read on a thread-pool thread after the method returns, so it should stay unchanged until the
 * callback runs.
 */
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial interface IMasterWCFagent
    {
        void WorkFlowDelete(int workFlowId, EventHandler<WorkFlowDeleteCompletedEventArgs> callback);
        void WorkFlowEdit(dbmlWorkFlow objdbmlWorkFlow, EventHandler<WorkFlowEditCompletedEventArgs> callback);
        void WorkFlowInsert(dbmlWorkFlow objdbmlWorkFlow, EventHandler<WorkFlowInsertCompletedEventArgs> callback);
    }

    public partial class MasterWCFagent : IMasterWCFagent
    {
        public void WorkFlowDelete(int workFlowId, EventHandler<WorkFlowDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.WorkFlowDelete(workFlowId), callback);
        }

        public void WorkFlowEdit(dbmlWorkFlow objdbmlWorkFlow, EventHandler<WorkFlowEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.WorkFlowEdit(objdbmlWorkFlow), callback);
        }

        public void WorkFlowInsert(dbmlWorkFlow objdbmlWorkFlow, EventHandler<WorkFlowInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.WorkFlowInsert(objdbmlWorkFlow), callback);
        }
    }
}
