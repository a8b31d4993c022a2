// Replacement for the back-end WCF service: operations of the SystemA screens not answered yet. They move out of
// this file as they are implemented; the file goes once all of them are.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        public returndbmlStatus BPElementDelete(int bpElementId)
        {
            throw new NotSupportedException("BPElementDelete is not served yet.");
        }

        public returndbmlStatus BPElementEdit(dbmlBPElement objdbmlBPElement)
        {
            throw new NotSupportedException("BPElementEdit is not served yet.");
        }

        public returndbmlStatus BPElementInsert(dbmlBPElement objdbmlBPElement)
        {
            throw new NotSupportedException("BPElementInsert is not served yet.");
        }

        public returndbmlBusinessProcess BusinessProcessDelete(int businessProcessId)
        {
            throw new NotSupportedException("BusinessProcessDelete is not served yet.");
        }

        public returndbmlBusinessProcess BusinessProcessEdit(dbmlBusinessProcess objdbmlBusinessProcess)
        {
            throw new NotSupportedException("BusinessProcessEdit is not served yet.");
        }

        public returndbmlBusinessProcess BusinessProcessGetAllForLookUp()
        {
            throw new NotSupportedException("BusinessProcessGetAllForLookUp is not served yet.");
        }

        public returndbmlBusinessProcess BusinessProcessInsert(dbmlBusinessProcess objdbmlBusinessProcess)
        {
            throw new NotSupportedException("BusinessProcessInsert is not served yet.");
        }

        public returndbmlProperties PropertiesDelete(int propertyId)
        {
            throw new NotSupportedException("PropertiesDelete is not served yet.");
        }

        public returndbmlProperties PropertiesEdit(dbmlProperties objdbmlProperties)
        {
            throw new NotSupportedException("PropertiesEdit is not served yet.");
        }

        public returndbmlProperties PropertiesGetAll()
        {
            throw new NotSupportedException("PropertiesGetAll is not served yet.");
        }

        public returndbmlProperties PropertiesInsert(dbmlProperties objdbmlProperties)
        {
            throw new NotSupportedException("PropertiesInsert is not served yet.");
        }

        public returndbmlProperties RightsPropertiesDelete(int businessProcessId, int workFlowId, int propertyId)
        {
            throw new NotSupportedException("RightsPropertiesDelete is not served yet.");
        }

        public returndbmlProperties RightsPropertiesInsert(int rightsPropertiesId, int businessProcessId, int workFlowId, int propertyId)
        {
            throw new NotSupportedException("RightsPropertiesInsert is not served yet.");
        }
    }
}
