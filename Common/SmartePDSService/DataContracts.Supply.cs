/*
 * Defines the record shapes and response wrappers that a WCF service and its callers exchange
 * through DataContractSerializer. Each record class derives from DataContractBase and exposes
 * [DataMember] properties. Every setter hands the private backing field, the new value and the
 * property name to SetProperty. The backing fields carry no attribute, so only the properties go
 * on the wire. The returndbml classes group one or two ObservableCollection lists of these
 * records, mostly with a dbmlStatus, using plain auto-properties. No DataMember gives a Name, so
 * each property name as written is its element name, and every contract's namespace comes from the
 * CLR namespace Common.SmartePDSService.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    [DataContract]
    public partial class dbmlActiveHeaderView : DataContractBase
    {
        /// <summary>
        /// Carries only an id and a shop name. It is the element type of returndbmlActiveFPS, so
        /// the wrapper's name and this class's name do not match, and a search for one will not
        /// find the other.
        /// </summary>
        private int _FPSUniqueId;
        /// <summary>
        /// The string passed to SetProperty matches the property name exactly in every record class
        /// here. Keep that pairing when adding or renaming a property, because the setter has no
        /// other way to report which member changed.
        /// </summary>
        [DataMember]
        public int FPSUniqueId { get { return _FPSUniqueId; } set { SetProperty(ref _FPSUniqueId, value, "FPSUniqueId"); } }

        private string _ShopName;
        [DataMember]
        public string ShopName { get { return _ShopName; } set { SetProperty(ref _ShopName, value, "ShopName"); } }
    }

    [DataContract]
    public partial class dbmlBPEquipementLink : DataContractBase
    {
        /// <summary>
        /// Only EquipementId appears in this declaration. dbmlBPEquipementLinkView below carries
        /// BPId alongside it, yet returndbmlBPEquipementLink returns collections of this class, not
        /// the view.
        /// </summary>
        private int _EquipementId;
        /// <summary>
        /// Equipement is spelled the same way in every class here. The property name is the
        /// serialized element name, so changing its spelling in one class alone would stop that
        /// member matching the other end of the service.
        /// </summary>
        [DataMember]
        public int EquipementId { get { return _EquipementId; } set { SetProperty(ref _EquipementId, value, "EquipementId"); } }
    }

    [DataContract]
    public partial class dbmlBPEquipementLinkView : DataContractBase
    {
        /// <summary>
        /// Pairs BPId with EquipementId. Both are non-nullable ints, so a message that omits either
        /// one leaves 0 in that member rather than null.
        /// </summary>
        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private int _EquipementId;
        [DataMember]
        public int EquipementId { get { return _EquipementId; } set { SetProperty(ref _EquipementId, value, "EquipementId"); } }
    }

    [DataContract]
    public partial class dbmlBank : DataContractBase
    {
        /// <summary>
        /// A name and an id, plus the CreateDate, CreateId, RecordMode, UpdateDate and UpdateId
        /// group that recurs across many classes in this file with the same names and types.
        /// </summary>
        private string _Bank;
        [DataMember]
        public string Bank { get { return _Bank; } set { SetProperty(ref _Bank, value, "Bank"); } }

        /// <summary>
        /// Non-nullable, so an incoming message that omits it leaves 0 rather than null.
        /// dbmlBankBranch carries a BankId member of the same name and type.
        /// </summary>
        private int _BankId;
        [DataMember]
        public int BankId { get { return _BankId; } set { SetProperty(ref _BankId, value, "BankId"); } }

        /// <summary>
        /// The date members are nullable, so an unset value serializes as nil and deserializes to
        /// null. The int ids beside them fall back to 0 instead, so the two kinds of field need
        /// different checks for "not given".
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// A nullable byte holds 0 to 255 when set and null when absent. No code in this file
        /// interprets its values, so any meaning comes from the code that reads it.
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
    public partial class dbmlBankBranch : DataContractBase
    {
        /// <summary>
        /// Shares the BankId member with dbmlBank and adds its own BankBranchId key. The three
        /// string members and the address are reference types and arrive as null if the sender
        /// leaves them out.
        /// </summary>
        private string _BankBranch;
        [DataMember]
        public string BankBranch { get { return _BankBranch; } set { SetProperty(ref _BankBranch, value, "BankBranch"); } }

        private string _BankBranchCode;
        [DataMember]
        public string BankBranchCode { get { return _BankBranchCode; } set { SetProperty(ref _BankBranchCode, value, "BankBranchCode"); } }

        private int _BankBranchId;
        [DataMember]
        public int BankBranchId { get { return _BankBranchId; } set { SetProperty(ref _BankBranchId, value, "BankBranchId"); } }

        private int _BankId;
        [DataMember]
        public int BankId { get { return _BankId; } set { SetProperty(ref _BankId, value, "BankId"); } }

        private string _BranchAddress;
        [DataMember]
        public string BranchAddress { get { return _BranchAddress; } set { SetProperty(ref _BranchAddress, value, "BranchAddress"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// Kept as a plain string. This class applies no format or length check to the value before
        /// passing it to SetProperty.
        /// </summary>
        private string _IFSCCode;
        [DataMember]
        public string IFSCCode { get { return _IFSCCode; } set { SetProperty(ref _IFSCCode, value, "IFSCCode"); } }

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
    public partial class dbmlCommodity : DataContractBase
    {
        /// <summary>
        /// Has three optional unit ids: PurchaseUOMId, StockUOMId and SupplyUOMId. Each is int?, so
        /// a commodity can be sent with any of them missing. This differs from the non-nullable
        /// UOMId on dbmlGodownOpening.
        /// </summary>
        private string _Code;
        [DataMember]
        public string Code { get { return _Code; } set { SetProperty(ref _Code, value, "Code"); } }

        private string _Commodity;
        [DataMember]
        public string Commodity { get { return _Commodity; } set { SetProperty(ref _Commodity, value, "Commodity"); } }

        private int _CommodityId;
        [DataMember]
        public int CommodityId { get { return _CommodityId; } set { SetProperty(ref _CommodityId, value, "CommodityId"); } }

        /// <summary>
        /// A separate string member from Commodity. Each one serializes on its own, and setting one
        /// does not change the other.
        /// </summary>
        private string _CommodityLL;
        [DataMember]
        public string CommodityLL { get { return _CommodityLL; } set { SetProperty(ref _CommodityLL, value, "CommodityLL"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// Null here means no unit was given, while 0 is a distinct stored value. Code reading
        /// these ids should test HasValue rather than compare with 0.
        /// </summary>
        private int? _PurchaseUOMId;
        [DataMember]
        public int? PurchaseUOMId { get { return _PurchaseUOMId; } set { SetProperty(ref _PurchaseUOMId, value, "PurchaseUOMId"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private int? _StockUOMId;
        [DataMember]
        public int? StockUOMId { get { return _StockUOMId; } set { SetProperty(ref _StockUOMId, value, "StockUOMId"); } }

        private int? _SupplyUOMId;
        [DataMember]
        public int? SupplyUOMId { get { return _SupplyUOMId; } set { SetProperty(ref _SupplyUOMId, value, "SupplyUOMId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlCommodityCategory : DataContractBase
    {
        /// <summary>
        /// Has the same three members, names and types as dbmlSchemeCategoryView, but the two are
        /// separate contracts. returndbmlCommodityCategory carries one collection of each, so the
        /// same data can arrive in either shape.
        /// </summary>
        private string _Category;
        [DataMember]
        public string Category { get { return _Category; } set { SetProperty(ref _Category, value, "Category"); } }

        private int _CategoryId;
        [DataMember]
        public int CategoryId { get { return _CategoryId; } set { SetProperty(ref _CategoryId, value, "CategoryId"); } }

        private int _SchemeTypeId;
        [DataMember]
        public int SchemeTypeId { get { return _SchemeTypeId; } set { SetProperty(ref _SchemeTypeId, value, "SchemeTypeId"); } }
    }

    [DataContract]
    public partial class dbmlCommodityRate : DataContractBase
    {
        /// <summary>
        /// A rate row keyed by CommodityRateId for one CommodityId. It holds three optional decimal
        /// prices and an optional WEFDate. The prices are decimal?, so a missing price is null, not
        /// 0.
        /// </summary>
        private int _CommodityId;
        [DataMember]
        public int CommodityId { get { return _CommodityId; } set { SetProperty(ref _CommodityId, value, "CommodityId"); } }

        private int _CommodityRateId;
        [DataMember]
        public int CommodityRateId { get { return _CommodityRateId; } set { SetProperty(ref _CommodityRateId, value, "CommodityRateId"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private decimal? _EndRetailPrice;
        [DataMember]
        public decimal? EndRetailPrice { get { return _EndRetailPrice; } set { SetProperty(ref _EndRetailPrice, value, "EndRetailPrice"); } }

        private decimal? _ExGodownPrice;
        [DataMember]
        public decimal? ExGodownPrice { get { return _ExGodownPrice; } set { SetProperty(ref _ExGodownPrice, value, "ExGodownPrice"); } }

        private decimal? _Rate;
        [DataMember]
        public decimal? Rate { get { return _Rate; } set { SetProperty(ref _Rate, value, "Rate"); } }

        /// <summary>
        /// A non-nullable int, unlike RateUOM beside it. An omitted category therefore deserializes
        /// as 0 while an omitted unit deserializes as null.
        /// </summary>
        private int _RateCategoryId;
        [DataMember]
        public int RateCategoryId { get { return _RateCategoryId; } set { SetProperty(ref _RateCategoryId, value, "RateCategoryId"); } }

        /// <summary>
        /// Named without the Id suffix that the unit members on dbmlCommodity use, though it holds
        /// the same int? type. Its element name is RateUOM exactly as written.
        /// </summary>
        private int? _RateUOM;
        [DataMember]
        public int? RateUOM { get { return _RateUOM; } set { SetProperty(ref _RateUOM, value, "RateUOM"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }

        /// <summary>
        /// Nullable here, whereas dbmlCommodityRebate.WEFDate is a plain DateTime. Code copying a
        /// value from this member into that one must decide what to do when this one is null.
        /// </summary>
        private DateTime? _WEFDate;
        [DataMember]
        public DateTime? WEFDate { get { return _WEFDate; } set { SetProperty(ref _WEFDate, value, "WEFDate"); } }
    }

    [DataContract]
    public partial class dbmlCommodityRebate : DataContractBase
    {
        /// <summary>
        /// The element name is CatogeryId exactly as written. It differs from the CategoryId used
        /// by dbmlCommodityCategory and dbmlGodownOpening, so mapping code must treat the two names
        /// separately.
        /// </summary>
        private int _CatogeryId;
        [DataMember]
        public int CatogeryId { get { return _CatogeryId; } set { SetProperty(ref _CatogeryId, value, "CatogeryId"); } }

        private int _CommodityId;
        [DataMember]
        public int CommodityId { get { return _CommodityId; } set { SetProperty(ref _CommodityId, value, "CommodityId"); } }

        private int _CommodityRebateId;
        [DataMember]
        public int CommodityRebateId { get { return _CommodityRebateId; } set { SetProperty(ref _CommodityRebateId, value, "CommodityRebateId"); } }

        /// <summary>
        /// Together with CommodityId and CatogeryId, this ties a Rebate to an FPSId. All three are
        /// non-nullable ints that default to 0 when absent, so a row with every key missing still
        /// deserializes without error.
        /// </summary>
        private int _FPSId;
        [DataMember]
        public int FPSId { get { return _FPSId; } set { SetProperty(ref _FPSId, value, "FPSId"); } }

        private decimal? _Rebate;
        [DataMember]
        public decimal? Rebate { get { return _Rebate; } set { SetProperty(ref _Rebate, value, "Rebate"); } }

        /// <summary>
        /// Non-nullable. When it is not supplied it holds default(DateTime), which is
        /// DateTime.MinValue, not null. A "not set" check here has to compare against that value.
        /// </summary>
        private DateTime _WEFDate;
        [DataMember]
        public DateTime WEFDate { get { return _WEFDate; } set { SetProperty(ref _WEFDate, value, "WEFDate"); } }
    }

    [DataContract]
    public partial class dbmlEquipement : DataContractBase
    {
        /// <summary>
        /// Only an EquipementId appears here. returndbmlEquipementTree sends a collection of these
        /// next to a collection of the fuller dbmlEquipementTree rows.
        /// </summary>
        private int _EquipementId;
        [DataMember]
        public int EquipementId { get { return _EquipementId; } set { SetProperty(ref _EquipementId, value, "EquipementId"); } }
    }

    [DataContract]
    public partial class dbmlEquipementRate : DataContractBase
    {
        /// <summary>
        /// A rate for one EquipementId, keyed by EquipementRateId. Its date member is WefDate,
        /// cased differently from the WEFDate used in the commodity classes, so the two produce
        /// different element names.
        /// </summary>
        private int _EquipementId;
        [DataMember]
        public int EquipementId { get { return _EquipementId; } set { SetProperty(ref _EquipementId, value, "EquipementId"); } }

        private int _EquipementRateId;
        [DataMember]
        public int EquipementRateId { get { return _EquipementRateId; } set { SetProperty(ref _EquipementRateId, value, "EquipementRateId"); } }

        private decimal? _Rate;
        [DataMember]
        public decimal? Rate { get { return _Rate; } set { SetProperty(ref _Rate, value, "Rate"); } }

        private DateTime? _WefDate;
        [DataMember]
        public DateTime? WefDate { get { return _WefDate; } set { SetProperty(ref _WefDate, value, "WefDate"); } }
    }

    [DataContract]
    public partial class dbmlEquipementTree : DataContractBase
    {
        /// <summary>
        /// Each row names its parent through ParentEquipementId and carries an optional LevelNo and
        /// SrNo. Nothing in this class checks that the parent id refers to another row or that
        /// LevelNo agrees with the depth the parent links imply.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// DbId and OfficeId are separate non-nullable ints. Each defaults to 0 when absent, and
        /// neither one is derived from the other here.
        /// </summary>
        private int _DbId;
        [DataMember]
        public int DbId { get { return _DbId; } set { SetProperty(ref _DbId, value, "DbId"); } }

        private string _EquipementCode;
        [DataMember]
        public string EquipementCode { get { return _EquipementCode; } set { SetProperty(ref _EquipementCode, value, "EquipementCode"); } }

        private int _EquipementId;
        [DataMember]
        public int EquipementId { get { return _EquipementId; } set { SetProperty(ref _EquipementId, value, "EquipementId"); } }

        private string _EquipementName;
        [DataMember]
        public string EquipementName { get { return _EquipementName; } set { SetProperty(ref _EquipementName, value, "EquipementName"); } }

        private int? _LevelNo;
        [DataMember]
        public int? LevelNo { get { return _LevelNo; } set { SetProperty(ref _LevelNo, value, "LevelNo"); } }

        private int _OfficeId;
        [DataMember]
        public int OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }

        /// <summary>
        /// Non-nullable, so a row without a parent cannot be expressed as null. If the member is
        /// omitted, it arrives as 0.
        /// </summary>
        private int _ParentEquipementId;
        [DataMember]
        public int ParentEquipementId { get { return _ParentEquipementId; } set { SetProperty(ref _ParentEquipementId, value, "ParentEquipementId"); } }

        private int? _SrNo;
        [DataMember]
        public int? SrNo { get { return _SrNo; } set { SetProperty(ref _SrNo, value, "SrNo"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }

        /// <summary>
        /// An optional int. This class does not limit it to any range, so any int value or null
        /// passes through unchanged.
        /// </summary>
        private int? _ValidMonth;
        [DataMember]
        public int? ValidMonth { get { return _ValidMonth; } set { SetProperty(ref _ValidMonth, value, "ValidMonth"); } }
    }

    [DataContract]
    public partial class dbmlGasAgency : DataContractBase
    {
        /// <summary>
        /// Holds a GasCompanyId, the same member name that keys dbmlGasCompany. LandlineNo and
        /// MobileNo are strings, so leading zeros and separators survive serialization untouched.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private string _GasAgency;
        [DataMember]
        public string GasAgency { get { return _GasAgency; } set { SetProperty(ref _GasAgency, value, "GasAgency"); } }

        private string _GasAgencyAddress;
        [DataMember]
        public string GasAgencyAddress { get { return _GasAgencyAddress; } set { SetProperty(ref _GasAgencyAddress, value, "GasAgencyAddress"); } }

        private string _GasAgencyCode;
        [DataMember]
        public string GasAgencyCode { get { return _GasAgencyCode; } set { SetProperty(ref _GasAgencyCode, value, "GasAgencyCode"); } }

        private int _GasAgencyId;
        [DataMember]
        public int GasAgencyId { get { return _GasAgencyId; } set { SetProperty(ref _GasAgencyId, value, "GasAgencyId"); } }

        private int _GasCompanyId;
        [DataMember]
        public int GasCompanyId { get { return _GasCompanyId; } set { SetProperty(ref _GasCompanyId, value, "GasCompanyId"); } }

        private string _LandlineNo;
        [DataMember]
        public string LandlineNo { get { return _LandlineNo; } set { SetProperty(ref _LandlineNo, value, "LandlineNo"); } }

        private string _MobileNo;
        [DataMember]
        public string MobileNo { get { return _MobileNo; } set { SetProperty(ref _MobileNo, value, "MobileNo"); } }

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
    public partial class dbmlGasCompany : DataContractBase
    {
        /// <summary>
        /// A name and a GasCompanyId, plus the shared create, update and RecordMode members.
        /// dbmlGasAgency rows carry the same GasCompanyId member.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private string _GasCompany;
        [DataMember]
        public string GasCompany { get { return _GasCompany; } set { SetProperty(ref _GasCompany, value, "GasCompany"); } }

        private int _GasCompanyId;
        [DataMember]
        public int GasCompanyId { get { return _GasCompanyId; } set { SetProperty(ref _GasCompanyId, value, "GasCompanyId"); } }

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
    public partial class dbmlGodown : DataContractBase
    {
        /// <summary>
        /// Only a code, an id and a name. dbmlGodownOpening carries a member of the same name,
        /// GodownId.
        /// </summary>
        private string _Code;
        [DataMember]
        public string Code { get { return _Code; } set { SetProperty(ref _Code, value, "Code"); } }

        private int _GodownId;
        [DataMember]
        public int GodownId { get { return _GodownId; } set { SetProperty(ref _GodownId, value, "GodownId"); } }

        private string _GodownName;
        [DataMember]
        public string GodownName { get { return _GodownName; } set { SetProperty(ref _GodownName, value, "GodownName"); } }
    }

    [DataContract]
    public partial class dbmlGodownOpening : DataContractBase
    {
        /// <summary>
        /// A row keyed by GodownOpeningId and scoped by GodownId, CommodityId, CategoryId,
        /// SchemeId, AllocationTypeId and UOMId, all non-nullable. This class computes nothing
        /// between Balance, QuantityIn and QuantityOut. For example, Balance 10 with QuantityIn 5
        /// and QuantityOut 2 is stored and sent exactly as given, not recalculated.
        /// </summary>
        private int _AllocationTypeId;
        [DataMember]
        public int AllocationTypeId { get { return _AllocationTypeId; } set { SetProperty(ref _AllocationTypeId, value, "AllocationTypeId"); } }

        private decimal? _Balance;
        [DataMember]
        public decimal? Balance { get { return _Balance; } set { SetProperty(ref _Balance, value, "Balance"); } }

        private int _CategoryId;
        [DataMember]
        public int CategoryId { get { return _CategoryId; } set { SetProperty(ref _CategoryId, value, "CategoryId"); } }

        private int _CommodityId;
        [DataMember]
        public int CommodityId { get { return _CommodityId; } set { SetProperty(ref _CommodityId, value, "CommodityId"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// Named Date and typed DateTime?. It serializes as an element called Date, separate from
        /// CreateDate and UpdateDate.
        /// </summary>
        private DateTime? _Date;
        [DataMember]
        public DateTime? Date { get { return _Date; } set { SetProperty(ref _Date, value, "Date"); } }

        private int _GodownId;
        [DataMember]
        public int GodownId { get { return _GodownId; } set { SetProperty(ref _GodownId, value, "GodownId"); } }

        private int _GodownOpeningId;
        [DataMember]
        public int GodownOpeningId { get { return _GodownOpeningId; } set { SetProperty(ref _GodownOpeningId, value, "GodownOpeningId"); } }

        private decimal? _QuantityIn;
        [DataMember]
        public decimal? QuantityIn { get { return _QuantityIn; } set { SetProperty(ref _QuantityIn, value, "QuantityIn"); } }

        private decimal? _QuantityOut;
        [DataMember]
        public decimal? QuantityOut { get { return _QuantityOut; } set { SetProperty(ref _QuantityOut, value, "QuantityOut"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private int _SchemeId;
        [DataMember]
        public int SchemeId { get { return _SchemeId; } set { SetProperty(ref _SchemeId, value, "SchemeId"); } }

        /// <summary>
        /// Unlike the unit ids on dbmlCommodity, this one is non-nullable, so a row sent without a
        /// unit arrives as 0.
        /// </summary>
        private int _UOMId;
        [DataMember]
        public int UOMId { get { return _UOMId; } set { SetProperty(ref _UOMId, value, "UOMId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlSchemeCategoryView : DataContractBase
    {
        /// <summary>
        /// Mirrors dbmlCommodityCategory member for member. Changing a name or type in one class
        /// without the other makes the two shapes diverge on the wire.
        /// </summary>
        private string _Category;
        [DataMember]
        public string Category { get { return _Category; } set { SetProperty(ref _Category, value, "Category"); } }

        private int _CategoryId;
        [DataMember]
        public int CategoryId { get { return _CategoryId; } set { SetProperty(ref _CategoryId, value, "CategoryId"); } }

        private int _SchemeTypeId;
        [DataMember]
        public int SchemeTypeId { get { return _SchemeTypeId; } set { SetProperty(ref _SchemeTypeId, value, "SchemeTypeId"); } }
    }

    [DataContract]
    public partial class dbmlUOM : DataContractBase
    {
        /// <summary>
        /// UOMdecimal is a bool?, so it has three states: true, false and null. Code reading it
        /// must decide how null is treated rather than assume false.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private string _UOM;
        [DataMember]
        public string UOM { get { return _UOM; } set { SetProperty(ref _UOM, value, "UOM"); } }

        private bool? _UOMdecimal;
        [DataMember]
        public bool? UOMdecimal { get { return _UOMdecimal; } set { SetProperty(ref _UOMdecimal, value, "UOMdecimal"); } }

        private int _UOMId;
        [DataMember]
        public int UOMId { get { return _UOMId; } set { SetProperty(ref _UOMId, value, "UOMId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }

        /// <summary>
        /// An optional int carried as-is. Nothing in this class reads it or derives other values
        /// from it.
        /// </summary>
        private int? _ZZLinkRecord;
        [DataMember]
        public int? ZZLinkRecord { get { return _ZZLinkRecord; } set { SetProperty(ref _ZZLinkRecord, value, "ZZLinkRecord"); } }
    }

    [DataContract]
    public partial class dbmlUOMConversion : DataContractBase
    {
        /// <summary>
        /// Holds a FromUOMId, a ToUOMId and a decimal? ConversionFactor, and does no arithmetic
        /// itself. Because the factor is nullable, a lifted operation such as 12m *
        /// ConversionFactor yields null when the factor is null, so callers must handle that case
        /// before using the result.
        /// </summary>
        private decimal? _ConversionFactor;
        [DataMember]
        public decimal? ConversionFactor { get { return _ConversionFactor; } set { SetProperty(ref _ConversionFactor, value, "ConversionFactor"); } }

        private int? _ConversionTypePropId;
        [DataMember]
        public int? ConversionTypePropId { get { return _ConversionTypePropId; } set { SetProperty(ref _ConversionTypePropId, value, "ConversionTypePropId"); } }

        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private int _FromUOMId;
        [DataMember]
        public int FromUOMId { get { return _FromUOMId; } set { SetProperty(ref _FromUOMId, value, "FromUOMId"); } }

        private int _ToUOMId;
        [DataMember]
        public int ToUOMId { get { return _ToUOMId; } set { SetProperty(ref _ToUOMId, value, "ToUOMId"); } }

        private int _UomConversionId;
        [DataMember]
        public int UomConversionId { get { return _UomConversionId; } set { SetProperty(ref _UomConversionId, value, "UomConversionId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class returndbmlActiveFPS
    {
        /// <summary>
        /// The wrapper classes use auto-properties and do not derive from DataContractBase, so
        /// setting these members does not go through SetProperty. With no initializer, a collection
        /// is null whenever the sender omits it, not empty.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlActiveHeaderView> objdbmlActiveHeaderView { get; set; }

        /// <summary>
        /// Most wrappers name their status member objdbmlStatus, and that name is the element the
        /// other side must use.
        /// </summary>
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlBPEquipementLink
    {
        /// <summary>
        /// Holds dbmlBPEquipementLink items, the single-member link class, not
        /// dbmlBPEquipementLinkView.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlBPEquipementLink> objdbmlBPEquipementLink { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlBank
    {
        /// <summary>
        /// A list of bank records paired with a status. Either member may be null after
        /// deserialization if it was not sent.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlBank> objdbmlBank { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlBankBranch
    {
        /// <summary>
        /// Holds dbmlBankBranch items. A branch's BankId can be matched against BankId values from
        /// a returndbmlBank response.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlBankBranch> objdbmlBankBranch { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlCommodity
    {
        /// <summary>
        /// Holds dbmlCommodity items, each with its own optional unit ids.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlCommodity> objdbmlCommodity { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlCommodityCategory
    {
        /// <summary>
        /// One of only two wrappers with two collections. This one carries both category shapes,
        /// and each list can be present, null or empty independently.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlCommodityCategory> objdbmlCommodityCategory { get; set; }

        [DataMember]
        public ObservableCollection<dbmlSchemeCategoryView> objdbmlSchemeCategoryView { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlCommodityRate
    {
        /// <summary>
        /// The only member is the collection. This wrapper has no status member, so a caller
        /// receives no dbmlStatus alongside the rates.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlCommodityRate> objdbmlCommodityRate { get; set; }
    }

    [DataContract]
    public partial class returndbmlCommodityRebate
    {
        /// <summary>
        /// Holds dbmlCommodityRebate rows, whose WEFDate is non-nullable, unlike the rate rows.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlCommodityRebate> objdbmlCommodityRebate { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlEquipementRate
    {
        /// <summary>
        /// Holds dbmlEquipementRate rows, whose date member is WefDate.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlEquipementRate> objdbmlEquipementRate { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlEquipementTree
    {
        /// <summary>
        /// A list of the single-member dbmlEquipement records, sent next to the tree rows in the
        /// same response.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlEquipement> objdbmlEquipement { get; set; }

        /// <summary>
        /// Tree rows link to each other through ParentEquipementId. The collection itself keeps
        /// whatever order the sender used.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlEquipementTree> objdbmlEquipementTree { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlGasAgency
    {
        /// <summary>
        /// Like returndbmlCommodityRate, it has no status member, only the collection of agencies.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlGasAgency> objdbmlGasAgency { get; set; }
    }

    [DataContract]
    public partial class returndbmlGasCompany
    {
        /// <summary>
        /// Holds dbmlGasCompany rows, whose GasCompanyId can be matched against the agencies'
        /// GasCompanyId.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlGasCompany> objdbmlGasCompany { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlGodownOpening
    {
        /// <summary>
        /// Status and listGodownOpening do not follow the objdbml naming the other wrappers use.
        /// Their element names are exactly Status and listGodownOpening, and the other side must
        /// use those names.
        /// </summary>
        [DataMember]
        public dbmlStatus Status { get; set; }

        [DataMember]
        public ObservableCollection<dbmlGodownOpening> listGodownOpening { get; set; }
    }

    [DataContract]
    public partial class returndbmlUOM
    {
        /// <summary>
        /// Declares the status member before the collection, the reverse of most wrappers. Without
        /// an Order on either DataMember, the declaration order does not decide the order on the
        /// wire.
        /// </summary>
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }

        [DataMember]
        public ObservableCollection<dbmlUOM> objdbmlUOM { get; set; }
    }

    [DataContract]
    public partial class returndbmlUOMConversion
    {
        /// <summary>
        /// Status for a returned list of conversion rows.
        /// </summary>
        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }

        /// <summary>
        /// Holds dbmlUOMConversion rows. Each row's FromUOMId and ToUOMId can be matched against
        /// UOMId values from a returndbmlUOM response.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlUOMConversion> objdbmlUOMConversion { get; set; }
    }
}
