/*
 * Declares the completed-event-args types for FAQs, grievances, ICDS offices and contractors, and
 * the mid-day-meal DDO, school and contractor records. Every class has an empty body deriving from
 * ServiceCompletedEventArgs<T>. Renaming or adding one changes nothing at run time except which
 * result type its callbacks receive. An args type can be given to ServiceCall.Async only together
 * with a service operation whose return type is exactly T; otherwise the generic constraint fails
 * at compile time.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    public class FAQDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlFAQ> { }

    public class FAQEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlFAQ> { }

    public class FAQGetByGrivancePropIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlFAQ> { }

    public class FAQInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlFAQ> { }

    public class GrievanceDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGrievance> { }

    public class GrievanceEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGrievance> { }

    public class GrievanceGetByRaisedIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGrievance> { }

    public class GrievanceInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGrievance> { }

    /// <summary>
    /// ICDS contractor edit, insert and logical delete report a returndbmlStatus, while
    /// ICDSContractorGetAll reports returndbmlICDSContractor.
    /// </summary>
    public class ICDSContractorEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class ICDSContractorGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlICDSContractor> { }

    public class ICDSContractorInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class ICDSContractorLogicalDeleteByICDSContractorIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    /// <summary>
    /// The ICDS office-contractor link args carry returndbmlICDSOffice, the same type as the ICDS
    /// office reads, rather than a link-specific result.
    /// </summary>
    public class ICDSOfficeContractorLinkGetByICDSOfficeIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlICDSOffice> { }

    public class ICDSOfficeContractorLinkInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlICDSOffice> { }

    public class ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlICDSOffice> { }

    public class ICDSOfficeGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlICDSOffice> { }

    public class ICDSOfficeGetByICDSOfficeIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlICDSOffice> { }

    public class MDMContractorGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMContractor> { }

    public class MDMContractorGetByMDMContractorIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMContractor> { }

    /// <summary>
    /// The MDM contractor-school link reads, its logical delete and the view listing carry
    /// returndbmlMDMContractorSchoolLink.
    /// </summary>
    public class MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMContractorSchoolLink> { }

    public class MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMContractorSchoolLink> { }

    public class MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMContractorSchoolLink> { }

    public class MDMContractorSchoolLinkViewGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMContractorSchoolLink> { }

    /// <summary>
    /// The DDO-contractor link read and insert carry returndbmlMDMDDO, the same type as the DDO
    /// reads.
    /// </summary>
    public class MDMDDOContractorLinkGetByMDMDDOIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMDDO> { }

    public class MDMDDOContractorLinkInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMDDO> { }

    public class MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMSchool> { }

    public class MDMDDOGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMDDO> { }

    public class MDMDDOGetByMDMDDOIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMDDO> { }

    public class MDMSchoolGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMSchool> { }

    public class MDMSchoolGetByDDOIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMSchool> { }

    public class MDMSchoolGetByMDMSchoolIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMDMSchool> { }
}
