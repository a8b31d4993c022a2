// Replacement for the back-end WCF service: operations of the ICDS screens not answered yet. They move out of
// this file as they are implemented; the file goes once all of them are.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        public returndbmlFAQ FAQDelete(int faqId, int propertyId)
        {
            throw new NotSupportedException("FAQDelete is not served yet.");
        }

        public returndbmlFAQ FAQEdit(dbmlFAQ objdbmlFAQ)
        {
            throw new NotSupportedException("FAQEdit is not served yet.");
        }

        public returndbmlFAQ FAQGetByGrivancePropId(int grivancePropId)
        {
            throw new NotSupportedException("FAQGetByGrivancePropId is not served yet.");
        }

        public returndbmlFAQ FAQInsert(dbmlFAQ objdbmlFAQ)
        {
            throw new NotSupportedException("FAQInsert is not served yet.");
        }

        public returndbmlGrievance GrievanceDelete(int grievanceId, int propertyId)
        {
            throw new NotSupportedException("GrievanceDelete is not served yet.");
        }

        public returndbmlGrievance GrievanceEdit(dbmlGrievance objdbmlGrievance)
        {
            throw new NotSupportedException("GrievanceEdit is not served yet.");
        }

        public returndbmlGrievance GrievanceGetByRaisedId(int raisedId)
        {
            throw new NotSupportedException("GrievanceGetByRaisedId is not served yet.");
        }

        public returndbmlGrievance GrievanceInsert(dbmlGrievance objdbmlGrievance)
        {
            throw new NotSupportedException("GrievanceInsert is not served yet.");
        }

        public returndbmlStatus ICDSContractorEdit(dbmlICDSContractor objdbmlICDSContractor)
        {
            throw new NotSupportedException("ICDSContractorEdit is not served yet.");
        }

        public returndbmlICDSContractor ICDSContractorGetAll()
        {
            throw new NotSupportedException("ICDSContractorGetAll is not served yet.");
        }

        public returndbmlStatus ICDSContractorInsert(dbmlICDSContractor objdbmlICDSContractor)
        {
            throw new NotSupportedException("ICDSContractorInsert is not served yet.");
        }

        public returndbmlStatus ICDSContractorLogicalDeleteByICDSContractorId(int icdsContractorId)
        {
            throw new NotSupportedException("ICDSContractorLogicalDeleteByICDSContractorId is not served yet.");
        }

        public returndbmlICDSOffice ICDSOfficeContractorLinkGetByICDSOfficeId(int icdsOfficeId)
        {
            throw new NotSupportedException("ICDSOfficeContractorLinkGetByICDSOfficeId is not served yet.");
        }

        public returndbmlStatus ICDSOfficeContractorLinkInsert(dbmlICDSOfficeContractorLink objdbmlICDSOfficeContractorLink)
        {
            throw new NotSupportedException("ICDSOfficeContractorLinkInsert is not served yet.");
        }

        public returndbmlStatus ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkId(int icdsOfficeContractorLinkId)
        {
            throw new NotSupportedException("ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkId is not served yet.");
        }

        public returndbmlStatus ICDSOfficeDelete(int icdsOfficeId)
        {
            throw new NotSupportedException("ICDSOfficeDelete is not served yet.");
        }

        public returndbmlICDSOffice ICDSOfficeEdit(returndbmlICDSOffice objreturndbmlICDSOffice)
        {
            throw new NotSupportedException("ICDSOfficeEdit is not served yet.");
        }

        public returndbmlICDSOffice ICDSOfficeGetAll()
        {
            throw new NotSupportedException("ICDSOfficeGetAll is not served yet.");
        }

        public returndbmlICDSOffice ICDSOfficeGetByICDSOfficeId(int icdsOfficeId)
        {
            throw new NotSupportedException("ICDSOfficeGetByICDSOfficeId is not served yet.");
        }

        public returndbmlICDSOffice ICDSOfficeInsert(returndbmlICDSOffice objreturndbmlICDSOffice)
        {
            throw new NotSupportedException("ICDSOfficeInsert is not served yet.");
        }
    }
}
