/*
 * Defines serializable records for workflow element links, day settings, escalation rows,
 * holidays, month-year entries, stored queries, statuses, users, user groups and user rights, plus
 * wrapper types that return them. Each record class derives from DataContractBase and keeps one
 * private backing field per property. Every setter passes that field by reference, the new value
 * and the property's name to SetProperty. Only the properties marked [DataMember] take part in
 * serialization, so the unmarked backing fields are filled through those setters when a record is
 * read back. Each wrapper pairs one payload, either a collection or a set of comma-joined strings,
 * with a dbmlStatus.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    [DataContract]
    public partial class dbmlBPWFElementLink : DataContractBase
    {
        /// <summary>
        /// The backing field has no [DataMember], so the serializer never touches it directly.
        /// Reads and writes go through the property below, which means SetProperty runs on every
        /// assignment, including assignments made during deserialization.
        /// </summary>
        private int _BPWFElementLinkId;
        /// <summary>
        /// The string passed to SetProperty is the property's own name. Nothing ties the two
        /// together at compile time, so renaming the property means changing the string as well.
        /// </summary>
        [DataMember]
        public int BPWFElementLinkId { get { return _BPWFElementLinkId; } set { SetProperty(ref _BPWFElementLinkId, value, "BPWFElementLinkId"); } }

        private int _BusinessProcessId;
        [DataMember]
        public int BusinessProcessId { get { return _BusinessProcessId; } set { SetProperty(ref _BusinessProcessId, value, "BusinessProcessId"); } }

        /// <summary>
        /// CreateDate and UpdateDate are nullable, so a link without timestamps arrives with null.
        /// The int ids around them cannot be null and read 0 when the payload leaves them out.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _ElementId;
        [DataMember]
        public int ElementId { get { return _ElementId; } set { SetProperty(ref _ElementId, value, "ElementId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UserGroupId;
        [DataMember]
        public int UserGroupId { get { return _UserGroupId; } set { SetProperty(ref _UserGroupId, value, "UserGroupId"); } }

        private int _WorkflowId;
        [DataMember]
        public int WorkflowId { get { return _WorkflowId; } set { SetProperty(ref _WorkflowId, value, "WorkflowId"); } }
    }

    [DataContract]
    public partial class dbmlDaysConfiguration : DataContractBase
    {
        /// <summary>
        /// Days is nullable, so a missing value stays distinct from a configured value of 0.
        /// </summary>
        private int? _Days;
        [DataMember]
        public int? Days { get { return _Days; } set { SetProperty(ref _Days, value, "Days"); } }

        private string _Description;
        [DataMember]
        public string Description { get { return _Description; } set { SetProperty(ref _Description, value, "Description"); } }

        private int _Id;
        [DataMember]
        public int Id { get { return _Id; } set { SetProperty(ref _Id, value, "Id"); } }
    }

    [DataContract]
    public partial class dbmlEscalationMatrix : DataContractBase
    {
        private int _ActorId;
        [DataMember]
        public int ActorId { get { return _ActorId; } set { SetProperty(ref _ActorId, value, "ActorId"); } }

        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private int _EscalationId;
        [DataMember]
        public int EscalationId { get { return _EscalationId; } set { SetProperty(ref _EscalationId, value, "EscalationId"); } }

        /// <summary>
        /// NoOfDays is a string here, unlike the int? Days in dbmlDaysConfiguration. Nothing in
        /// this class parses or checks it, so whatever text is set, or null, passes through
        /// unchanged.
        /// </summary>
        private string _NoOfDays;
        [DataMember]
        public string NoOfDays { get { return _NoOfDays; } set { SetProperty(ref _NoOfDays, value, "NoOfDays"); } }

        private int? _SrNo;
        [DataMember]
        public int? SrNo { get { return _SrNo; } set { SetProperty(ref _SrNo, value, "SrNo"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }

        private int _WorkflowId;
        [DataMember]
        public int WorkflowId { get { return _WorkflowId; } set { SetProperty(ref _WorkflowId, value, "WorkflowId"); } }

        /// <summary>
        /// NotificationReceiverId is the only nullable Id property in this class, so it alone can
        /// carry an unset state. ActorId, BPId, CreateId, EscalationId, UpdateId and WorkflowId
        /// read 0 when absent.
        /// </summary>
        private int? _NotificationReceiverId;
        [DataMember]
        public int? NotificationReceiverId { get { return _NotificationReceiverId; } set { SetProperty(ref _NotificationReceiverId, value, "NotificationReceiverId"); } }
    }

    [DataContract]
    public partial class dbmlHoliday : DataContractBase
    {
        private string _Description;
        [DataMember]
        public string Description { get { return _Description; } set { SetProperty(ref _Description, value, "Description"); } }

        /// <summary>
        /// HolidayDate is a non-nullable DateTime, so a holiday read without a date gets
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _HolidayDate;
        [DataMember]
        public DateTime HolidayDate { get { return _HolidayDate; } set { SetProperty(ref _HolidayDate, value, "HolidayDate"); } }
    }

    [DataContract]
    public partial class dbmlHolidayView : DataContractBase
    {
        private string _Description;
        [DataMember]
        public string Description { get { return _Description; } set { SetProperty(ref _Description, value, "Description"); } }

        private DateTime _HolidayDate;
        [DataMember]
        public DateTime HolidayDate { get { return _HolidayDate; } set { SetProperty(ref _HolidayDate, value, "HolidayDate"); } }

        /// <summary>
        /// Week_Day is held as a plain string next to HolidayDate. This class does not derive it
        /// from the date, so the two can disagree if they are set separately.
        /// </summary>
        private string _Week_Day;
        [DataMember]
        public string Week_Day { get { return _Week_Day; } set { SetProperty(ref _Week_Day, value, "Week_Day"); } }
    }

    [DataContract]
    public partial class dbmlMonthYear : DataContractBase
    {
        private int _Id;
        [DataMember]
        public int Id { get { return _Id; } set { SetProperty(ref _Id, value, "Id"); } }

        /// <summary>
        /// Month and Year are nullable ints kept beside the MonthYear string. No code here builds
        /// the string from them or checks that they match.
        /// </summary>
        private int? _Month;
        [DataMember]
        public int? Month { get { return _Month; } set { SetProperty(ref _Month, value, "Month"); } }

        private string _MonthYear;
        [DataMember]
        public string MonthYear { get { return _MonthYear; } set { SetProperty(ref _MonthYear, value, "MonthYear"); } }

        private int? _Year;
        [DataMember]
        public int? Year { get { return _Year; } set { SetProperty(ref _Year, value, "Year"); } }
    }

    [DataContract]
    public partial class dbmlSqlQuery : DataContractBase
    {
        /// <summary>
        /// QueryOption and SQLQuery are stored as plain strings, and this class does no parsing or
        /// checking of either.
        /// </summary>
        private string _QueryOption;
        [DataMember]
        public string QueryOption { get { return _QueryOption; } set { SetProperty(ref _QueryOption, value, "QueryOption"); } }

        private string _SQLQuery;
        [DataMember]
        public string SQLQuery { get { return _SQLQuery; } set { SetProperty(ref _SQLQuery, value, "SQLQuery"); } }

        private int _SqlQueryId;
        [DataMember]
        public int SqlQueryId { get { return _SqlQueryId; } set { SetProperty(ref _SqlQueryId, value, "SqlQueryId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlStatus : DataContractBase
    {
        private string _Status;
        [DataMember]
        public string Status { get { return _Status; } set { SetProperty(ref _Status, value, "Status"); } }

        private int _StatusId;
        [DataMember]
        public int StatusId { get { return _StatusId; } set { SetProperty(ref _StatusId, value, "StatusId"); } }
    }

    [DataContract]
    public partial class dbmlUser : DataContractBase
    {
        private DateTime? _DOB;
        [DataMember]
        public DateTime? DOB { get { return _DOB; } set { SetProperty(ref _DOB, value, "DOB"); } }

        private string _EmailId;
        [DataMember]
        public string EmailId { get { return _EmailId; } set { SetProperty(ref _EmailId, value, "EmailId"); } }

        /// <summary>
        /// EmployeeId and PortalLoginTypeId are nullable. UserId, OfficeId, UserGroupId and
        /// UpdateId are plain ints that read 0 when a payload omits them.
        /// </summary>
        private int? _EmployeeId;
        [DataMember]
        public int? EmployeeId { get { return _EmployeeId; } set { SetProperty(ref _EmployeeId, value, "EmployeeId"); } }

        /// <summary>
        /// StartDate and EndDate are independent nullable values; this class enforces no order
        /// between them, and either may be null.
        /// </summary>
        private DateTime? _EndDate;
        [DataMember]
        public DateTime? EndDate { get { return _EndDate; } set { SetProperty(ref _EndDate, value, "EndDate"); } }

        private string _FatherName;
        [DataMember]
        public string FatherName { get { return _FatherName; } set { SetProperty(ref _FatherName, value, "FatherName"); } }

        private string _LoginId;
        [DataMember]
        public string LoginId { get { return _LoginId; } set { SetProperty(ref _LoginId, value, "LoginId"); } }

        private int _OfficeId;
        [DataMember]
        public int OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }

        private string _MobileNo;
        [DataMember]
        public string MobileNo { get { return _MobileNo; } set { SetProperty(ref _MobileNo, value, "MobileNo"); } }

        private string _Password;
        [DataMember]
        public string Password { get { return _Password; } set { SetProperty(ref _Password, value, "Password"); } }

        private string _PortalLoginId;
        [DataMember]
        public string PortalLoginId { get { return _PortalLoginId; } set { SetProperty(ref _PortalLoginId, value, "PortalLoginId"); } }

        private int? _PortalLoginTypeId;
        [DataMember]
        public int? PortalLoginTypeId { get { return _PortalLoginTypeId; } set { SetProperty(ref _PortalLoginTypeId, value, "PortalLoginTypeId"); } }

        private string _Remarks;
        [DataMember]
        public string Remarks { get { return _Remarks; } set { SetProperty(ref _Remarks, value, "Remarks"); } }

        private DateTime? _StartDate;
        [DataMember]
        public DateTime? StartDate { get { return _StartDate; } set { SetProperty(ref _StartDate, value, "StartDate"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }

        private string _UserCode;
        [DataMember]
        public string UserCode { get { return _UserCode; } set { SetProperty(ref _UserCode, value, "UserCode"); } }

        private int _UserGroupId;
        [DataMember]
        public int UserGroupId { get { return _UserGroupId; } set { SetProperty(ref _UserGroupId, value, "UserGroupId"); } }

        private int _UserId;
        [DataMember]
        public int UserId { get { return _UserId; } set { SetProperty(ref _UserId, value, "UserId"); } }

        private string _UserName;
        [DataMember]
        public string UserName { get { return _UserName; } set { SetProperty(ref _UserName, value, "UserName"); } }
    }

    [DataContract]
    public partial class dbmlUserGroup : DataContractBase
    {
        private string _GroupName;
        [DataMember]
        public string GroupName { get { return _GroupName; } set { SetProperty(ref _GroupName, value, "GroupName"); } }

        private int? _LevelNo;
        [DataMember]
        public int? LevelNo { get { return _LevelNo; } set { SetProperty(ref _LevelNo, value, "LevelNo"); } }

        /// <summary>
        /// LevelNo, SrNo and TempSrNo are nullable, but ParentUserGroupId is a plain int. A group
        /// read without a parent value therefore arrives with 0 there rather than null.
        /// </summary>
        private int _ParentUserGroupId;
        [DataMember]
        public int ParentUserGroupId { get { return _ParentUserGroupId; } set { SetProperty(ref _ParentUserGroupId, value, "ParentUserGroupId"); } }

        private int? _SrNo;
        [DataMember]
        public int? SrNo { get { return _SrNo; } set { SetProperty(ref _SrNo, value, "SrNo"); } }

        private int? _TempSrNo;
        [DataMember]
        public int? TempSrNo { get { return _TempSrNo; } set { SetProperty(ref _TempSrNo, value, "TempSrNo"); } }

        private int _UserGroupId;
        [DataMember]
        public int UserGroupId { get { return _UserGroupId; } set { SetProperty(ref _UserGroupId, value, "UserGroupId"); } }
    }

    [DataContract]
    public partial class dbmlUserRights : DataContractBase
    {
        /// <summary>
        /// All five members of this class are plain ints, so a rights row read without any one of
        /// them carries 0 in that slot.
        /// </summary>
        private int _BusinessProcessId;
        [DataMember]
        public int BusinessProcessId { get { return _BusinessProcessId; } set { SetProperty(ref _BusinessProcessId, value, "BusinessProcessId"); } }

        private int _PropertyId;
        [DataMember]
        public int PropertyId { get { return _PropertyId; } set { SetProperty(ref _PropertyId, value, "PropertyId"); } }

        private int _UserGroupId;
        [DataMember]
        public int UserGroupId { get { return _UserGroupId; } set { SetProperty(ref _UserGroupId, value, "UserGroupId"); } }

        private int _UserRightsId;
        [DataMember]
        public int UserRightsId { get { return _UserRightsId; } set { SetProperty(ref _UserRightsId, value, "UserRightsId"); } }

        /// <summary>
        /// The data-member name defaults to the property name, so this one is WorkFlowId with a
        /// capital F, while the other classes use WorkflowId. Serialized names are case-sensitive,
        /// so the two spellings are different members on the wire.
        /// </summary>
        private int _WorkFlowId;
        [DataMember]
        public int WorkFlowId { get { return _WorkFlowId; } set { SetProperty(ref _WorkFlowId, value, "WorkFlowId"); } }
    }

    [DataContract]
    public partial class returnAnonymusType
    {
        /// <summary>
        /// Unlike the record classes, the wrappers use auto-properties and do not derive from
        /// DataContractBase. Assigning their members therefore does not go through SetProperty.
        /// </summary>
        [DataMember]
        public string CommaSepratedFields { get; set; }

        /// <summary>
        /// Field names and their types each travel as a single comma-joined string, while the
        /// values come as a collection. This class keeps no link between entries in the three, so
        /// any pairing is left to the code that fills and reads them.
        /// </summary>
        [DataMember]
        public string CommaSepratedFieldsTypes { get; set; }

        /// <summary>
        /// The wrappers never create their collections, so each one stays null until it is
        /// assigned. Code reading a wrapper should check for null before iterating.
        /// </summary>
        [DataMember]
        public ObservableCollection<string> CommaSepratedValues { get; set; }

        /// <summary>
        /// Every wrapper declares objdbmlStatus, so each response carries a dbmlStatus, with its
        /// StatusId and Status text, next to its payload.
        /// </summary>
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlBPWFElementLink
    {
        [DataMember]
        public ObservableCollection<dbmlBPWFElementLink> objdbmlBPWFElementLink { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlDaysConfiguration
    {
        /// <summary>
        /// This list property is named objDaysConfigurationList rather than following the objdbml
        /// prefix used by the other wrappers. As the data-member name, it must stay the same on
        /// both ends of the contract for the list to round-trip.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlDaysConfiguration> objDaysConfigurationList { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlEscalationMatrix
    {
        [DataMember]
        public ObservableCollection<dbmlEscalationMatrix> objdbmlEscalationMatrix { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlHoliday
    {
        /// <summary>
        /// returndbmlHoliday carries dbmlHolidayView items, which include Week_Day, rather than
        /// dbmlHoliday records.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlHolidayView> objdbmlHolidayViewList { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlSqlQuery
    {
        [DataMember]
        public ObservableCollection<dbmlSqlQuery> objdbmlSqlQuery { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlUser
    {
        /// <summary>
        /// Declaring objdbmlStatus before the collection has no effect on the wire.
        /// DataContractSerializer orders members that have no Order value alphabetically.
        /// </summary>
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }

        [DataMember]
        public ObservableCollection<dbmlUser> objdbmlUser { get; set; }
    }

    [DataContract]
    public partial class returndbmlUserGroup
    {
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }

        /// <summary>
        /// As in the other wrappers, the user-group collection is not created here, so an empty
        /// result and a missing one can only be told apart by checking for null.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlUserGroup> objdbmlUserGroup { get; set; }
    }

    [DataContract]
    public partial class returndbmlUserRights
    {
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }

        /// <summary>
        /// The rights collection follows the same rule: it starts as null, and any
        /// ObservableCollection assigned to it is stored as given.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlUserRights> objdbmlUserRights { get; set; }
    }
}
