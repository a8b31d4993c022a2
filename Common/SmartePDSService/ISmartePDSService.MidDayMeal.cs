/*
 * Declares the mid-day meal, ICDS, FAQ and grievance operations of ISmartePDSService. ICDS
 * offices, mid-day meal contractors, DDOs, schools and contractor-school links are edited by
 * sending the whole return wrapper, such as returndbmlICDSOffice, and the reply comes back as that
 * same type. ICDS contractors, FAQs and grievances, and the insert of a contractor-school,
 * DDO-contractor or ICDS office-contractor link, take a single dbml entity instead. Records are
 * removed either by a Delete operation or by a LogicalDelete operation, and several of these
 * return a type other than the record they act on.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        /// <summary>
        /// FAQDelete and GrievanceDelete take a propertyId along with the record id, so the caller
        /// needs both.
        /// </summary>
        [OperationContract]
        returndbmlFAQ FAQDelete(int faqId, int propertyId);

        [OperationContract]
        returndbmlFAQ FAQEdit(dbmlFAQ objdbmlFAQ);

        [OperationContract]
        returndbmlFAQ FAQGetByGrivancePropId(int grivancePropId);

        [OperationContract]
        returndbmlFAQ FAQInsert(dbmlFAQ objdbmlFAQ);

        /// <summary>
        /// WCF publishes the full method name, including its leading Get, as the operation name.
        /// </summary>
        [OperationContract]
        returndbmlMDMContractorSchoolLink GetContractorNameViewGetBySchoolIdContractorId(int schoolId, int contractorId);

        [OperationContract]
        returndbmlGrievance GrievanceDelete(int grievanceId, int propertyId);

        [OperationContract]
        returndbmlGrievance GrievanceEdit(dbmlGrievance objdbmlGrievance);

        [OperationContract]
        returndbmlGrievance GrievanceGetByRaisedId(int raisedId);

        [OperationContract]
        returndbmlGrievance GrievanceInsert(dbmlGrievance objdbmlGrievance);

        [OperationContract]
        returndbmlStatus ICDSContractorEdit(dbmlICDSContractor objdbmlICDSContractor);

        [OperationContract]
        returndbmlICDSContractor ICDSContractorGetAll();

        [OperationContract]
        returndbmlStatus ICDSContractorInsert(dbmlICDSContractor objdbmlICDSContractor);

        /// <summary>
        /// ICDS contractors have only a logical delete, keyed by icdsContractorId, and it returns a
        /// status rather than the contractor list.
        /// </summary>
        [OperationContract]
        returndbmlStatus ICDSContractorLogicalDeleteByICDSContractorId(int icdsContractorId);

        [OperationContract]
        returndbmlICDSOffice ICDSOfficeContractorLinkGetByICDSOfficeId(int icdsOfficeId);

        [OperationContract]
        returndbmlStatus ICDSOfficeContractorLinkInsert(dbmlICDSOfficeContractorLink objdbmlICDSOfficeContractorLink);

        [OperationContract]
        returndbmlStatus ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkId(int icdsOfficeContractorLinkId);

        [OperationContract]
        returndbmlStatus ICDSOfficeDelete(int icdsOfficeId);

        /// <summary>
        /// Insert and edit take returndbmlICDSOffice rather than dbmlICDSOffice, so a request can
        /// carry everything that wrapper holds, and the reply uses the same type.
        /// </summary>
        [OperationContract]
        returndbmlICDSOffice ICDSOfficeEdit(returndbmlICDSOffice objreturndbmlICDSOffice);

        [OperationContract]
        returndbmlICDSOffice ICDSOfficeGetAll();

        [OperationContract]
        returndbmlICDSOffice ICDSOfficeGetByICDSOfficeId(int icdsOfficeId);

        [OperationContract]
        returndbmlICDSOffice ICDSOfficeInsert(returndbmlICDSOffice objreturndbmlICDSOffice);

        [OperationContract]
        returndbmlStatus MDMContractorDelete(int mdmContractorId);

        [OperationContract]
        returndbmlMDMContractor MDMContractorEdit(returndbmlMDMContractor objreturndbmlMDMContractor);

        [OperationContract]
        returndbmlMDMContractor MDMContractorGetAll();

        [OperationContract]
        returndbmlMDMContractor MDMContractorGetByMDMContractorId(int mdmContractorId);

        [OperationContract]
        returndbmlMDMContractor MDMContractorInsert(returndbmlMDMContractor objreturndbmlMDMContractor);

        [OperationContract]
        returndbmlStatus MDMContractorSchoolLinkDelete(int mdmContractorSchoolLinkId);

        [OperationContract]
        returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkEdit(returndbmlMDMContractorSchoolLink objreturndbmlMDMContractorSchoolLink);

        [OperationContract]
        returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId);

        [OperationContract]
        returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(int mdmddoId, int mdmContractorId);

        /// <summary>
        /// Insert takes a single dbmlMDMContractorSchoolLink and returns only returndbmlStatus,
        /// while edit takes and returns the full returndbmlMDMContractorSchoolLink wrapper.
        /// </summary>
        [OperationContract]
        returndbmlStatus MDMContractorSchoolLinkInsert(dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLink);

        /// <summary>
        /// The logical delete returns returndbmlMDMContractorSchoolLink, whereas
        /// MDMContractorSchoolLinkDelete returns only returndbmlStatus.
        /// </summary>
        [OperationContract]
        returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId);

        [OperationContract]
        returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkViewGetAll();

        [OperationContract]
        returndbmlMDMDDO MDMDDOContractorLinkGetByMDMDDOId(int mdmddoId);

        /// <summary>
        /// Inserting a DDO-contractor link returns returndbmlMDMDDO, and
        /// MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId returns returndbmlMDMSchool.
        /// Callers read each result through the type declared for it, not through a link wrapper.
        /// </summary>
        [OperationContract]
        returndbmlMDMDDO MDMDDOContractorLinkInsert(dbmlMDMDDOContractorLink objdbmlMDMDDOContractorLink);

        [OperationContract]
        returndbmlMDMSchool MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId(int mdmddoContractorLinkId);

        [OperationContract]
        returndbmlStatus MDMDDODelete(int mdmddoId);

        [OperationContract]
        returndbmlMDMDDO MDMDDOEdit(returndbmlMDMDDO objreturndbmlMDMDDO);

        [OperationContract]
        returndbmlMDMDDO MDMDDOGetAll();

        [OperationContract]
        returndbmlMDMDDO MDMDDOGetByMDMDDOId(int mdmddoId);

        [OperationContract]
        returndbmlMDMDDO MDMDDOInsert(returndbmlMDMDDO objreturndbmlMDMDDO);

        [OperationContract]
        returndbmlStatus MDMSchoolDelete(int mdmSchoolId);

        [OperationContract]
        returndbmlMDMSchool MDMSchoolEdit(returndbmlMDMSchool objreturndbmlMDMSchool);

        [OperationContract]
        returndbmlMDMSchool MDMSchoolGetAll();

        /// <summary>
        /// Schools can be fetched all at once, by DDO id or by school id, and all three calls
        /// return returndbmlMDMSchool.
        /// </summary>
        [OperationContract]
        returndbmlMDMSchool MDMSchoolGetByDDOId(int ddoId);

        [OperationContract]
        returndbmlMDMSchool MDMSchoolGetByMDMSchoolId(int mdmSchoolId);

        [OperationContract]
        returndbmlMDMSchool MDMSchoolInsert(returndbmlMDMSchool objreturndbmlMDMSchool);
    }
}
