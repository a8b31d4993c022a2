/*
 * Declares the serializable records for FAQs, grievances, ICDS offices and contractors, and MDM
 * contractors, DDOs and schools, together with the link records and result wrappers around them.
 * Each record property stores into a private field, carries [DataMember], and writes through
 * SetProperty from DataContractBase with its own name as a literal string. Link records such as
 * dbmlICDSOfficeContractorLink, dbmlMDMDDOContractorLink and dbmlMDMContractorSchoolLink tie
 * masters together only through int ids, and the two MDM link records carry an IsDeleted flag. The
 * wrappers bundle one or more ObservableCollections with a dbmlStatus; several also add a
 * dbmlAddress collection and a dbmlPKTable, and any of these may arrive null.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    [DataContract]
    public partial class dbmlFAQ : DataContractBase
    {
        /// <summary>
        /// CreateDate and UpdateDate are nullable. Test HasValue before reading .Value, because
        /// .Value throws InvalidOperationException on null.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// FAQEnglish is a plain string. Nothing in this class limits its length or rejects null.
        /// </summary>
        private string _FAQEnglish;
        [DataMember]
        public string FAQEnglish { get { return _FAQEnglish; } set { SetProperty(ref _FAQEnglish, value, "FAQEnglish"); } }

        /// <summary>
        /// FAQId and FAQPropertyId are two distinct ints, each 0 when absent, so code must not read
        /// one in place of the other.
        /// </summary>
        private int _FAQId;
        [DataMember]
        public int FAQId { get { return _FAQId; } set { SetProperty(ref _FAQId, value, "FAQId"); } }

        private int _FAQPropertyId;
        [DataMember]
        public int FAQPropertyId { get { return _FAQPropertyId; } set { SetProperty(ref _FAQPropertyId, value, "FAQPropertyId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlGrievance : DataContractBase
    {
        /// <summary>
        /// A grievance carries the same four audit members as the FAQ record: CreateDate, CreateId,
        /// UpdateDate and UpdateId.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// GrievanceEnglish is free text with no length limit or null check in this class.
        /// </summary>
        private string _GrievanceEnglish;
        [DataMember]
        public string GrievanceEnglish { get { return _GrievanceEnglish; } set { SetProperty(ref _GrievanceEnglish, value, "GrievanceEnglish"); } }

        private int _GrievanceId;
        [DataMember]
        public int GrievanceId { get { return _GrievanceId; } set { SetProperty(ref _GrievanceId, value, "GrievanceId"); } }

        /// <summary>
        /// RaisedByPropertyId is an int, not an int?, so a grievance sent without it reads 0 rather
        /// than null.
        /// </summary>
        private int _RaisedByPropertyId;
        [DataMember]
        public int RaisedByPropertyId { get { return _RaisedByPropertyId; } set { SetProperty(ref _RaisedByPropertyId, value, "RaisedByPropertyId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlICDSContractor : DataContractBase
    {
        /// <summary>
        /// ActiveDate and TerminateDate are both DateTime?, so either end may be null. Nothing in
        /// this class checks that TerminateDate falls after ActiveDate.
        /// </summary>
        private DateTime? _ActiveDate;
        [DataMember]
        public DateTime? ActiveDate { get { return _ActiveDate; } set { SetProperty(ref _ActiveDate, value, "ActiveDate"); } }

        /// <summary>
        /// Code is a string. Leading zeros and letters survive, and uniqueness is not checked here.
        /// </summary>
        private string _Code;
        [DataMember]
        public string Code { get { return _Code; } set { SetProperty(ref _Code, value, "Code"); } }

        private string _ContractorName;
        [DataMember]
        public string ContractorName { get { return _ContractorName; } set { SetProperty(ref _ContractorName, value, "ContractorName"); } }

        /// <summary>
        /// ContractorName and ContractorNameLL are stored and sent independently, so setting one
        /// leaves the other unchanged.
        /// </summary>
        private string _ContractorNameLL;
        [DataMember]
        public string ContractorNameLL { get { return _ContractorNameLL; } set { SetProperty(ref _ContractorNameLL, value, "ContractorNameLL"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// ICDSContractorId is the row's own id, and the link record uses the same name for its
        /// contractor end.
        /// </summary>
        private int _ICDSContractorId;
        [DataMember]
        public int ICDSContractorId { get { return _ICDSContractorId; } set { SetProperty(ref _ICDSContractorId, value, "ICDSContractorId"); } }

        /// <summary>
        /// RecordMode is nullable, holding null or 0 to 255. This class attaches no meaning to any
        /// value.
        /// </summary>
        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private DateTime? _TerminateDate;
        [DataMember]
        public DateTime? TerminateDate { get { return _TerminateDate; } set { SetProperty(ref _TerminateDate, value, "TerminateDate"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlICDSOffice : DataContractBase
    {
        private DateTime? _ActiveDate;
        [DataMember]
        public DateTime? ActiveDate { get { return _ActiveDate; } set { SetProperty(ref _ActiveDate, value, "ActiveDate"); } }

        /// <summary>
        /// BPId is a non-nullable int that is 0 when not sent. A member with the same name also
        /// appears on the MDM contractor, DDO, school and contractor-school link records.
        /// </summary>
        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private string _Code;
        [DataMember]
        public string Code { get { return _Code; } set { SetProperty(ref _Code, value, "Code"); } }

        /// <summary>
        /// ContactDesignation, ContactNo, ContactPerson and ContactPersonLL are free strings.
        /// ContactNo is text, so leading zeros and symbols such as + are kept exactly as entered.
        /// </summary>
        private string _ContactDesignation;
        [DataMember]
        public string ContactDesignation { get { return _ContactDesignation; } set { SetProperty(ref _ContactDesignation, value, "ContactDesignation"); } }

        private string _ContactNo;
        [DataMember]
        public string ContactNo { get { return _ContactNo; } set { SetProperty(ref _ContactNo, value, "ContactNo"); } }

        private string _ContactPerson;
        [DataMember]
        public string ContactPerson { get { return _ContactPerson; } set { SetProperty(ref _ContactPerson, value, "ContactPerson"); } }

        private string _ContactPersonLL;
        [DataMember]
        public string ContactPersonLL { get { return _ContactPersonLL; } set { SetProperty(ref _ContactPersonLL, value, "ContactPersonLL"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// DocumentDate is nullable and separate from ActiveDate and CreateDate; setting one does
        /// not set the others.
        /// </summary>
        private DateTime? _DocumentDate;
        [DataMember]
        public DateTime? DocumentDate { get { return _DocumentDate; } set { SetProperty(ref _DocumentDate, value, "DocumentDate"); } }

        /// <summary>
        /// ICDSOfficeId is the row's own id and the value the office-contractor link stores in its
        /// ICDSOfficeId member.
        /// </summary>
        private int _ICDSOfficeId;
        [DataMember]
        public int ICDSOfficeId { get { return _ICDSOfficeId; } set { SetProperty(ref _ICDSOfficeId, value, "ICDSOfficeId"); } }

        /// <summary>
        /// ICDSOfficeLL and ICDSOfficeName are two independent strings.
        /// </summary>
        private string _ICDSOfficeLL;
        [DataMember]
        public string ICDSOfficeLL { get { return _ICDSOfficeLL; } set { SetProperty(ref _ICDSOfficeLL, value, "ICDSOfficeLL"); } }

        private string _ICDSOfficeName;
        [DataMember]
        public string ICDSOfficeName { get { return _ICDSOfficeName; } set { SetProperty(ref _ICDSOfficeName, value, "ICDSOfficeName"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlICDSOfficeContractorLink : DataContractBase
    {
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// ICDSContractorId and ICDSOfficeId are the two ends of the link. Both are ints that are 0
        /// when absent, so a link with either end at 0 still deserializes.
        /// </summary>
        private int _ICDSContractorId;
        [DataMember]
        public int ICDSContractorId { get { return _ICDSContractorId; } set { SetProperty(ref _ICDSContractorId, value, "ICDSContractorId"); } }

        /// <summary>
        /// ICDSOfficeContractorLinkId is the link's own id, distinct from the ids of the two
        /// records it joins.
        /// </summary>
        private int _ICDSOfficeContractorLinkId;
        [DataMember]
        public int ICDSOfficeContractorLinkId { get { return _ICDSOfficeContractorLinkId; } set { SetProperty(ref _ICDSOfficeContractorLinkId, value, "ICDSOfficeContractorLinkId"); } }

        private int _ICDSOfficeId;
        [DataMember]
        public int ICDSOfficeId { get { return _ICDSOfficeId; } set { SetProperty(ref _ICDSOfficeId, value, "ICDSOfficeId"); } }

        /// <summary>
        /// RecordMode on the link is independent of the RecordMode on either joined record.
        /// </summary>
        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlMDMContractor : DataContractBase
    {
        /// <summary>
        /// This record has the full contact, date and name set of the ICDS office record, plus its
        /// own ContractorName, ContractorNameLL and EmailId.
        /// </summary>
        private DateTime? _ActiveDate;
        [DataMember]
        public DateTime? ActiveDate { get { return _ActiveDate; } set { SetProperty(ref _ActiveDate, value, "ActiveDate"); } }

        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private string _Code;
        [DataMember]
        public string Code { get { return _Code; } set { SetProperty(ref _Code, value, "Code"); } }

        private string _ContactDesignation;
        [DataMember]
        public string ContactDesignation { get { return _ContactDesignation; } set { SetProperty(ref _ContactDesignation, value, "ContactDesignation"); } }

        private string _ContactNo;
        [DataMember]
        public string ContactNo { get { return _ContactNo; } set { SetProperty(ref _ContactNo, value, "ContactNo"); } }

        private string _ContactPerson;
        [DataMember]
        public string ContactPerson { get { return _ContactPerson; } set { SetProperty(ref _ContactPerson, value, "ContactPerson"); } }

        private string _ContactPersonLL;
        [DataMember]
        public string ContactPersonLL { get { return _ContactPersonLL; } set { SetProperty(ref _ContactPersonLL, value, "ContactPersonLL"); } }

        /// <summary>
        /// ContractorName and ContractorNameLL are set separately, so one may be filled while the
        /// other is null.
        /// </summary>
        private string _ContractorName;
        [DataMember]
        public string ContractorName { get { return _ContractorName; } set { SetProperty(ref _ContractorName, value, "ContractorName"); } }

        private string _ContractorNameLL;
        [DataMember]
        public string ContractorNameLL { get { return _ContractorNameLL; } set { SetProperty(ref _ContractorNameLL, value, "ContractorNameLL"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private DateTime? _DocumentDate;
        [DataMember]
        public DateTime? DocumentDate { get { return _DocumentDate; } set { SetProperty(ref _DocumentDate, value, "DocumentDate"); } }

        /// <summary>
        /// EmailId is a plain string. No address format is checked in this class.
        /// </summary>
        private string _EmailId;
        [DataMember]
        public string EmailId { get { return _EmailId; } set { SetProperty(ref _EmailId, value, "EmailId"); } }

        /// <summary>
        /// MDMContractorId is the row's own id. The MDM link records store it to point back at this
        /// contractor.
        /// </summary>
        private int _MDMContractorId;
        [DataMember]
        public int MDMContractorId { get { return _MDMContractorId; } set { SetProperty(ref _MDMContractorId, value, "MDMContractorId"); } }

        /// <summary>
        /// TerminateDate is nullable and is not compared with ActiveDate or DocumentDate here.
        /// </summary>
        private DateTime? _TerminateDate;
        [DataMember]
        public DateTime? TerminateDate { get { return _TerminateDate; } set { SetProperty(ref _TerminateDate, value, "TerminateDate"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlMDMContractorSchoolLink : DataContractBase
    {
        /// <summary>
        /// BPId on the link is stored in its own member, separately from the BPId of the contractor
        /// or school it joins.
        /// </summary>
        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// IsDeleted is a bool that defaults to false, so a link sent without it reads as not
        /// deleted.
        /// </summary>
        private bool _IsDeleted;
        [DataMember]
        public bool IsDeleted { get { return _IsDeleted; } set { SetProperty(ref _IsDeleted, value, "IsDeleted"); } }

        /// <summary>
        /// MDMContractorId, MDMDDOId and MDMSchoolId tie one contractor and one school together
        /// with a DDO recorded alongside. All three are plain ints, 0 when absent, and are not
        /// cross-checked here.
        /// </summary>
        private int _MDMContractorId;
        [DataMember]
        public int MDMContractorId { get { return _MDMContractorId; } set { SetProperty(ref _MDMContractorId, value, "MDMContractorId"); } }

        /// <summary>
        /// MDMContractorSchoolLinkId is the link's own id. Detail rows store it as their parent
        /// reference.
        /// </summary>
        private int _MDMContractorSchoolLinkId;
        [DataMember]
        public int MDMContractorSchoolLinkId { get { return _MDMContractorSchoolLinkId; } set { SetProperty(ref _MDMContractorSchoolLinkId, value, "MDMContractorSchoolLinkId"); } }

        private int _MDMDDOId;
        [DataMember]
        public int MDMDDOId { get { return _MDMDDOId; } set { SetProperty(ref _MDMDDOId, value, "MDMDDOId"); } }

        private int _MDMSchoolId;
        [DataMember]
        public int MDMSchoolId { get { return _MDMSchoolId; } set { SetProperty(ref _MDMSchoolId, value, "MDMSchoolId"); } }

        /// <summary>
        /// ReferenceDate and ValidFrom are non-nullable DateTime, unlike the audit dates. Left
        /// unset, they hold DateTime.MinValue rather than null, so test against that value instead
        /// of HasValue.
        /// </summary>
        private DateTime _ReferenceDate;
        [DataMember]
        public DateTime ReferenceDate { get { return _ReferenceDate; } set { SetProperty(ref _ReferenceDate, value, "ReferenceDate"); } }

        /// <summary>
        /// ReferenceNo is text, so it keeps any letters, slashes or leading zeros exactly as
        /// entered.
        /// </summary>
        private string _ReferenceNo;
        [DataMember]
        public string ReferenceNo { get { return _ReferenceNo; } set { SetProperty(ref _ReferenceNo, value, "ReferenceNo"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }

        /// <summary>
        /// ValidFrom is set separately from ReferenceDate, and this class does not order the two.
        /// </summary>
        private DateTime _ValidFrom;
        [DataMember]
        public DateTime ValidFrom { get { return _ValidFrom; } set { SetProperty(ref _ValidFrom, value, "ValidFrom"); } }
    }

    [DataContract]
    public partial class dbmlMDMContractorSchoolLinkDetail : DataContractBase
    {
        /// <summary>
        /// A detail row holds only its own id and the MDMContractorSchoolLinkId of its parent link,
        /// with no school id or audit members.
        /// </summary>
        private int _MDMContractorSchoolLinkDetailId;
        [DataMember]
        public int MDMContractorSchoolLinkDetailId { get { return _MDMContractorSchoolLinkDetailId; } set { SetProperty(ref _MDMContractorSchoolLinkDetailId, value, "MDMContractorSchoolLinkDetailId"); } }

        private int _MDMContractorSchoolLinkId;
        [DataMember]
        public int MDMContractorSchoolLinkId { get { return _MDMContractorSchoolLinkId; } set { SetProperty(ref _MDMContractorSchoolLinkId, value, "MDMContractorSchoolLinkId"); } }
    }

    [DataContract]
    public partial class dbmlMDMContractorSchoolLinkDetailView : DataContractBase
    {
        /// <summary>
        /// This view pairs a school id with its two name strings and a selection flag.
        /// </summary>
        private int _MDMSchoolId;
        [DataMember]
        public int MDMSchoolId { get { return _MDMSchoolId; } set { SetProperty(ref _MDMSchoolId, value, "MDMSchoolId"); } }

        private string _SchoolName;
        [DataMember]
        public string SchoolName { get { return _SchoolName; } set { SetProperty(ref _SchoolName, value, "SchoolName"); } }

        private string _SchoolNameLL;
        [DataMember]
        public string SchoolNameLL { get { return _SchoolNameLL; } set { SetProperty(ref _SchoolNameLL, value, "SchoolNameLL"); } }

        /// <summary>
        /// ZZSelect is a bool? with three states: null, true and false. `ZZSelect == true` is false
        /// for null, while `(bool)ZZSelect` throws InvalidOperationException on null, so choose one
        /// handling for null and keep it.
        /// </summary>
        private bool? _ZZSelect;
        [DataMember]
        public bool? ZZSelect { get { return _ZZSelect; } set { SetProperty(ref _ZZSelect, value, "ZZSelect"); } }
    }

    [DataContract]
    public partial class dbmlMDMDDO : DataContractBase
    {
        /// <summary>
        /// ActiveDate, DocumentDate and TerminateDate are three independent nullable dates on the
        /// DDO row.
        /// </summary>
        private DateTime? _ActiveDate;
        [DataMember]
        public DateTime? ActiveDate { get { return _ActiveDate; } set { SetProperty(ref _ActiveDate, value, "ActiveDate"); } }

        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private string _Code;
        [DataMember]
        public string Code { get { return _Code; } set { SetProperty(ref _Code, value, "Code"); } }

        private string _ContactDesignation;
        [DataMember]
        public string ContactDesignation { get { return _ContactDesignation; } set { SetProperty(ref _ContactDesignation, value, "ContactDesignation"); } }

        private string _ContactNo;
        [DataMember]
        public string ContactNo { get { return _ContactNo; } set { SetProperty(ref _ContactNo, value, "ContactNo"); } }

        private string _ContactPerson;
        [DataMember]
        public string ContactPerson { get { return _ContactPerson; } set { SetProperty(ref _ContactPerson, value, "ContactPerson"); } }

        private string _ContactPersonLL;
        [DataMember]
        public string ContactPersonLL { get { return _ContactPersonLL; } set { SetProperty(ref _ContactPersonLL, value, "ContactPersonLL"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// DDOName and DDONameLL are independent strings, and neither is required by this class.
        /// </summary>
        private string _DDOName;
        [DataMember]
        public string DDOName { get { return _DDOName; } set { SetProperty(ref _DDOName, value, "DDOName"); } }

        private string _DDONameLL;
        [DataMember]
        public string DDONameLL { get { return _DDONameLL; } set { SetProperty(ref _DDONameLL, value, "DDONameLL"); } }

        private DateTime? _DocumentDate;
        [DataMember]
        public DateTime? DocumentDate { get { return _DocumentDate; } set { SetProperty(ref _DocumentDate, value, "DocumentDate"); } }

        private string _EmailId;
        [DataMember]
        public string EmailId { get { return _EmailId; } set { SetProperty(ref _EmailId, value, "EmailId"); } }

        /// <summary>
        /// MDMDDOId is the row's own id. The school, school-link and DDO-contractor link records
        /// store it to point at this DDO.
        /// </summary>
        private int _MDMDDOId;
        [DataMember]
        public int MDMDDOId { get { return _MDMDDOId; } set { SetProperty(ref _MDMDDOId, value, "MDMDDOId"); } }

        private DateTime? _TerminateDate;
        [DataMember]
        public DateTime? TerminateDate { get { return _TerminateDate; } set { SetProperty(ref _TerminateDate, value, "TerminateDate"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlMDMDDOContractorLink : DataContractBase
    {
        /// <summary>
        /// This link joins one DDO to one contractor through MDMDDOId and MDMContractorId.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// The link carries both IsDeleted and RecordMode. The two are independent members, and
        /// this class does not derive one from the other.
        /// </summary>
        private bool _IsDeleted;
        [DataMember]
        public bool IsDeleted { get { return _IsDeleted; } set { SetProperty(ref _IsDeleted, value, "IsDeleted"); } }

        private int _MDMContractorId;
        [DataMember]
        public int MDMContractorId { get { return _MDMContractorId; } set { SetProperty(ref _MDMContractorId, value, "MDMContractorId"); } }

        /// <summary>
        /// MDMDDOContractorLinkId is the link's own id, distinct from both joined ids.
        /// </summary>
        private int _MDMDDOContractorLinkId;
        [DataMember]
        public int MDMDDOContractorLinkId { get { return _MDMDDOContractorLinkId; } set { SetProperty(ref _MDMDDOContractorLinkId, value, "MDMDDOContractorLinkId"); } }

        private int _MDMDDOId;
        [DataMember]
        public int MDMDDOId { get { return _MDMDDOId; } set { SetProperty(ref _MDMDDOId, value, "MDMDDOId"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlMDMSchool : DataContractBase
    {
        /// <summary>
        /// The school record repeats the contact and date set of the DDO record, and adds MDMDDOId,
        /// MDMSchoolId, MediumMasterCollectionId and the two school names.
        /// </summary>
        private DateTime? _ActiveDate;
        [DataMember]
        public DateTime? ActiveDate { get { return _ActiveDate; } set { SetProperty(ref _ActiveDate, value, "ActiveDate"); } }

        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private string _Code;
        [DataMember]
        public string Code { get { return _Code; } set { SetProperty(ref _Code, value, "Code"); } }

        private string _ContactDesignation;
        [DataMember]
        public string ContactDesignation { get { return _ContactDesignation; } set { SetProperty(ref _ContactDesignation, value, "ContactDesignation"); } }

        private string _ContactNo;
        [DataMember]
        public string ContactNo { get { return _ContactNo; } set { SetProperty(ref _ContactNo, value, "ContactNo"); } }

        private string _ContactPerson;
        [DataMember]
        public string ContactPerson { get { return _ContactPerson; } set { SetProperty(ref _ContactPerson, value, "ContactPerson"); } }

        private string _ContactPersonLL;
        [DataMember]
        public string ContactPersonLL { get { return _ContactPersonLL; } set { SetProperty(ref _ContactPersonLL, value, "ContactPersonLL"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private DateTime? _DocumentDate;
        [DataMember]
        public DateTime? DocumentDate { get { return _DocumentDate; } set { SetProperty(ref _DocumentDate, value, "DocumentDate"); } }

        /// <summary>
        /// Each school row holds a single MDMDDOId, which is 0 when not sent.
        /// </summary>
        private int _MDMDDOId;
        [DataMember]
        public int MDMDDOId { get { return _MDMDDOId; } set { SetProperty(ref _MDMDDOId, value, "MDMDDOId"); } }

        private int _MDMSchoolId;
        [DataMember]
        public int MDMSchoolId { get { return _MDMSchoolId; } set { SetProperty(ref _MDMSchoolId, value, "MDMSchoolId"); } }

        /// <summary>
        /// MediumMasterCollectionId is an int that defaults to 0. Nothing here checks it against
        /// any list of values.
        /// </summary>
        private int _MediumMasterCollectionId;
        [DataMember]
        public int MediumMasterCollectionId { get { return _MediumMasterCollectionId; } set { SetProperty(ref _MediumMasterCollectionId, value, "MediumMasterCollectionId"); } }

        /// <summary>
        /// SchoolName and SchoolNameLL are the same two names that
        /// dbmlMDMContractorSchoolLinkDetailView carries for a school.
        /// </summary>
        private string _SchoolName;
        [DataMember]
        public string SchoolName { get { return _SchoolName; } set { SetProperty(ref _SchoolName, value, "SchoolName"); } }

        private string _SchoolNameLL;
        [DataMember]
        public string SchoolNameLL { get { return _SchoolNameLL; } set { SetProperty(ref _SchoolNameLL, value, "SchoolNameLL"); } }

        private DateTime? _TerminateDate;
        [DataMember]
        public DateTime? TerminateDate { get { return _TerminateDate; } set { SetProperty(ref _TerminateDate, value, "TerminateDate"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class returndbmlFAQ
    {
        /// <summary>
        /// This auto-property has no initializer, so a missing list arrives as null rather than
        /// empty. Check it before iterating.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlFAQ> objdbmlFAQ { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlGrievance
    {
        /// <summary>
        /// The grievance list and the status are set independently, so either may be null in a
        /// reply.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlGrievance> objdbmlGrievance { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlICDSContractor
    {
        [DataMember]
        public ObservableCollection<dbmlICDSContractor> objdbmlICDSContractor { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlICDSOffice
    {
        /// <summary>
        /// Addresses, offices and office-contractor links travel together in one reply. Each
        /// collection is null unless the sender set it, independently of the others.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }

        [DataMember]
        public ObservableCollection<dbmlICDSOffice> objdbmlICDSOffice { get; set; }

        [DataMember]
        public ObservableCollection<dbmlICDSOfficeContractorLink> objdbmlICDSOfficeContractorLink { get; set; }

        /// <summary>
        /// This is a single dbmlPKTable rather than a collection, and it is null when not sent.
        /// </summary>
        [DataMember]
        public dbmlPKTable objdbmlPKTable { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlMDMContractor
    {
        /// <summary>
        /// The contractor wrapper carries an address list and a dbmlPKTable beside the contractor
        /// list, in the same way as the ICDS office wrapper.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }

        [DataMember]
        public ObservableCollection<dbmlMDMContractor> objdbmlMDMContractor { get; set; }

        [DataMember]
        public dbmlPKTable objdbmlPKTable { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlMDMContractorSchoolLink
    {
        /// <summary>
        /// listMDMContractorSchoolLink and objdbmlMDMContractorSchoolLink share an element type but
        /// are separate members, each serialized under its own name. Filling one leaves the other
        /// null.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlMDMContractorSchoolLink> listMDMContractorSchoolLink { get; set; }

        /// <summary>
        /// The contractor-name view list is sent separately from the link lists, and nothing here
        /// pairs its rows with theirs.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlGetContractorNameViewView> objdbmlGetContractorNameViewView { get; set; }

        [DataMember]
        public ObservableCollection<dbmlMDMContractorSchoolLink> objdbmlMDMContractorSchoolLink { get; set; }

        /// <summary>
        /// The detail rows reference their parent link only through MDMContractorSchoolLinkId; this
        /// wrapper does not nest them under a link.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlMDMContractorSchoolLinkDetail> objdbmlMDMContractorSchoolLinkDetail { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlMDMDDO
    {
        /// <summary>
        /// objPKTable and objdbmlPKTable are two distinct dbmlPKTable members with separate wire
        /// names. A reader must use whichever one the sender filled.
        /// </summary>
        [DataMember]
        public dbmlPKTable objPKTable { get; set; }

        [DataMember]
        public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }

        [DataMember]
        public ObservableCollection<dbmlMDMDDO> objdbmlMDMDDO { get; set; }

        /// <summary>
        /// The DDO-contractor link list travels beside the DDO list. Each link names its DDO only
        /// by MDMDDOId.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlMDMDDOContractorLink> objdbmlMDMDDOContractorLink { get; set; }

        [DataMember]
        public dbmlPKTable objdbmlPKTable { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlMDMSchool
    {
        /// <summary>
        /// The school wrapper has the same shape as the contractor wrapper: an address list, a
        /// record list, a dbmlPKTable and a status.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }

        [DataMember]
        public ObservableCollection<dbmlMDMSchool> objdbmlMDMSchool { get; set; }

        [DataMember]
        public dbmlPKTable objdbmlPKTable { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }
}
