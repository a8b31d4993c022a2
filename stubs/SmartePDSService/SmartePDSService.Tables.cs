// Replacement for the back-end WCF service: the tables, one per stored row type, keyed by their id.
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        private readonly Table<dbmlAddress> Address = new Table<dbmlAddress>("AddressId");
        private readonly Table<dbmlArea> Area = new Table<dbmlArea>("AreaId");
        private readonly Table<dbmlBank> Bank = new Table<dbmlBank>("BankId");
        private readonly Table<dbmlBankBranch> BankBranch = new Table<dbmlBankBranch>("BankBranchId");
        private readonly Table<dbmlBPElement> BPElement = new Table<dbmlBPElement>("BPElementId");
        private readonly Table<dbmlBPWFElementLink> BPWFElementLink = new Table<dbmlBPWFElementLink>("BPWFElementLinkId");
        private readonly Table<dbmlBusinessProcess> BusinessProcess = new Table<dbmlBusinessProcess>("BusinessProcessId");
        private readonly Table<dbmlCommodity> Commodity = new Table<dbmlCommodity>("CommodityId");
        private readonly Table<dbmlCommodityRate> CommodityRate = new Table<dbmlCommodityRate>("CommodityRateId");
        private readonly Table<dbmlCommodityRebate> CommodityRebate = new Table<dbmlCommodityRebate>("CommodityRebateId");
        private readonly Table<dbmlDaysConfiguration> DaysConfiguration = new Table<dbmlDaysConfiguration>("Id");
        private readonly Table<dbmlDepartment> Department = new Table<dbmlDepartment>("DepartmentId");
        private readonly Table<dbmlDesignation> Designation = new Table<dbmlDesignation>("DesignationId");
        private readonly Table<dbmlDistrict> District = new Table<dbmlDistrict>("DistrictId");
        private readonly Table<dbmlDocumentMaster> DocumentMaster = new Table<dbmlDocumentMaster>("DocumentId");
        private readonly Table<dbmlDocumentType> DocumentType = new Table<dbmlDocumentType>("DocumentTypeId");
        private readonly Table<dbmlDocumentTypeLink> DocumentTypeLink = new Table<dbmlDocumentTypeLink>("DocumentTypeLinkId");
        private readonly Table<dbmlDRDA> DRDA = new Table<dbmlDRDA>("DRDAId");
        private readonly Table<dbmlEmployee> Employee = new Table<dbmlEmployee>("EmployeeId");
        private readonly Table<dbmlEquipementRate> EquipementRate = new Table<dbmlEquipementRate>("EquipementRateId");
        private readonly Table<dbmlEquipementTree> EquipementTree = new Table<dbmlEquipementTree>("EquipementId");
        private readonly Table<dbmlEscalationMatrix> EscalationMatrix = new Table<dbmlEscalationMatrix>("EscalationId");
        private readonly Table<dbmlFAQ> FAQ = new Table<dbmlFAQ>("FAQId");
        private readonly Table<dbmlGasAgency> GasAgency = new Table<dbmlGasAgency>("GasAgencyId");
        private readonly Table<dbmlGasCompany> GasCompany = new Table<dbmlGasCompany>("GasCompanyId");
        private readonly Table<dbmlGodown> Godown = new Table<dbmlGodown>("GodownId");
        private readonly Table<dbmlGodownOpening> GodownOpening = new Table<dbmlGodownOpening>("GodownOpeningId");
        private readonly Table<dbmlGrievance> Grievance = new Table<dbmlGrievance>("GrievanceId");
        private readonly Table<dbmlICDSContractor> ICDSContractor = new Table<dbmlICDSContractor>("ICDSContractorId");
        private readonly Table<dbmlICDSOffice> ICDSOffice = new Table<dbmlICDSOffice>("ICDSOfficeId");
        private readonly Table<dbmlICDSOfficeContractorLink> ICDSOfficeContractorLink = new Table<dbmlICDSOfficeContractorLink>("ICDSOfficeContractorLinkId");
        private readonly Table<dbmlMastersCollection> MastersCollection = new Table<dbmlMastersCollection>("MastersCollectionId");
        private readonly Table<dbmlMDMContractor> MDMContractor = new Table<dbmlMDMContractor>("MDMContractorId");
        private readonly Table<dbmlMDMContractorSchoolLink> MDMContractorSchoolLink = new Table<dbmlMDMContractorSchoolLink>("MDMContractorSchoolLinkId");
        private readonly Table<dbmlMDMDDO> MDMDDO = new Table<dbmlMDMDDO>("MDMDDOId");
        private readonly Table<dbmlMDMDDOContractorLink> MDMDDOContractorLink = new Table<dbmlMDMDDOContractorLink>("MDMDDOContractorLinkId");
        private readonly Table<dbmlMDMSchool> MDMSchool = new Table<dbmlMDMSchool>("MDMSchoolId");
        private readonly Table<dbmlModificationType> ModificationType = new Table<dbmlModificationType>("ModificationTypeId");
        private readonly Table<dbmlOffice> Office = new Table<dbmlOffice>("OfficeId");
        private readonly Table<dbmlProperties> Properties = new Table<dbmlProperties>("PropertyId");
        private readonly Table<dbmlSqlQuery> SqlQuery = new Table<dbmlSqlQuery>("SqlQueryId");
        private readonly Table<dbmlState> State = new Table<dbmlState>("StateId");
        private readonly Table<dbmlTehsil> Tehsil = new Table<dbmlTehsil>("TehsilId");
        private readonly Table<dbmlUOM> UOM = new Table<dbmlUOM>("UOMId");
        private readonly Table<dbmlUOMConversion> UOMConversion = new Table<dbmlUOMConversion>("UomConversionId");
        private readonly Table<dbmlUser> User = new Table<dbmlUser>("UserId");
        private readonly Table<dbmlUserGroup> UserGroup = new Table<dbmlUserGroup>("UserGroupId");
        private readonly Table<dbmlUserRights> UserRights = new Table<dbmlUserRights>("UserRightsId");
        private readonly Table<dbmlVillageTown> VillageTown = new Table<dbmlVillageTown>("VillageTownId");
        private readonly Table<dbmlWorkFlow> WorkFlow = new Table<dbmlWorkFlow>("WorkFlowId");
    }
}
