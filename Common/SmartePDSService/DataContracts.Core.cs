/*
 * Defines the serializable row types exchanged with the service and the wrappers it returns them
 * in. Every row class here derives from DataContractBase, and each property setter hands its
 * backing field to SetProperty, which stores the value and raises PropertyChanged with the given
 * name so that bound views refresh. Each wrapper except returndbmlStatus pairs an
 * ObservableCollection of one row type with a dbmlStatus, and returndbmlProperties also nests a
 * returndbmlWorkFlow. Only members marked DataMember are serialized, and since no Name or Order is
 * set, the class and property names themselves form the contract names.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    [DataContract]
    public partial class dbmlAddress : DataContractBase
    {
        /// <summary>
        /// The string passed to SetProperty has to match the property name exactly. A mismatched
        /// string raises PropertyChanged for a name no binding watches, so the view would not
        /// refresh. The same holds for every setter in this file.
        /// </summary>
        private string _Address;
        /// <summary>
        /// DataContractSerializer assigns property data members through these setters while it
        /// reads a reply, so SetProperty runs then as well. The serializer skips constructors,
        /// which leaves PropertyChanged without subscribers at that point; SetProperty's null check
        /// on the handler covers that case.
        /// </summary>
        [DataMember]
        public string Address { get { return _Address; } set { SetProperty(ref _Address, value, "Address"); } }

        /// <summary>
        /// SetProperty does not compare old and new values. Assigning 5 to an AddressId that
        /// already holds 5 still stores it and raises PropertyChanged for AddressId.
        /// </summary>
        private int _AddressId;
        [DataMember]
        public int AddressId { get { return _AddressId; } set { SetProperty(ref _AddressId, value, "AddressId"); } }

        /// <summary>
        /// AddressTypePropId, DistrictId, StateId, TehsilId and VillageTownId are plain int. A
        /// reply that omits one leaves it at 0 rather than null, and that 0 cannot be told apart
        /// from a 0 the service actually sent.
        /// </summary>
        private int _AddressTypePropId;
        [DataMember]
        public int AddressTypePropId { get { return _AddressTypePropId; } set { SetProperty(ref _AddressTypePropId, value, "AddressTypePropId"); } }

        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private int _DistrictId;
        [DataMember]
        public int DistrictId { get { return _DistrictId; } set { SetProperty(ref _DistrictId, value, "DistrictId"); } }

        private int _DocId;
        [DataMember]
        public int DocId { get { return _DocId; } set { SetProperty(ref _DocId, value, "DocId"); } }

        private string _Locality;
        [DataMember]
        public string Locality { get { return _Locality; } set { SetProperty(ref _Locality, value, "Locality"); } }

        /// <summary>
        /// LocalityHindi and StateHindi are separate members from Locality and State. Setting one
        /// neither changes nor notifies the other.
        /// </summary>
        private string _LocalityHindi;
        [DataMember]
        public string LocalityHindi { get { return _LocalityHindi; } set { SetProperty(ref _LocalityHindi, value, "LocalityHindi"); } }

        private string _State;
        [DataMember]
        public string State { get { return _State; } set { SetProperty(ref _State, value, "State"); } }

        private string _StateHindi;
        [DataMember]
        public string StateHindi { get { return _StateHindi; } set { SetProperty(ref _StateHindi, value, "StateHindi"); } }

        private int _StateId;
        [DataMember]
        public int StateId { get { return _StateId; } set { SetProperty(ref _StateId, value, "StateId"); } }

        private int _TehsilId;
        [DataMember]
        public int TehsilId { get { return _TehsilId; } set { SetProperty(ref _TehsilId, value, "TehsilId"); } }

        private int _VillageTownId;
        [DataMember]
        public int VillageTownId { get { return _VillageTownId; } set { SetProperty(ref _VillageTownId, value, "VillageTownId"); } }
    }

    [DataContract]
    public partial class dbmlBPElement : DataContractBase
    {
        /// <summary>
        /// Nullable members such as CreateDate, UpdateDate and RecordMode stay null when the
        /// service omits them. The int ids, such as CreateId and UpdateId, fall back to 0 instead.
        /// </summary>
        private int _BPElementId;
        [DataMember]
        public int BPElementId { get { return _BPElementId; } set { SetProperty(ref _BPElementId, value, "BPElementId"); } }

        private int _BusinessProcessId;
        [DataMember]
        public int BusinessProcessId { get { return _BusinessProcessId; } set { SetProperty(ref _BusinessProcessId, value, "BusinessProcessId"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private string _ElementName;
        [DataMember]
        public string ElementName { get { return _ElementName; } set { SetProperty(ref _ElementName, value, "ElementName"); } }

        /// <summary>
        /// ParentBPElementId is non-nullable, unlike ParentBusinessProcessId in
        /// dbmlBusinessProcess, so an unset parent is serialized as 0 rather than null.
        /// </summary>
        private int _ParentBPElementId;
        [DataMember]
        public int ParentBPElementId { get { return _ParentBPElementId; } set { SetProperty(ref _ParentBPElementId, value, "ParentBPElementId"); } }

        /// <summary>
        /// RecordMode is a byte?, so it holds null or a value from 0 to 255. An int has to be cast
        /// explicitly before it can be assigned here.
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
    public partial class dbmlBusinessProcess : DataContractBase
    {
        /// <summary>
        /// BPSrNo, LevelNo, ModuleSrNo and TempSrNo are int?, so any code that sorts or compares
        /// them sees null. In C# a lifted comparison such as null &lt; 3 yields false rather than
        /// throwing.
        /// </summary>
        private int? _BPSrNo;
        [DataMember]
        public int? BPSrNo { get { return _BPSrNo; } set { SetProperty(ref _BPSrNo, value, "BPSrNo"); } }

        private int _BusinessProcessId;
        [DataMember]
        public int BusinessProcessId { get { return _BusinessProcessId; } set { SetProperty(ref _BusinessProcessId, value, "BusinessProcessId"); } }

        private string _BusinessProcessName;
        [DataMember]
        public string BusinessProcessName { get { return _BusinessProcessName; } set { SetProperty(ref _BusinessProcessName, value, "BusinessProcessName"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private int? _LevelNo;
        [DataMember]
        public int? LevelNo { get { return _LevelNo; } set { SetProperty(ref _LevelNo, value, "LevelNo"); } }

        private int _LinkRootId;
        [DataMember]
        public int LinkRootId { get { return _LinkRootId; } set { SetProperty(ref _LinkRootId, value, "LinkRootId"); } }

        private int _MenuTypeId;
        [DataMember]
        public int MenuTypeId { get { return _MenuTypeId; } set { SetProperty(ref _MenuTypeId, value, "MenuTypeId"); } }

        private int? _ModuleSrNo;
        [DataMember]
        public int? ModuleSrNo { get { return _ModuleSrNo; } set { SetProperty(ref _ModuleSrNo, value, "ModuleSrNo"); } }

        private string _PageTitle;
        [DataMember]
        public string PageTitle { get { return _PageTitle; } set { SetProperty(ref _PageTitle, value, "PageTitle"); } }

        /// <summary>
        /// ParentBusinessProcessId may be null. Comparing it with == against an int gives false for
        /// null, while reading .Value on a null value throws InvalidOperationException.
        /// </summary>
        private int? _ParentBusinessProcessId;
        [DataMember]
        public int? ParentBusinessProcessId { get { return _ParentBusinessProcessId; } set { SetProperty(ref _ParentBusinessProcessId, value, "ParentBusinessProcessId"); } }

        private string _TabTitle;
        [DataMember]
        public string TabTitle { get { return _TabTitle; } set { SetProperty(ref _TabTitle, value, "TabTitle"); } }

        private int? _TempSrNo;
        [DataMember]
        public int? TempSrNo { get { return _TempSrNo; } set { SetProperty(ref _TempSrNo, value, "TempSrNo"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }

        private string _ViewName;
        [DataMember]
        public string ViewName { get { return _ViewName; } set { SetProperty(ref _ViewName, value, "ViewName"); } }

        private string _ViewTitle;
        [DataMember]
        public string ViewTitle { get { return _ViewTitle; } set { SetProperty(ref _ViewTitle, value, "ViewTitle"); } }

        private string _ViewTitleHindi;
        [DataMember]
        public string ViewTitleHindi { get { return _ViewTitleHindi; } set { SetProperty(ref _ViewTitleHindi, value, "ViewTitleHindi"); } }
    }

    [DataContract]
    public partial class dbmlDepartment : DataContractBase
    {
        /// <summary>
        /// dbmlDepartment, dbmlDesignation and dbmlEmployee each carry a DbId alongside their own
        /// id. Both are int, so an omitted value reads back as 0.
        /// </summary>
        private int _DbId;
        [DataMember]
        public int DbId { get { return _DbId; } set { SetProperty(ref _DbId, value, "DbId"); } }

        private string _DepartmentCode;
        [DataMember]
        public string DepartmentCode { get { return _DepartmentCode; } set { SetProperty(ref _DepartmentCode, value, "DepartmentCode"); } }

        private int _DepartmentId;
        [DataMember]
        public int DepartmentId { get { return _DepartmentId; } set { SetProperty(ref _DepartmentId, value, "DepartmentId"); } }

        private string _DepartmentName;
        [DataMember]
        public string DepartmentName { get { return _DepartmentName; } set { SetProperty(ref _DepartmentName, value, "DepartmentName"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlDesignation : DataContractBase
    {
        private int _DbId;
        [DataMember]
        public int DbId { get { return _DbId; } set { SetProperty(ref _DbId, value, "DbId"); } }

        private string _DesignationCode;
        [DataMember]
        public string DesignationCode { get { return _DesignationCode; } set { SetProperty(ref _DesignationCode, value, "DesignationCode"); } }

        private int _DesignationId;
        [DataMember]
        public int DesignationId { get { return _DesignationId; } set { SetProperty(ref _DesignationId, value, "DesignationId"); } }

        private string _DesignationName;
        [DataMember]
        public string DesignationName { get { return _DesignationName; } set { SetProperty(ref _DesignationName, value, "DesignationName"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlEmployee : DataContractBase
    {
        private int _DbId;
        [DataMember]
        public int DbId { get { return _DbId; } set { SetProperty(ref _DbId, value, "DbId"); } }

        private int _DepartmentId;
        [DataMember]
        public int DepartmentId { get { return _DepartmentId; } set { SetProperty(ref _DepartmentId, value, "DepartmentId"); } }

        /// <summary>
        /// An employee holds both a DesignationId and a Designation string. They are set
        /// independently, so changing one neither updates nor notifies the other.
        /// </summary>
        private string _Designation;
        [DataMember]
        public string Designation { get { return _Designation; } set { SetProperty(ref _Designation, value, "Designation"); } }

        private int _DesignationId;
        [DataMember]
        public int DesignationId { get { return _DesignationId; } set { SetProperty(ref _DesignationId, value, "DesignationId"); } }

        private string _EmployeeCode;
        [DataMember]
        public string EmployeeCode { get { return _EmployeeCode; } set { SetProperty(ref _EmployeeCode, value, "EmployeeCode"); } }

        private int _EmployeeId;
        [DataMember]
        public int EmployeeId { get { return _EmployeeId; } set { SetProperty(ref _EmployeeId, value, "EmployeeId"); } }

        private string _EmployeeName;
        [DataMember]
        public string EmployeeName { get { return _EmployeeName; } set { SetProperty(ref _EmployeeName, value, "EmployeeName"); } }

        private int _OfficeId;
        [DataMember]
        public int OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlGetContractorNameViewView : DataContractBase
    {
        /// <summary>
        /// DataContract sets no Name here, so the contract name defaults to the class name, doubled
        /// View included.
        /// </summary>
        private string _ContractorName;
        [DataMember]
        public string ContractorName { get { return _ContractorName; } set { SetProperty(ref _ContractorName, value, "ContractorName"); } }

        private string _DDOName;
        [DataMember]
        public string DDOName { get { return _DDOName; } set { SetProperty(ref _DDOName, value, "DDOName"); } }
    }

    [DataContract]
    public partial class dbmlMastersCollection : DataContractBase
    {
        /// <summary>
        /// Numeric1 is int?, so null stays distinct from 0. Code, NameEnglish and NameHindi are
        /// independent strings with no derivation between them.
        /// </summary>
        private int _BusinessProcessId;
        [DataMember]
        public int BusinessProcessId { get { return _BusinessProcessId; } set { SetProperty(ref _BusinessProcessId, value, "BusinessProcessId"); } }

        private string _Code;
        [DataMember]
        public string Code { get { return _Code; } set { SetProperty(ref _Code, value, "Code"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private int _MastersCollectionId;
        [DataMember]
        public int MastersCollectionId { get { return _MastersCollectionId; } set { SetProperty(ref _MastersCollectionId, value, "MastersCollectionId"); } }

        private string _NameEnglish;
        [DataMember]
        public string NameEnglish { get { return _NameEnglish; } set { SetProperty(ref _NameEnglish, value, "NameEnglish"); } }

        private string _NameHindi;
        [DataMember]
        public string NameHindi { get { return _NameHindi; } set { SetProperty(ref _NameHindi, value, "NameHindi"); } }

        private int? _Numeric1;
        [DataMember]
        public int? Numeric1 { get { return _Numeric1; } set { SetProperty(ref _Numeric1, value, "Numeric1"); } }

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
    public partial class dbmlOffice : DataContractBase
    {
        /// <summary>
        /// ControlOfficeId and HeadOffice are int? and can be null. OfficeId, OfficeTypePropId and
        /// StateId are int and default to 0 when omitted.
        /// </summary>
        private int? _ControlOfficeId;
        [DataMember]
        public int? ControlOfficeId { get { return _ControlOfficeId; } set { SetProperty(ref _ControlOfficeId, value, "ControlOfficeId"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private int? _HeadOffice;
        [DataMember]
        public int? HeadOffice { get { return _HeadOffice; } set { SetProperty(ref _HeadOffice, value, "HeadOffice"); } }

        private string _OfficeHindiName;
        [DataMember]
        public string OfficeHindiName { get { return _OfficeHindiName; } set { SetProperty(ref _OfficeHindiName, value, "OfficeHindiName"); } }

        private int _OfficeId;
        [DataMember]
        public int OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }

        private string _OfficeName;
        [DataMember]
        public string OfficeName { get { return _OfficeName; } set { SetProperty(ref _OfficeName, value, "OfficeName"); } }

        private int _OfficeTypePropId;
        [DataMember]
        public int OfficeTypePropId { get { return _OfficeTypePropId; } set { SetProperty(ref _OfficeTypePropId, value, "OfficeTypePropId"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private int _StateId;
        [DataMember]
        public int StateId { get { return _StateId; } set { SetProperty(ref _StateId, value, "StateId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlPKTable : DataContractBase
    {
        /// <summary>
        /// This single-member row is referenced in this file only by returndbmlStatus. Its
        /// PKTableId is int, so when the service leaves it out, a handler reads 0.
        /// </summary>
        private int _PKTableId;
        [DataMember]
        public int PKTableId { get { return _PKTableId; } set { SetProperty(ref _PKTableId, value, "PKTableId"); } }
    }

    [DataContract]
    public partial class dbmlProperties : DataContractBase
    {
        /// <summary>
        /// PropertyType and PropertyTypeId are separate members that are set independently.
        /// UpdateDate is nullable, and unlike most rows here this type has no UpdateId.
        /// </summary>
        private string _Property;
        [DataMember]
        public string Property { get { return _Property; } set { SetProperty(ref _Property, value, "Property"); } }

        private int _PropertyId;
        [DataMember]
        public int PropertyId { get { return _PropertyId; } set { SetProperty(ref _PropertyId, value, "PropertyId"); } }

        private string _PropertyType;
        [DataMember]
        public string PropertyType { get { return _PropertyType; } set { SetProperty(ref _PropertyType, value, "PropertyType"); } }

        private int _PropertyTypeId;
        [DataMember]
        public int PropertyTypeId { get { return _PropertyTypeId; } set { SetProperty(ref _PropertyTypeId, value, "PropertyTypeId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }
    }

    [DataContract]
    public partial class dbmlSchemeCategory : DataContractBase
    {
        /// <summary>
        /// RateCategoryId is int?, so a scheme category can arrive without one. SchemeCategoryId is
        /// a plain int that defaults to 0.
        /// </summary>
        private int? _RateCategoryId;
        [DataMember]
        public int? RateCategoryId { get { return _RateCategoryId; } set { SetProperty(ref _RateCategoryId, value, "RateCategoryId"); } }

        private string _SchemeCategory;
        [DataMember]
        public string SchemeCategory { get { return _SchemeCategory; } set { SetProperty(ref _SchemeCategory, value, "SchemeCategory"); } }

        private int _SchemeCategoryId;
        [DataMember]
        public int SchemeCategoryId { get { return _SchemeCategoryId; } set { SetProperty(ref _SchemeCategoryId, value, "SchemeCategoryId"); } }
    }

    [DataContract]
    public partial class dbmlWorkFlow : DataContractBase
    {
        /// <summary>
        /// Sequence is int?. Ordering rows by it with LINQ OrderBy places nulls first, because
        /// Comparer&lt;int?&gt;.Default ranks null below every value.
        /// </summary>
        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private int? _Sequence;
        [DataMember]
        public int? Sequence { get { return _Sequence; } set { SetProperty(ref _Sequence, value, "Sequence"); } }

        private int _WorkFlowId;
        [DataMember]
        public int WorkFlowId { get { return _WorkFlowId; } set { SetProperty(ref _WorkFlowId, value, "WorkFlowId"); } }
    }

    [DataContract]
    public partial class returndbmlBPElement
    {
        /// <summary>
        /// Wrapper properties are plain auto-properties without change notification. Because the
        /// serializer runs no constructor, the collection stays null when a reply omits it, and
        /// enumerating it without a null check throws NullReferenceException.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlBPElement> objdbmlBPElement { get; set; }

        /// <summary>
        /// Every wrapper uses the same member name, objdbmlStatus, so a handler reads the outcome
        /// the same way whatever the result type.
        /// </summary>
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlBusinessProcess
    {
        /// <summary>
        /// ObservableCollection raises CollectionChanged when rows are added or removed, so a bound
        /// list tracks rows added after the reply arrives. Edits inside a row come through that
        /// row's own PropertyChanged instead.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlBusinessProcess> objdbmlBusinessProcess { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlDepartment
    {
        [DataMember]
        public ObservableCollection<dbmlDepartment> objdbmlDepartment { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlDesignation
    {
        [DataMember]
        public ObservableCollection<dbmlDesignation> objdbmlDesignation { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlEmployee
    {
        [DataMember]
        public ObservableCollection<dbmlEmployee> objdbmlEmployee { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlFPSHeaderView
    {
        /// <summary>
        /// This member is named objdbmlHeaderView, not objdbmlFPSHeaderView. Since DataMember sets
        /// no Name, the property name is the element name the serializer matches, so renaming it
        /// would leave the collection null after deserialization.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlFPSHeaderView> objdbmlHeaderView { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlGodown
    {
        [DataMember]
        public ObservableCollection<dbmlGodown> objdbmlGodown { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlMastersCollection
    {
        [DataMember]
        public ObservableCollection<dbmlMastersCollection> objdbmlMastersCollection { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlOffice
    {
        [DataMember]
        public ObservableCollection<dbmlOffice> objdbmlOffice { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlProperties
    {
        [DataMember]
        public ObservableCollection<dbmlProperties> objdbmlProperties { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }

        /// <summary>
        /// returndbmlProperties nests a whole returndbmlWorkFlow, so a properties result can hold
        /// workflow rows and a second status next to its own objdbmlStatus.
        /// </summary>
        [DataMember]
        public returndbmlWorkFlow objreturndbmlWorkFlow { get; set; }
    }

    [DataContract]
    public partial class returndbmlSchemeCategory
    {
        [DataMember]
        public ObservableCollection<dbmlSchemeCategory> objdbmlSchemeCategory { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlState
    {
        [DataMember]
        public ObservableCollection<dbmlState> objdbmlState { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlStatus
    {
        /// <summary>
        /// Instead of a row collection, this wrapper carries a single dbmlPKTable. Results typed on
        /// it therefore deliver one int key plus a status.
        /// </summary>
        [DataMember]
        public dbmlPKTable objPKTable { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlWorkFlow
    {
        /// <summary>
        /// With no Order set, the serializer writes data members in alphabetical order, so the
        /// order in which these two are declared has no effect on the serialized form.
        /// </summary>
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }

        [DataMember]
        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow { get; set; }
    }
}
