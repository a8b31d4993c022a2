/*
 * Declares the serializable records for head offices, areas, DRDA rows, districts, FPS headers,
 * offices, states, tehsils and village/towns, along with the result wrappers that carry lists of
 * them. Each record property stores its value in a private backing field and carries [DataMember],
 * so it travels on the wire under the property's own name. Every record setter writes through
 * SetProperty from DataContractBase and passes the property name as a literal string. Records
 * refer to one another only through plain int ids such as StateId, DistrictId and TehsilId. Each
 * returndbml* wrapper pairs an ObservableCollection of one record type with a dbmlStatus.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    [DataContract]
    public partial class HeadOffice : DataContractBase
    {
        /// <summary>
        /// The [DataMember] attribute sits on the property, not on this field, so the wire name is
        /// HeadOfficeHindiName. The string passed to SetProperty is a separate literal, so renaming
        /// the property does not change it.
        /// </summary>
        private string _HeadOfficeHindiName;
        [DataMember]
        public string HeadOfficeHindiName { get { return _HeadOfficeHindiName; } set { SetProperty(ref _HeadOfficeHindiName, value, "HeadOfficeHindiName"); } }

        /// <summary>
        /// This is an int, not an int?. A payload that leaves HeadOfficeId out deserializes to 0,
        /// so 0 cannot be told apart from an absent id.
        /// </summary>
        private int _HeadOfficeId;
        [DataMember]
        public int HeadOfficeId { get { return _HeadOfficeId; } set { SetProperty(ref _HeadOfficeId, value, "HeadOfficeId"); } }

        /// <summary>
        /// The members are declared in ordinal name order (HeadOfficeHindiName, HeadOfficeId,
        /// HeadOfficeName). DataContractSerializer writes members in that same order when no Order
        /// is set, so declaration order and wire order agree.
        /// </summary>
        private string _HeadOfficeName;
        [DataMember]
        public string HeadOfficeName { get { return _HeadOfficeName; } set { SetProperty(ref _HeadOfficeName, value, "HeadOfficeName"); } }
    }

    [DataContract]
    public partial class dbmlArea : DataContractBase
    {
        /// <summary>
        /// Area, AreaCode and AreaHindi are independent strings. Nothing in this class keeps them
        /// consistent with each other or rejects null or empty values.
        /// </summary>
        private string _Area;
        [DataMember]
        public string Area { get { return _Area; } set { SetProperty(ref _Area, value, "Area"); } }

        private string _AreaCode;
        [DataMember]
        public string AreaCode { get { return _AreaCode; } set { SetProperty(ref _AreaCode, value, "AreaCode"); } }

        private string _AreaHindi;
        [DataMember]
        public string AreaHindi { get { return _AreaHindi; } set { SetProperty(ref _AreaHindi, value, "AreaHindi"); } }

        /// <summary>
        /// AreaId, DistrictId and TehsilId are non-nullable ints that default to 0. An area row
        /// carries both parent ids, and nothing here checks that the TehsilId belongs to the given
        /// DistrictId.
        /// </summary>
        private int _AreaId;
        [DataMember]
        public int AreaId { get { return _AreaId; } set { SetProperty(ref _AreaId, value, "AreaId"); } }

        /// <summary>
        /// CreateDate and UpdateDate are DateTime?, so null is a valid value. Readers must test
        /// HasValue before using .Value, which throws on null.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        /// <summary>
        /// CreateId and UpdateId are plain ints. A row sent without them reads 0 for each rather
        /// than null.
        /// </summary>
        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private int _DistrictId;
        [DataMember]
        public int DistrictId { get { return _DistrictId; } set { SetProperty(ref _DistrictId, value, "DistrictId"); } }

        /// <summary>
        /// RecordMode holds null or a value from 0 to 255. This class gives no meaning to any
        /// particular value and does not restrict the range further.
        /// </summary>
        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private int _TehsilId;
        [DataMember]
        public int TehsilId { get { return _TehsilId; } set { SetProperty(ref _TehsilId, value, "TehsilId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlDRDA : DataContractBase
    {
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// DRDAId is the row's own id. IDNo and SrNo are separate numbers: IDNo is an int that
        /// falls back to 0, and SrNo is an int? that can stay null.
        /// </summary>
        private int _DRDAId;
        [DataMember]
        public int DRDAId { get { return _DRDAId; } set { SetProperty(ref _DRDAId, value, "DRDAId"); } }

        private int _DistrictId;
        [DataMember]
        public int DistrictId { get { return _DistrictId; } set { SetProperty(ref _DistrictId, value, "DistrictId"); } }

        /// <summary>
        /// FamilyMembers is nullable, so null (no count sent) is distinct from a count of 0.
        /// </summary>
        private int? _FamilyMembers;
        [DataMember]
        public int? FamilyMembers { get { return _FamilyMembers; } set { SetProperty(ref _FamilyMembers, value, "FamilyMembers"); } }

        /// <summary>
        /// HOF is a plain string with no limit on its length or content here. Use the name as it
        /// stands.
        /// </summary>
        private string _HOF;
        [DataMember]
        public string HOF { get { return _HOF; } set { SetProperty(ref _HOF, value, "HOF"); } }

        private int _IDNo;
        [DataMember]
        public int IDNo { get { return _IDNo; } set { SetProperty(ref _IDNo, value, "IDNo"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        /// <summary>
        /// Score is a decimal, so it keeps base-10 digits exactly; a value such as 12.5 round-trips
        /// without the binary rounding a double can add. Null stays distinct from 0.
        /// </summary>
        private decimal? _Score;
        [DataMember]
        public decimal? Score { get { return _Score; } set { SetProperty(ref _Score, value, "Score"); } }

        private int? _SrNo;
        [DataMember]
        public int? SrNo { get { return _SrNo; } set { SetProperty(ref _SrNo, value, "SrNo"); } }

        private int _TehsilId;
        [DataMember]
        public int TehsilId { get { return _TehsilId; } set { SetProperty(ref _TehsilId, value, "TehsilId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }

        /// <summary>
        /// VillageTownId, DistrictId and TehsilId are stored side by side as independent ints, and
        /// setting one does not update the others.
        /// </summary>
        private int _VillageTownId;
        [DataMember]
        public int VillageTownId { get { return _VillageTownId; } set { SetProperty(ref _VillageTownId, value, "VillageTownId"); } }
    }

    [DataContract]
    public partial class dbmlDistrict : DataContractBase
    {
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// DistrictCode is a string, not a number, so a code such as "007" stays distinct from "7"
        /// and keeps its leading zeros.
        /// </summary>
        private string _DistrictCode;
        [DataMember]
        public string DistrictCode { get { return _DistrictCode; } set { SetProperty(ref _DistrictCode, value, "DistrictCode"); } }

        private string _DistrictEnglish;
        [DataMember]
        public string DistrictEnglish { get { return _DistrictEnglish; } set { SetProperty(ref _DistrictEnglish, value, "DistrictEnglish"); } }

        private string _DistrictHindi;
        [DataMember]
        public string DistrictHindi { get { return _DistrictHindi; } set { SetProperty(ref _DistrictHindi, value, "DistrictHindi"); } }

        private int _DistrictId;
        [DataMember]
        public int DistrictId { get { return _DistrictId; } set { SetProperty(ref _DistrictId, value, "DistrictId"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        /// <summary>
        /// StateId links the district to a state by int id only and defaults to 0 when absent.
        /// </summary>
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
    public partial class dbmlFPSHeaderView : DataContractBase
    {
        /// <summary>
        /// Unlike the other records in this file, this view carries only CreateDate among its audit
        /// members, with no CreateId, UpdateDate, UpdateId or RecordMode.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _DistrictId;
        [DataMember]
        public int DistrictId { get { return _DistrictId; } set { SetProperty(ref _DistrictId, value, "DistrictId"); } }

        private int _FPSId;
        [DataMember]
        public int FPSId { get { return _FPSId; } set { SetProperty(ref _FPSId, value, "FPSId"); } }

        private string _FPSName;
        [DataMember]
        public string FPSName { get { return _FPSName; } set { SetProperty(ref _FPSName, value, "FPSName"); } }

        /// <summary>
        /// FPSNo is text while FPSId is an int, so the two are never interchangeable, and FPSNo
        /// keeps any leading zeros or letters as sent.
        /// </summary>
        private string _FPSNo;
        [DataMember]
        public string FPSNo { get { return _FPSNo; } set { SetProperty(ref _FPSNo, value, "FPSNo"); } }

        private int _TehsilId;
        [DataMember]
        public int TehsilId { get { return _TehsilId; } set { SetProperty(ref _TehsilId, value, "TehsilId"); } }
    }

    /// <summary>Members of the Core office row that the Office screen's grid and its code-behind read.</summary>
    public partial class dbmlOffice
    {
        /// <summary>
        /// An office row carries its district, tehsil and village/town as three separate int ids.
        /// Each defaults to 0 when absent.
        /// </summary>
        private int _DistrictId;
        [DataMember]
        public int DistrictId { get { return _DistrictId; } set { SetProperty(ref _DistrictId, value, "DistrictId"); } }

        /// <summary>
        /// EmployeeId is the only nullable id among these members. Null means no employee was sent,
        /// while DistrictId, TehsilId and VillageTownId fall back to 0.
        /// </summary>
        private int? _EmployeeId;
        [DataMember]
        public int? EmployeeId { get { return _EmployeeId; } set { SetProperty(ref _EmployeeId, value, "EmployeeId"); } }

        private string _OfficeCode;
        [DataMember]
        public string OfficeCode { get { return _OfficeCode; } set { SetProperty(ref _OfficeCode, value, "OfficeCode"); } }

        private int _TehsilId;
        [DataMember]
        public int TehsilId { get { return _TehsilId; } set { SetProperty(ref _TehsilId, value, "TehsilId"); } }

        private int _VillageTownId;
        [DataMember]
        public int VillageTownId { get { return _VillageTownId; } set { SetProperty(ref _VillageTownId, value, "VillageTownId"); } }
    }

    [DataContract]
    public partial class dbmlState : DataContractBase
    {
        /// <summary>
        /// This is the smallest geographic record, holding a name, a Hindi name and an id. It has
        /// no audit dates or RecordMode.
        /// </summary>
        private string _State;
        [DataMember]
        public string State { get { return _State; } set { SetProperty(ref _State, value, "State"); } }

        private string _StateHindi;
        [DataMember]
        public string StateHindi { get { return _StateHindi; } set { SetProperty(ref _StateHindi, value, "StateHindi"); } }

        private int _StateId;
        [DataMember]
        public int StateId { get { return _StateId; } set { SetProperty(ref _StateId, value, "StateId"); } }
    }

    [DataContract]
    public partial class dbmlTehsil : DataContractBase
    {
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private int _DistrictId;
        [DataMember]
        public int DistrictId { get { return _DistrictId; } set { SetProperty(ref _DistrictId, value, "DistrictId"); } }

        /// <summary>
        /// OfficeId ties the tehsil row to an office by int id. It is 0 when absent and is not
        /// checked against any office list here.
        /// </summary>
        private int _OfficeId;
        [DataMember]
        public int OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private int _StateId;
        [DataMember]
        public int StateId { get { return _StateId; } set { SetProperty(ref _StateId, value, "StateId"); } }

        private string _Tehsil;
        [DataMember]
        public string Tehsil { get { return _Tehsil; } set { SetProperty(ref _Tehsil, value, "Tehsil"); } }

        private string _TehsilCode;
        [DataMember]
        public string TehsilCode { get { return _TehsilCode; } set { SetProperty(ref _TehsilCode, value, "TehsilCode"); } }

        private string _TehsilHindi;
        [DataMember]
        public string TehsilHindi { get { return _TehsilHindi; } set { SetProperty(ref _TehsilHindi, value, "TehsilHindi"); } }

        /// <summary>
        /// TehsilId is the row's own id. StateId and DistrictId on the same row are stored
        /// independently of it.
        /// </summary>
        private int _TehsilId;
        [DataMember]
        public int TehsilId { get { return _TehsilId; } set { SetProperty(ref _TehsilId, value, "TehsilId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlVillageTown : DataContractBase
    {
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private int _DistrictId;
        [DataMember]
        public int DistrictId { get { return _DistrictId; } set { SetProperty(ref _DistrictId, value, "DistrictId"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private int _StateId;
        [DataMember]
        public int StateId { get { return _StateId; } set { SetProperty(ref _StateId, value, "StateId"); } }

        private int _TehsilId;
        [DataMember]
        public int TehsilId { get { return _TehsilId; } set { SetProperty(ref _TehsilId, value, "TehsilId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }

        private string _VillageTown;
        [DataMember]
        public string VillageTown { get { return _VillageTown; } set { SetProperty(ref _VillageTown, value, "VillageTown"); } }

        private string _VillageTownCode;
        [DataMember]
        public string VillageTownCode { get { return _VillageTownCode; } set { SetProperty(ref _VillageTownCode, value, "VillageTownCode"); } }

        private string _VillageTownHindi;
        [DataMember]
        public string VillageTownHindi { get { return _VillageTownHindi; } set { SetProperty(ref _VillageTownHindi, value, "VillageTownHindi"); } }

        private int _VillageTownId;
        [DataMember]
        public int VillageTownId { get { return _VillageTownId; } set { SetProperty(ref _VillageTownId, value, "VillageTownId"); } }

        /// <summary>
        /// VillageTownPropertyId is a separate int from VillageTownId. Like the other ids, it is 0
        /// when not sent.
        /// </summary>
        private int _VillageTownPropertyId;
        [DataMember]
        public int VillageTownPropertyId { get { return _VillageTownPropertyId; } set { SetProperty(ref _VillageTownPropertyId, value, "VillageTownPropertyId"); } }
    }

    [DataContract]
    public partial class returndbmlAddress
    {
        /// <summary>
        /// This auto-property has no initializer, so the receiver gets null, not an empty
        /// collection, when the sender leaves it out. Check for null before iterating.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }

        /// <summary>
        /// The status travels alongside the collection, so a reply can carry a status even when the
        /// collection is null.
        /// </summary>
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlArea
    {
        /// <summary>
        /// This collection is null unless the sender set it; the same holds for every wrapper
        /// collection below.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlArea> objdbmlArea { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlDRDA
    {
        /// <summary>
        /// The DRDA collection is typed as ObservableCollection, so a WPF-style binding can track
        /// later inserts and removals on the client side.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlDRDA> objdbmlDRDA { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlDistrict
    {
        [DataMember]
        public ObservableCollection<dbmlDistrict> objdbmlDistrict { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlTehsil
    {
        /// <summary>
        /// Here the status is declared before the collection, unlike in returndbmlArea. With no
        /// Order set, the serializer sorts by name anyway (objdbmlStatus before objdbmlTehsil), so
        /// this order changes nothing on the wire.
        /// </summary>
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }

        [DataMember]
        public ObservableCollection<dbmlTehsil> objdbmlTehsil { get; set; }
    }

    [DataContract]
    public partial class returndbmlVillageTown
    {
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }

        /// <summary>
        /// The collection arrives as one list, and nothing here groups or filters it by TehsilId or
        /// DistrictId.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlVillageTown> objdbmlVillageTown { get; set; }
    }
}
