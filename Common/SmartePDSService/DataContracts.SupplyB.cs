/*
 * Defines the WCF data contracts for distribution matrix rows and godown receipt jumpings, along
 * with the wrappers that a service call returns them in. Each entity stores its values in private
 * fields and sets them through SetProperty, passing the property name as a string. Only the public
 * properties carry [DataMember], so DataContractSerializer sends those by name and never the
 * backing fields. A receipt jumping travels as two flat collections, one of headers and one of
 * details, and the two share WMReceiptJumpingId.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    /// <summary>One scheme of the distribution matrix and a category of cards it is distributed to.</summary>
    [DataContract]
    public partial class dbmlDistributionMatrix : DataContractBase
    {
        /// <summary>
        /// The setter passes the literal "DistributionMatrixId", and the compiler does not tie that
        /// string to the property, so a rename has to change both. Renaming the property also
        /// renames the serialized member, so service and client have to change together.
        /// </summary>
        private int _DistributionMatrixId;
        [DataMember]
        public int DistributionMatrixId { get { return _DistributionMatrixId; } set { SetProperty(ref _DistributionMatrixId, value, "DistributionMatrixId"); } }

        private string _Scheme;
        [DataMember]
        public string Scheme { get { return _Scheme; } set { SetProperty(ref _Scheme, value, "Scheme"); } }

        private int _SchemeCategoryId;
        [DataMember]
        public int SchemeCategoryId { get { return _SchemeCategoryId; } set { SetProperty(ref _SchemeCategoryId, value, "SchemeCategoryId"); } }

        /// <summary>
        /// UpdateDate is nullable but UpdateId is not. An object made with new and never filled has
        /// UpdateDate null and UpdateId 0, so for the id, 0 is the only sign that it was never set.
        /// </summary>
        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    /// <summary>A godown's receipt jumping of one date; its receipts are the detail rows.</summary>
    [DataContract]
    public partial class dbmlWMReceiptJumping : DataContractBase
    {
        private int _WMReceiptJumpingId;
        [DataMember]
        public int WMReceiptJumpingId { get { return _WMReceiptJumpingId; } set { SetProperty(ref _WMReceiptJumpingId, value, "WMReceiptJumpingId"); } }

        /// <summary>
        /// JumpingDate is nullable, so a header can cross the wire with no date, and readers check
        /// HasValue before using .Value.
        /// </summary>
        private DateTime? _JumpingDate;
        [DataMember]
        public DateTime? JumpingDate { get { return _JumpingDate; } set { SetProperty(ref _JumpingDate, value, "JumpingDate"); } }

        private string _GodownCode;
        [DataMember]
        public string GodownCode { get { return _GodownCode; } set { SetProperty(ref _GodownCode, value, "GodownCode"); } }

        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    /// <summary>One receipt of a receipt jumping.</summary>
    [DataContract]
    public partial class dbmlWMReceiptJumpingDetail : DataContractBase
    {
        private int _WMReceiptJumpingDetailId;
        [DataMember]
        public int WMReceiptJumpingDetailId { get { return _WMReceiptJumpingDetailId; } set { SetProperty(ref _WMReceiptJumpingDetailId, value, "WMReceiptJumpingDetailId"); } }

        /// <summary>
        /// This links the receipt to its header. A detail with WMReceiptJumpingId 7 belongs to the
        /// dbmlWMReceiptJumping whose WMReceiptJumpingId is 7, because returndbmlWMReceiptJumping
        /// sends the two lists side by side rather than nesting one in the other.
        /// </summary>
        private int _WMReceiptJumpingId;
        [DataMember]
        public int WMReceiptJumpingId { get { return _WMReceiptJumpingId; } set { SetProperty(ref _WMReceiptJumpingId, value, "WMReceiptJumpingId"); } }

        private string _ReceiptNo;
        [DataMember]
        public string ReceiptNo { get { return _ReceiptNo; } set { SetProperty(ref _ReceiptNo, value, "ReceiptNo"); } }

        private string _Remarks;
        [DataMember]
        public string Remarks { get { return _Remarks; } set { SetProperty(ref _Remarks, value, "Remarks"); } }
    }

    [DataContract]
    public partial class returndbmlDistributionMatrix
    {
        /// <summary>
        /// Auto-properties start null. If the service never sets this collection,
        /// DataContractSerializer writes a nil element and the client receives null, not an empty
        /// collection.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlDistributionMatrix> objdbmlDistributionMatrix { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlWMReceiptJumping
    {
        [DataMember]
        public ObservableCollection<dbmlWMReceiptJumping> objdbmlWMReceiptJumping { get; set; }

        /// <summary>
        /// Details are not nested under their headers, so callers match them to
        /// objdbmlWMReceiptJumping by WMReceiptJumpingId.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlWMReceiptJumpingDetail> objdbmlWMReceiptJumpingDetail { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }
}
