using System;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    /// <summary>The answer to a question, kept as RTF by the FAQ detail window's rich-text control.</summary>
    public partial class dbmlFAQ
    {
        private string _FAQAnswer;
        [DataMember]
        public string FAQAnswer { get { return _FAQAnswer; } set { SetProperty(ref _FAQAnswer, value, "FAQAnswer"); } }
    }

    /// <summary>The grievance grid's last column, where Enter commits the row.</summary>
    public partial class dbmlGrievance
    {
        private string _Remark;
        [DataMember]
        public string Remark { get { return _Remark; } set { SetProperty(ref _Remark, value, "Remark"); } }
    }

    /// <summary>Set by the logical delete: the contractor no longer lists.</summary>
    public partial class dbmlICDSContractor
    {
        private bool _IsDeleted;
        [DataMember]
        public bool IsDeleted { get { return _IsDeleted; } set { SetProperty(ref _IsDeleted, value, "IsDeleted"); } }
    }

    /// <summary>The office screen's e-mail and termination date fields.</summary>
    public partial class dbmlICDSOffice
    {
        private string _EmailId;
        [DataMember]
        public string EmailId { get { return _EmailId; } set { SetProperty(ref _EmailId, value, "EmailId"); } }

        private DateTime? _TerminateDate;
        [DataMember]
        public DateTime? TerminateDate { get { return _TerminateDate; } set { SetProperty(ref _TerminateDate, value, "TerminateDate"); } }
    }

    /// <summary>Set by the logical delete: the link no longer lists.</summary>
    public partial class dbmlICDSOfficeContractorLink
    {
        private bool _IsDeleted;
        [DataMember]
        public bool IsDeleted { get { return _IsDeleted; } set { SetProperty(ref _IsDeleted, value, "IsDeleted"); } }
    }
}
