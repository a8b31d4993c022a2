// Replacement for the back-end WCF service: the MidDayMeal operations not answered yet. Each area's operations
// move out of this file as they are implemented; it goes once all of them are.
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

        public returndbmlMDMContractorSchoolLink GetContractorNameViewGetBySchoolIdContractorId(int schoolId, int contractorId)
        {
            throw new NotSupportedException("GetContractorNameViewGetBySchoolIdContractorId is not served yet.");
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

        public returndbmlStatus MDMContractorDelete(int mdmContractorId)
        {
            throw new NotSupportedException("MDMContractorDelete is not served yet.");
        }

        public returndbmlMDMContractor MDMContractorEdit(returndbmlMDMContractor objreturndbmlMDMContractor)
        {
            throw new NotSupportedException("MDMContractorEdit is not served yet.");
        }

        public returndbmlMDMContractor MDMContractorGetAll()
        {
            throw new NotSupportedException("MDMContractorGetAll is not served yet.");
        }

        public returndbmlMDMContractor MDMContractorGetByMDMContractorId(int mdmContractorId)
        {
            throw new NotSupportedException("MDMContractorGetByMDMContractorId is not served yet.");
        }

        public returndbmlMDMContractor MDMContractorInsert(returndbmlMDMContractor objreturndbmlMDMContractor)
        {
            throw new NotSupportedException("MDMContractorInsert is not served yet.");
        }

        public returndbmlStatus MDMContractorSchoolLinkDelete(int mdmContractorSchoolLinkId)
        {
            throw new NotSupportedException("MDMContractorSchoolLinkDelete is not served yet.");
        }

        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkEdit(returndbmlMDMContractorSchoolLink objreturndbmlMDMContractorSchoolLink)
        {
            throw new NotSupportedException("MDMContractorSchoolLinkEdit is not served yet.");
        }

        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId)
        {
            throw new NotSupportedException("MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId is not served yet.");
        }

        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(int mdmddoId, int mdmContractorId)
        {
            throw new NotSupportedException("MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId is not served yet.");
        }

        public returndbmlStatus MDMContractorSchoolLinkInsert(dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLink)
        {
            throw new NotSupportedException("MDMContractorSchoolLinkInsert is not served yet.");
        }

        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId)
        {
            throw new NotSupportedException("MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkId is not served yet.");
        }

        public returndbmlMDMDDO MDMDDOContractorLinkGetByMDMDDOId(int mdmddoId)
        {
            throw new NotSupportedException("MDMDDOContractorLinkGetByMDMDDOId is not served yet.");
        }

        public returndbmlMDMDDO MDMDDOContractorLinkInsert(dbmlMDMDDOContractorLink objdbmlMDMDDOContractorLink)
        {
            throw new NotSupportedException("MDMDDOContractorLinkInsert is not served yet.");
        }

        public returndbmlMDMSchool MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId(int mdmddoContractorLinkId)
        {
            throw new NotSupportedException("MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId is not served yet.");
        }

        public returndbmlStatus MDMDDODelete(int mdmddoId)
        {
            throw new NotSupportedException("MDMDDODelete is not served yet.");
        }

        public returndbmlMDMDDO MDMDDOEdit(returndbmlMDMDDO objreturndbmlMDMDDO)
        {
            throw new NotSupportedException("MDMDDOEdit is not served yet.");
        }

        public returndbmlMDMDDO MDMDDOGetAll()
        {
            throw new NotSupportedException("MDMDDOGetAll is not served yet.");
        }

        public returndbmlMDMDDO MDMDDOGetByMDMDDOId(int mdmddoId)
        {
            throw new NotSupportedException("MDMDDOGetByMDMDDOId is not served yet.");
        }

        public returndbmlMDMDDO MDMDDOInsert(returndbmlMDMDDO objreturndbmlMDMDDO)
        {
            throw new NotSupportedException("MDMDDOInsert is not served yet.");
        }

        public returndbmlStatus MDMSchoolDelete(int mdmSchoolId)
        {
            throw new NotSupportedException("MDMSchoolDelete is not served yet.");
        }

        public returndbmlMDMSchool MDMSchoolEdit(returndbmlMDMSchool objreturndbmlMDMSchool)
        {
            throw new NotSupportedException("MDMSchoolEdit is not served yet.");
        }

        public returndbmlMDMSchool MDMSchoolGetAll()
        {
            throw new NotSupportedException("MDMSchoolGetAll is not served yet.");
        }

        public returndbmlMDMSchool MDMSchoolGetByDDOId(int ddoId)
        {
            throw new NotSupportedException("MDMSchoolGetByDDOId is not served yet.");
        }

        public returndbmlMDMSchool MDMSchoolGetByMDMSchoolId(int mdmSchoolId)
        {
            throw new NotSupportedException("MDMSchoolGetByMDMSchoolId is not served yet.");
        }

        public returndbmlMDMSchool MDMSchoolInsert(returndbmlMDMSchool objreturndbmlMDMSchool)
        {
            throw new NotSupportedException("MDMSchoolInsert is not served yet.");
        }
    }
}
