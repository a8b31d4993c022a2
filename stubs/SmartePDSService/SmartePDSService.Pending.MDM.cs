// Replacement for the back-end WCF service: operations of the MDM screens not answered yet. They move out of
// this file as they are implemented; the file goes once all of them are.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        public returndbmlMDMContractorSchoolLink GetContractorNameViewGetBySchoolIdContractorId(int schoolId, int contractorId)
        {
            throw new NotSupportedException("GetContractorNameViewGetBySchoolIdContractorId is not served yet.");
        }

        public returndbmlStatus MDMContractorDelete(int mdmContractorId)
        {
            throw new NotSupportedException("MDMContractorDelete is not served yet.");
        }

        public returndbmlMDMContractor MDMContractorEdit(returndbmlMDMContractor objreturndbmlMDMContractor)
        {
            throw new NotSupportedException("MDMContractorEdit is not served yet.");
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
