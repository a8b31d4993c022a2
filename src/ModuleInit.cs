/*
 * Registers this module's services and screens with the Unity container when Prism loads the
 * module. Initialize first maps IDataService to one shared DataService. It then maps each screen
 * type under the object type, using a string key equal to its class name. Screens are created
 * later by resolving object with that key, so callers ask for the key string, not the type. The
 * region manager is received together with the container.
 */
using MasterModule.Services;
using MasterModule.Views;
using MasterModule.Views.SystemView;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Common;

namespace MasterModule
{
    public class ModuleInit : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// The container supplies both arguments when Prism constructs the module. They are kept
        /// for Initialize, which Prism calls after construction.
        /// </summary>
        public ModuleInit(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            #region Data Storage Methods

            // ContainerControlledLifetimeManager makes the container return the same DataService
            // instance each time IDataService is resolved, so every consumer that resolves it from
            // this container shares that one object and its state.
            _container.RegisterType<IDataService, DataService>(new ContainerControlledLifetimeManager());

            #endregion

            #region Register Views

            
            // Each view gets Unity's default transient lifetime, so every resolve with a key
            // builds a new view instance. The key must match exactly the string passed when
            // resolving. A mistyped key still compiles and only fails when that screen is
            // requested.
            _container.RegisterType<object, OpeningStockView>("OpeningStockView");
             _container.RegisterType<object, AreaMasterView>("AreaMasterView");
            _container.RegisterType<object, CommodityRebateView>("CommodityRebateView");
            _container.RegisterType<object, NewDistrictView>("NewDistrictView");
            _container.RegisterType<object, VillageTownView>("VillageTownView");
            _container.RegisterType<object, TehsilView>("TehsilView");
            _container.RegisterType<object, OccupationView>("OccupationView");
            _container.RegisterType<object, MasterCollectionView>("MasterCollectionView");
            _container.RegisterType<object, OfficeView>("OfficeView");
            
            // In Unity, registering the same key twice replaces the earlier mapping, so each key
            // in this list has to be distinct.
            _container.RegisterType<object, ModificationTypeView>("ModificationTypeView");
            _container.RegisterType<object, UserView>("UserView");
            _container.RegisterType<object, RoleView>("RoleView");

            _container.RegisterType<object, RoleRightsView>("RoleRightsView");
       
            _container.RegisterType<object, DocumentTypeLinkView>("DocumentTypeLinkView");

            //...Masters Form
            _container.RegisterType<object, CommodityView>("CommodityView");
            // These registrations differ only in type and key. The grouping comments have no
            // effect on how views are resolved.
            _container.RegisterType<object, VendorView>("VendorView");
            _container.RegisterType<object, GodownMasterView>("GodownMasterView");
            _container.RegisterType<object, CommodityRateMasterView>("CommodityRateMasterView");
            _container.RegisterType<object, CommodityInstitutionGroupView>("CommodityInstitutionGroupView");
            _container.RegisterType<object, BankBranchView>("BankBranchView");
            _container.RegisterType<object, GasCompanyAgencyView>("GasCompanyAgencyView");
            _container.RegisterType<object, UOMConversionView>("UOMConversionView");
            //....System
            _container.RegisterType<object, SchemeCategoryView>("SchemeCategoryView");
            _container.RegisterType<object, ElementView>("ElementView");
            _container.RegisterType<object, DefineDDOOfficesView>("DefineDDOOfficesView");
            _container.RegisterType<object, DefineContractorsView>("DefineContractorsView");
            _container.RegisterType<object, DefineSchoolsView>("DefineSchoolsView");
            _container.RegisterType<object, ContractorSchoolLinkView>("ContractorSchoolLinkView");
            _container.RegisterType<object, DefineICDSOfficeView>("DefineICDSOfficeView");
            _container.RegisterType<object, DefineICDSContractorView>("DefineICDSContractorView");
            // Keys are case-sensitive, so this one must be requested with its lowercase first
            // letter, matching the class name.
            _container.RegisterType<object, componentMaskView>("componentMaskView");
            _container.RegisterType<object, BPAddTypePropertyLinkView>("BPAddTypePropertyLinkView");
            _container.RegisterType<object, OfficeContractorView>("OfficeContractorView");
            _container.RegisterType<object, EquipmentView>("EquipmentView");
            _container.RegisterType<object, DistributorCompanyView>("DistributorCompanyView");
            _container.RegisterType<object, DistributorCompanyToFPSLinkView>("DistributorCompanyToFPSLinkView");
            _container.RegisterType<object, EquipmentBPLinkView>("EquipmentBPLinkView");
            _container.RegisterType<object, DepartmentView>("DepartmentView");
            _container.RegisterType<object, DesignationView>("DesignationView");
            _container.RegisterType<object, EmployeeView>("EmployeeView");
            

            // As with the others, the key is the class name written as a string. Renaming a view
            // class does not update its key.
            _container.RegisterType<object, DistributionMatrixView>("DistributionMatrixView");
            _container.RegisterType<object, DRDAView>("DRDAView");
            _container.RegisterType<object, SqlQueryView>("SqlQueryView");
            _container.RegisterType<object, DaysConfigurationView>("DaysConfigurationView");
            _container.RegisterType<object, HolidayView>("HolidayView");
            _container.RegisterType<object, EscalationMatrixView>("EscalationMatrixView");
            _container.RegisterType<object, GrievanceTypeView>("GrievanceTypeView");
            _container.RegisterType<object, FAQView>("FAQView");
            _container.RegisterType<object, MDMContractorSchoolLinkView>("MDMContractorSchoolLinkView");
            _container.RegisterType<object, KYRDataSeedingView>("KYRDataSeedingView");
            
           
            _container.RegisterType<object, AadhaarNoVerifyView>("AadhaarNoVerifyView");
            _container.RegisterType<object, WMReceiptJumpingView>("WMReceiptJumpingView");

            _container.RegisterType<object, ChangePasswordView>("ChangePasswordView");
            _container.RegisterType<object, MISReportView>("MISReportView");
            //....System

            _container.RegisterType<object, BusinessProcessView>("BusinessProcessView");
            _container.RegisterType<object, PropertyView>("PropertyView");



                        
            // The registrations do not depend on each other. A new screen can be added anywhere in
            // this list by following the same class-name key pattern.
            _container.RegisterType<object, SecurityParameterView>("SecurityParameterView");

            _container.RegisterType<object, WorkFlowView>("WorkFlowView");
            // This is the last registration. Nothing is resolved inside Initialize, so no screen
            // is constructed until something asks the container for its key.
            _container.RegisterType<object, DBBackupView>("DBBackupView");

            #endregion

        }
    }
}
