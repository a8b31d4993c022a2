/*
 * Declares the distribution matrix and WM receipt jumping operations of ISmartePDSService,
 * extending the same contract as the other partial files.
 */
using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>The operations that the view models written for the SupplyB screens need.</summary>
    public partial interface ISmartePDSService
    {
        [OperationContract]
        returndbmlDistributionMatrix DistributionMatrixDelete(int distributionMatrixId);

        [OperationContract]
        returndbmlDistributionMatrix DistributionMatrixEdit(dbmlDistributionMatrix objdbmlDistributionMatrix);

        [OperationContract]
        returndbmlDistributionMatrix DistributionMatrixGetAll();

        [OperationContract]
        returndbmlDistributionMatrix DistributionMatrixInsert(dbmlDistributionMatrix objdbmlDistributionMatrix);

        [OperationContract]
        returndbmlStatus WMReceiptJumpingDelete(int wmReceiptJumpingId);

        /// <summary>
        /// Edit and Insert take the returndbmlWMReceiptJumping wrapper itself as the argument, the
        /// type WMReceiptJumpingGetAll returns, not a dbml row.
        /// </summary>
        [OperationContract]
        returndbmlStatus WMReceiptJumpingEdit(returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping);

        [OperationContract]
        returndbmlWMReceiptJumping WMReceiptJumpingGetAll();

        [OperationContract]
        returndbmlStatus WMReceiptJumpingInsert(returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping);
    }
}
