/*
 * Adds completion event-args types for the four distribution matrix operations and one
 * WMReceiptJumping read. Each is an empty ServiceCompletedEventArgs subclass that fixes only the
 * result wrapper a handler reads.
 */
namespace Common.SmartePDSService
{
    public class DistributionMatrixDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDistributionMatrix> { }

    public class DistributionMatrixEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDistributionMatrix> { }

    public class DistributionMatrixGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDistributionMatrix> { }

    public class DistributionMatrixInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDistributionMatrix> { }

    public class WMReceiptJumpingGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlWMReceiptJumping> { }
}
