// Replacement for the back-end WCF service: the operations that screens of several areas share, and the
// Department and Designation screens.
using System;
using System.Linq;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        /// <summary>Which security properties a business process grants at a step of its work flow.</summary>
        public class RightsProperty
        {
            public int RightsPropertiesId { get; set; }
            public int BusinessProcessId { get; set; }
            public int WorkFlowId { get; set; }
            public int PropertyId { get; set; }
        }

        private readonly Table<dbmlSchemeCategory> SchemeCategory = new Table<dbmlSchemeCategory>("SchemeCategoryId");
        private readonly Table<RightsProperty> RightsProperties = new Table<RightsProperty>("RightsPropertiesId");

        #region Department

        public returndbmlDepartment DepartmentGetAll()
        {
            return new returndbmlDepartment { objdbmlStatus = Ok(), objdbmlDepartment = Department.All() };
        }

        public returndbmlDepartment DepartmentInsert(dbmlDepartment objdbmlDepartment)
        {
            Department.Insert(objdbmlDepartment);
            return DepartmentGetAll();
        }

        public returndbmlDepartment DepartmentEdit(dbmlDepartment objdbmlDepartment)
        {
            if (!Department.Update(objdbmlDepartment))
            {
                return new returndbmlDepartment { objdbmlStatus = Fail("The department no longer exists.") };
            }
            return DepartmentGetAll();
        }

        public returndbmlDepartment DepartmentDelete(int departmentId)
        {
            if (Employee.Rows.Any(e => e.DepartmentId == departmentId))
            {
                return new returndbmlDepartment { objdbmlStatus = Referenced("Employee") };
            }
            if (!Department.Delete(departmentId))
            {
                return new returndbmlDepartment { objdbmlStatus = Fail("The department no longer exists.") };
            }
            return DepartmentGetAll();
        }

        #endregion

        #region Designation

        public returndbmlDesignation DesignationGetAll()
        {
            return new returndbmlDesignation { objdbmlStatus = Ok(), objdbmlDesignation = Designation.All() };
        }

        public returndbmlDesignation DesignationInsert(dbmlDesignation objdbmlDesignation)
        {
            Designation.Insert(objdbmlDesignation);
            return DesignationGetAll();
        }

        public returndbmlDesignation DesignationEdit(dbmlDesignation objdbmlDesignation)
        {
            if (!Designation.Update(objdbmlDesignation))
            {
                return new returndbmlDesignation { objdbmlStatus = Fail("The designation no longer exists.") };
            }
            return DesignationGetAll();
        }

        public returndbmlDesignation DesignationDelete(int designationId)
        {
            if (Employee.Rows.Any(e => e.DesignationId == designationId))
            {
                return new returndbmlDesignation { objdbmlStatus = Referenced("Employee") };
            }
            if (!Designation.Delete(designationId))
            {
                return new returndbmlDesignation { objdbmlStatus = Fail("The designation no longer exists.") };
            }
            return DesignationGetAll();
        }

        #endregion

        #region Shared lookups

        /// <summary>Users and states also serve the shell's sign-in.</summary>
        public returndbmlUser UserGetAll()
        {
            return new returndbmlUser { objdbmlStatus = Ok(), objdbmlUser = User.All() };
        }

        public returndbmlState StateGetAll()
        {
            return new returndbmlState { objdbmlStatus = Ok(), objdbmlState = State.All() };
        }

        public DateTime GetServerDate()
        {
            return DateTime.Now;
        }

        public returndbmlBusinessProcess BusinessProcessGetAll()
        {
            return new returndbmlBusinessProcess { objdbmlStatus = Ok(), objdbmlBusinessProcess = List(BusinessProcess.Rows.OrderBy(b => b.BPSrNo)) };
        }

        public returndbmlBPElement BPElementGetByBPId(int bpId)
        {
            return new returndbmlBPElement { objdbmlStatus = Ok(), objdbmlBPElement = BPElement.Where(e => e.BusinessProcessId == bpId) };
        }

        public returndbmlWorkFlow WorkFlowGetByBPId(int bpId)
        {
            return new returndbmlWorkFlow { objdbmlStatus = Ok(), objdbmlWorkFlow = List(WorkFlow.Rows.Where(w => w.BPId == bpId).OrderBy(w => w.Sequence)) };
        }

        public returndbmlMastersCollection MastersCollectionGetByBusinessProcessId(int businessProcessId)
        {
            return new returndbmlMastersCollection { objdbmlStatus = Ok(), objdbmlMastersCollection = MastersCollection.Where(m => m.BusinessProcessId == businessProcessId) };
        }

        public returndbmlOffice OfficeGetAll()
        {
            return new returndbmlOffice { objdbmlStatus = Ok(), objdbmlOffice = Office.All() };
        }

        public returndbmlProperties PropertiesGetByPropertyType(string propertyType)
        {
            return new returndbmlProperties { objdbmlStatus = Ok(), objdbmlProperties = Properties.Where(p => p.PropertyType == propertyType) };
        }

        public returndbmlProperties PropertiesGetByPropertyTypeId(int propertyTypeId)
        {
            return new returndbmlProperties { objdbmlStatus = Ok(), objdbmlProperties = Properties.Where(p => p.PropertyTypeId == propertyTypeId) };
        }

        /// <summary>The security properties granted to a business process at one step of its work flow.</summary>
        public returndbmlProperties RightsPropertiesGetByBusinessProcessIdWorkFlowId(int businessProcessId, int workFlowId)
        {
            var granted = RightsProperties.Rows.Where(r => r.BusinessProcessId == businessProcessId && r.WorkFlowId == workFlowId).Select(r => r.PropertyId).ToList();
            return new returndbmlProperties { objdbmlStatus = Ok(), objdbmlProperties = Properties.Where(p => granted.Contains(p.PropertyId)) };
        }

        public returndbmlMDMContractor MDMContractorGetAll()
        {
            return new returndbmlMDMContractor { objdbmlStatus = Ok(), objdbmlMDMContractor = MDMContractor.All() };
        }

        public returndbmlSchemeCategory SchemeCategoryGetAll()
        {
            return new returndbmlSchemeCategory { objdbmlStatus = Ok(), objdbmlSchemeCategory = SchemeCategory.All() };
        }

        #endregion
    }
}
