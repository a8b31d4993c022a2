/*
 * Declares the core operations of the ISmartePDSService WCF contract: business process and
 * workflow lookups, department and designation maintenance, offices, properties, scheme categories
 * and the server date. WCF exposes each [OperationContract] under its method name. Because the
 * interface is partial, all its declarations form one contract, so no two operations anywhere in
 * it can share a name.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        [OperationContract]
        returndbmlBPElement BPElementGetByBPId(int bpId);

        [OperationContract]
        returndbmlBusinessProcess BusinessProcessGetAll();

        [OperationContract]
        returndbmlDepartment DepartmentDelete(int departmentId);

        [OperationContract]
        returndbmlDepartment DepartmentEdit(dbmlDepartment objdbmlDepartment);

        [OperationContract]
        returndbmlDepartment DepartmentGetAll();

        [OperationContract]
        returndbmlDepartment DepartmentInsert(dbmlDepartment objdbmlDepartment);

        [OperationContract]
        returndbmlDesignation DesignationDelete(int designationId);

        [OperationContract]
        returndbmlDesignation DesignationEdit(dbmlDesignation objdbmlDesignation);

        [OperationContract]
        returndbmlDesignation DesignationGetAll();

        [OperationContract]
        returndbmlDesignation DesignationInsert(dbmlDesignation objdbmlDesignation);

        /// <summary>
        /// Returns a bare DateTime rather than a wrapper, so there is no dbmlStatus to inspect.
        /// </summary>
        [OperationContract]
        DateTime GetServerDate();

        [OperationContract]
        returndbmlMastersCollection MastersCollectionGetByBusinessProcessId(int businessProcessId);

        [OperationContract]
        returndbmlOffice OfficeGetAll();

        /// <summary>
        /// There are two property lookups: this one takes the property type as text, and the next
        /// takes its numeric id. Both return returndbmlProperties.
        /// </summary>
        [OperationContract]
        returndbmlProperties PropertiesGetByPropertyType(string propertyType);

        [OperationContract]
        returndbmlProperties PropertiesGetByPropertyTypeId(int propertyTypeId);

        [OperationContract]
        returndbmlProperties RightsPropertiesGetByBusinessProcessIdWorkFlowId(int businessProcessId, int workFlowId);

        [OperationContract]
        returndbmlSchemeCategory SchemeCategoryGetAll();

        [OperationContract]
        returndbmlWorkFlow WorkFlowGetByBPId(int bpId);
    }
}
