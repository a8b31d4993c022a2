/*
 * Declares and implements the master-data operations of the agent for business processes,
 * departments, designations, offices, properties, rights, scheme categories and workflows. Each
 * implementation only forwards its arguments into a lambda over the service. All members but
 * GetServerDate go through ServiceCall.Async with the caller's callback and return nothing, so the
 * result reaches the caller only through the completed event args, which ucPresentAddress's
 * handlers read from e.Result and its status. GetServerDate goes through ServiceCall.Sync and
 * returns its value directly. MasterWCFagent implements IMasterWCFagent, which declares the
 * members of every partial part.
 */
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial interface IMasterWCFagent
    {
        void BPElementGetByBPId(int bpId, EventHandler<BPElementGetByBPIdCompletedEventArgs> callback);
        void BusinessProcessGetAll(EventHandler<BusinessProcessGetAllCompletedEventArgs> callback);
        void DepartmentDelete(int departmentId, EventHandler<DepartmentDeleteCompletedEventArgs> callback);
        void DepartmentEdit(dbmlDepartment objdbmlDepartment, EventHandler<DepartmentEditCompletedEventArgs> callback);
        /// <summary>
        /// The GetAll members take no filter, only the callback.
        /// </summary>
        void DepartmentGetAll(EventHandler<DepartmentGetAllCompletedEventArgs> callback);
        void DepartmentInsert(dbmlDepartment objdbmlDepartment, EventHandler<DepartmentInsertCompletedEventArgs> callback);
        void DesignationDelete(int designationId, EventHandler<DesignationDeleteCompletedEventArgs> callback);
        void DesignationEdit(dbmlDesignation objdbmlDesignation, EventHandler<DesignationEditCompletedEventArgs> callback);
        void DesignationGetAll(EventHandler<DesignationGetAllCompletedEventArgs> callback);
        void DesignationInsert(dbmlDesignation objdbmlDesignation, EventHandler<DesignationInsertCompletedEventArgs> callback);
        /// <summary>
        /// The one member in this part that blocks and returns a value instead of taking a
        /// callback.
        /// </summary>
        DateTime GetServerDate();
        void MastersCollectionGetByBusinessProcessId(int businessProcessId, EventHandler<MastersCollectionGetByBusinessProcessIdCompletedEventArgs> callback);
        void OfficeGetAll(EventHandler<OfficeGetAllCompletedEventArgs> callback);
        /// <summary>
        /// Two lookups: one keyed by a property type name string, the other by its numeric id, such
        /// as 55 from GetAddressTypePropertyTypeId.
        /// </summary>
        void PropertiesGetByPropertyType(string propertyType, EventHandler<PropertiesGetByPropertyTypeCompletedEventArgs> callback);
        void PropertiesGetByPropertyTypeId(int propertyTypeId, EventHandler<PropertiesGetByPropertyTypeIdCompletedEventArgs> callback);
        /// <summary>
        /// Takes the business process and the workflow together; both ids go to the service in this
        /// order.
        /// </summary>
        void RightsPropertiesGetByBusinessProcessIdWorkFlowId(int businessProcessId, int workFlowId, EventHandler<RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompletedEventArgs> callback);
        void SchemeCategoryGetAll(EventHandler<SchemeCategoryGetAllCompletedEventArgs> callback);
        void WorkFlowGetByBPId(int bpId, EventHandler<WorkFlowGetByBPIdCompletedEventArgs> callback);
    }

    public partial class MasterWCFagent : IMasterWCFagent
    {
        public void BPElementGetByBPId(int bpId, EventHandler<BPElementGetByBPIdCompletedEventArgs> callback)
        {
            // The lambda captures bpId, and the call itself and its delivery to callback are left
            // to ServiceCall.Async.
            ServiceCall.Async(service => service.BPElementGetByBPId(bpId), callback);
        }

        public void BusinessProcessGetAll(EventHandler<BusinessProcessGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BusinessProcessGetAll(), callback);
        }

        public void DepartmentDelete(int departmentId, EventHandler<DepartmentDeleteCompletedEventArgs> callback)
        {
            // Delete sends only the id, while Edit and Insert send the whole row object.
            ServiceCall.Async(service => service.DepartmentDelete(departmentId), callback);
        }

        public void DepartmentEdit(dbmlDepartment objdbmlDepartment, EventHandler<DepartmentEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DepartmentEdit(objdbmlDepartment), callback);
        }

        public void DepartmentGetAll(EventHandler<DepartmentGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DepartmentGetAll(), callback);
        }

        public void DepartmentInsert(dbmlDepartment objdbmlDepartment, EventHandler<DepartmentInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DepartmentInsert(objdbmlDepartment), callback);
        }

        public void DesignationDelete(int designationId, EventHandler<DesignationDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DesignationDelete(designationId), callback);
        }

        public void DesignationEdit(dbmlDesignation objdbmlDesignation, EventHandler<DesignationEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DesignationEdit(objdbmlDesignation), callback);
        }

        public void DesignationGetAll(EventHandler<DesignationGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DesignationGetAll(), callback);
        }

        public void DesignationInsert(dbmlDesignation objdbmlDesignation, EventHandler<DesignationInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DesignationInsert(objdbmlDesignation), callback);
        }

        public DateTime GetServerDate()
        {
            // Blocks until the service replies; the DateTime is returned as the service gives it,
            // with no conversion here.
            return ServiceCall.Sync(service => service.GetServerDate());
        }

        public void MastersCollectionGetByBusinessProcessId(int businessProcessId, EventHandler<MastersCollectionGetByBusinessProcessIdCompletedEventArgs> callback)
        {
            // Takes a business process id, such as 1005 from GetMasterCollectionBPId, and reports
            // through callback like the other asynchronous members.
            ServiceCall.Async(service => service.MastersCollectionGetByBusinessProcessId(businessProcessId), callback);
        }

        public void OfficeGetAll(EventHandler<OfficeGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.OfficeGetAll(), callback);
        }

        public void PropertiesGetByPropertyType(string propertyType, EventHandler<PropertiesGetByPropertyTypeCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.PropertiesGetByPropertyType(propertyType), callback);
        }

        public void PropertiesGetByPropertyTypeId(int propertyTypeId, EventHandler<PropertiesGetByPropertyTypeIdCompletedEventArgs> callback)
        {
            // Passes the numeric property type id unchanged, for example 50 from
            // GetOfficeTypePropertyTypeId.
            ServiceCall.Async(service => service.PropertiesGetByPropertyTypeId(propertyTypeId), callback);
        }

        public void RightsPropertiesGetByBusinessProcessIdWorkFlowId(int businessProcessId, int workFlowId, EventHandler<RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompletedEventArgs> callback)
        {
            // The two ids are forwarded in the declared order, so swapping them would query a
            // different business process and workflow.
            ServiceCall.Async(service => service.RightsPropertiesGetByBusinessProcessIdWorkFlowId(businessProcessId, workFlowId), callback);
        }

        public void SchemeCategoryGetAll(EventHandler<SchemeCategoryGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.SchemeCategoryGetAll(), callback);
        }

        public void WorkFlowGetByBPId(int bpId, EventHandler<WorkFlowGetByBPIdCompletedEventArgs> callback)
        {
            // Follows the same forwarding pattern as BPElementGetByBPId and is keyed by the same
            // business process id.
            ServiceCall.Async(service => service.WorkFlowGetByBPId(bpId), callback);
        }
    }
}
