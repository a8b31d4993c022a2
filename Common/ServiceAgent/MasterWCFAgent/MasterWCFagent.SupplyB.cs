/*
 * Adds distribution-matrix and WM receipt-jumping operations to the same agent interface and
 * class. Each method again delegates to ServiceCall without touching any field. All four
 * distribution-matrix operations take callbacks. Receipt-jumping changes return a returndbmlStatus
 * directly, and only the receipt-jumping list goes through a callback.
 */
using System;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial interface IMasterWCFagent
    {
        void DistributionMatrixDelete(int distributionMatrixId, EventHandler<DistributionMatrixDeleteCompletedEventArgs> callback);
        void DistributionMatrixEdit(dbmlDistributionMatrix objdbmlDistributionMatrix, EventHandler<DistributionMatrixEditCompletedEventArgs> callback);
        void DistributionMatrixGetAll(EventHandler<DistributionMatrixGetAllCompletedEventArgs> callback);
        void DistributionMatrixInsert(dbmlDistributionMatrix objdbmlDistributionMatrix, EventHandler<DistributionMatrixInsertCompletedEventArgs> callback);
        returndbmlStatus WMReceiptJumpingDelete(int wmReceiptJumpingId);
        /// <summary>
        /// Edit and insert take a returndbmlWMReceiptJumping wrapper as input, not a plain dbml
        /// object as the other families do, so callers must build that wrapper before calling.
        /// </summary>
        returndbmlStatus WMReceiptJumpingEdit(returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping);
        void WMReceiptJumpingGetAll(EventHandler<WMReceiptJumpingGetAllCompletedEventArgs> callback);
        returndbmlStatus WMReceiptJumpingInsert(returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping);
    }

    public partial class MasterWCFagent : IMasterWCFagent
    {
        public void DistributionMatrixDelete(int distributionMatrixId, EventHandler<DistributionMatrixDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DistributionMatrixDelete(distributionMatrixId), callback);
        }

        public void DistributionMatrixEdit(dbmlDistributionMatrix objdbmlDistributionMatrix, EventHandler<DistributionMatrixEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DistributionMatrixEdit(objdbmlDistributionMatrix), callback);
        }

        public void DistributionMatrixGetAll(EventHandler<DistributionMatrixGetAllCompletedEventArgs> callback)
        {
            // Takes no input, and the matrix list is readable only from the callback's event args.
            ServiceCall.Async(service => service.DistributionMatrixGetAll(), callback);
        }

        public void DistributionMatrixInsert(dbmlDistributionMatrix objdbmlDistributionMatrix, EventHandler<DistributionMatrixInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DistributionMatrixInsert(objdbmlDistributionMatrix), callback);
        }

        public returndbmlStatus WMReceiptJumpingDelete(int wmReceiptJumpingId)
        {
            // Deletes by a single receipt-jumping id and returns the service's status directly to
            // the caller.
            return ServiceCall.Sync(service => service.WMReceiptJumpingDelete(wmReceiptJumpingId));
        }

        public returndbmlStatus WMReceiptJumpingEdit(returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping)
        {
            return ServiceCall.Sync(service => service.WMReceiptJumpingEdit(objreturndbmlWMReceiptJumping));
        }

        public void WMReceiptJumpingGetAll(EventHandler<WMReceiptJumpingGetAllCompletedEventArgs> callback)
        {
            // This is the only receipt-jumping operation that uses a callback. A caller that
            // inserts or edits and then reloads gets the change status back before this call is
            // even made.
            ServiceCall.Async(service => service.WMReceiptJumpingGetAll(), callback);
        }

        public returndbmlStatus WMReceiptJumpingInsert(returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping)
        {
            return ServiceCall.Sync(service => service.WMReceiptJumpingInsert(objreturndbmlWMReceiptJumping));
        }
    }
}
