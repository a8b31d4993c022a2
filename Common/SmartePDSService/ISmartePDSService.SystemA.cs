/*
 * Declares the workflow delete, edit and insert operations of ISmartePDSService, each returning
 * the returndbmlWorkFlow wrapper.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        [OperationContract]
        returndbmlWorkFlow WorkFlowDelete(int workFlowId);

        [OperationContract]
        returndbmlWorkFlow WorkFlowEdit(dbmlWorkFlow objdbmlWorkFlow);

        [OperationContract]
        returndbmlWorkFlow WorkFlowInsert(dbmlWorkFlow objdbmlWorkFlow);
    }
}
