// Replacement for the back-end WCF service: the reference rows the client cannot create, under the ids that
// CommonHardCodeFunctions hands out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Common;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        /// <summary>Menu groups: the screens hang under one of them.</summary>
        private const int MastersMenuBPId = 1000;

        /// <summary>Every screen the module registers, each reached through one business process of its own.</summary>
        private static readonly string[] ScreenViewNames =
        {
            "OpeningStockView", "AreaMasterView", "CommodityRebateView", "NewDistrictView", "VillageTownView", "TehsilView",
            "OccupationView", "MasterCollectionView", "OfficeView", "ModificationTypeView", "UserView", "RoleView",
            "RoleRightsView", "DocumentTypeLinkView", "CommodityView", "VendorView", "GodownMasterView",
            "CommodityRateMasterView", "CommodityInstitutionGroupView", "BankBranchView", "GasCompanyAgencyView",
            "UOMConversionView", "SchemeCategoryView", "ElementView", "DefineDDOOfficesView", "DefineContractorsView",
            "DefineSchoolsView", "ContractorSchoolLinkView", "DefineICDSOfficeView", "DefineICDSContractorView",
            "componentMaskView", "BPAddTypePropertyLinkView", "OfficeContractorView", "EquipmentView",
            "DistributorCompanyView", "DistributorCompanyToFPSLinkView", "EquipmentBPLinkView", "DepartmentView",
            "DesignationView", "EmployeeView", "DistributionMatrixView", "DRDAView", "SqlQueryView",
            "DaysConfigurationView", "HolidayView", "EscalationMatrixView", "GrievanceTypeView", "FAQView",
            "MDMContractorSchoolLinkView", "KYRDataSeedingView", "AadhaarNoVerifyView", "WMReceiptJumpingView",
            "ChangePasswordView", "MISReportView", "BusinessProcessView", "PropertyView", "SecurityParameterView",
            "WorkFlowView", "DBBackupView"
        };

        /// <summary>Screens of the supply chain: they hang under the parent process that equipment links list.</summary>
        private static readonly string[] SupplyViewNames =
        {
            "OpeningStockView", "CommodityRebateView", "CommodityView", "VendorView", "GodownMasterView",
            "CommodityRateMasterView", "CommodityInstitutionGroupView", "DistributorCompanyView",
            "DistributorCompanyToFPSLinkView", "DistributionMatrixView", "WMReceiptJumpingView"
        };

        /// <summary>Screens whose view models test their business process id against a fixed number.</summary>
        private static readonly Dictionary<string, int> FixedBPIds = new Dictionary<string, int>
        {
            { "DefineDDOOfficesView", 1143 },
            { "ContractorSchoolLinkView", 1144 },
            { "DefineICDSContractorView", 1148 }
        };

        private void Seed()
        {
            State.Seed(new dbmlState { StateId = CommonHardCodeFunctions.GetStateId(), State = "Sample State", StateHindi = "नमूना राज्य" });

            SeedPropertyType(CommonHardCodeFunctions.GetOfficeTypePropertyTypeId(), "OfficeType", new[] { 101, 102, 103 }, new[] { "Head Office", "DFSO", "AFSO" });
            SeedPropertyType(CommonHardCodeFunctions.GetHolidayPropertiesTypeId(), "Holiday", new[] { 200, 201 }, new[] { "Calendar Year", "Financial Year" });
            SeedPropertyType(CommonHardCodeFunctions.GetMenuTypePropertiesTypeId(), "MenuType", new[] { 104, 105 }, new[] { "Master", "System" });
            SeedPropertyType(CommonHardCodeFunctions.GetRaisedByPropertyTypeId(), "RaisedBy", new[] { 106, 107 }, new[] { "Beneficiary", "Fair Price Shop" });
            SeedPropertyType(54, "UOMConversionType", new[] { 108, 109 }, new[] { "Multiply", "Divide" });
            SeedPropertyType(CommonHardCodeFunctions.GetAddressTypePropertyTypeId(), "AddressType", new[] { 110, 111 }, new[] { "Present Address", "Permanent Address" });
            SeedPropertyType(56, "AddType", new[] { 112, 113 }, new[] { "New", "Modification" });
            SeedPropertyType(57, "SchemeCategory", new[] { 114, 115, 116 }, new[] { "APL", "BPL", "AAY" });
            SeedPropertyType(58, "AllocationType", new[] { 117, 118 }, new[] { "Regular", "Additional" });
            SeedPropertyType(59, "VillageTown", new[] { 119, 120 }, new[] { "Village", "Town" });
            SeedPropertyType(60, "Security", new[] { 121, 122, 123, 124 }, new[] { "Add", "Edit", "Delete", "View" });

            SeedBusinessProcess(MastersMenuBPId, "Masters", null, null);
            SeedBusinessProcess(CommonHardCodeFunctions.GetParentBPId(), "Supply", null, null);
            int intBPId = 1;
            foreach (string strViewName in ScreenViewNames)
            {
                int intParentId = SupplyViewNames.Contains(strViewName) ? CommonHardCodeFunctions.GetParentBPId() : MastersMenuBPId;
                int intFixedId;
                SeedBusinessProcess(FixedBPIds.TryGetValue(strViewName, out intFixedId) ? intFixedId : intBPId, Title(strViewName), strViewName, intParentId);
                intBPId++;
            }
            SeedBusinessProcess(CommonHardCodeFunctions.GetMasterCollectionBPId(), "Master Collection", "MasterCollectionView", MastersMenuBPId);
            SeedBusinessProcess(CommonHardCodeFunctions.GetMediumMasterCollectionBPId(), "School Medium", "MasterCollectionView", MastersMenuBPId);
            SeedBusinessProcess(CommonHardCodeFunctions.GetOccupationTypeId(), "Occupation", "MasterCollectionView", MastersMenuBPId);
            SeedBusinessProcess(CommonHardCodeFunctions.GetAgainstSurrenderBPId(), "Contractor School Link Against Surrender", "MDMContractorSchoolLinkView", MastersMenuBPId);

            SeedSchemeCategory(1, "APL", 114);
            SeedSchemeCategory(2, "BPL", 115);
            SeedSchemeCategory(3, "AAY", 116);

            Designation.Seed(new dbmlDesignation { DesignationId = CommonHardCodeFunctions.GetDesignationId(), DesignationCode = "DSO", DesignationName = "District Supply Officer", DbId = 1, UpdateId = 1, UpdateDate = DateTime.Today });
            UserGroup.Seed(new dbmlUserGroup { UserGroupId = 1, GroupName = "Administrator", LevelNo = 1, SrNo = 1 });
            User.Seed(new dbmlUser { UserId = 1, UserName = "Administrator", LoginId = "admin", Password = "Admin@123", UserGroupId = 1 });
        }

        /// <summary>A scheme category and its rate category, one of the properties of type 57.</summary>
        private void SeedSchemeCategory(int intSchemeCategoryId, string strSchemeCategory, int intRateCategoryId)
        {
            SchemeCategory.Seed(new dbmlSchemeCategory { SchemeCategoryId = intSchemeCategoryId, SchemeCategory = strSchemeCategory, RateCategoryId = intRateCategoryId });
        }

        private void SeedPropertyType(int intPropertyTypeId, string strPropertyType, int[] propertyIds, string[] properties)
        {
            for (int i = 0; i < propertyIds.Length; i++)
            {
                Properties.Seed(new dbmlProperties { PropertyId = propertyIds[i], Property = properties[i], PropertyTypeId = intPropertyTypeId, PropertyType = strPropertyType, UpdateDate = DateTime.Today });
            }
        }

        private void SeedBusinessProcess(int intBusinessProcessId, string strName, string strViewName, int? intParentId)
        {
            BusinessProcess.Seed(new dbmlBusinessProcess
            {
                BusinessProcessId = intBusinessProcessId,
                BusinessProcessName = strName,
                ViewName = strViewName,
                ViewTitle = strName,
                TabTitle = strName,
                PageTitle = strName,
                ParentBusinessProcessId = intParentId,
                LevelNo = intParentId == null ? 1 : 2,
                BPSrNo = intBusinessProcessId,
                MenuTypeId = 104,
                UpdateId = 1,
                UpdateDate = DateTime.Today
            });
        }

        /// <summary>"DefineDDOOfficesView" becomes "Define DDO Offices".</summary>
        private static string Title(string strViewName)
        {
            string strName = Regex.Replace(strViewName, "View$", string.Empty);
            strName = char.ToUpper(strName[0]) + strName.Substring(1);
            return Regex.Replace(strName, "(?<=[a-z])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }
    }
}
