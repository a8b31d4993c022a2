/*
 * Exposes FAQ, grievance, ICDS contractor and office, and MDM contractor, school and DDO
 * operations by adding members to the partial IMasterWCFagent interface and to the MasterWCFagent
 * class that implements it. Every method wraps exactly one service operation in a lambda and
 * passes it to ServiceCall, which hands the lambda its service parameter. Methods that take an
 * EventHandler callback return void and use ServiceCall.Async, so any result can reach the caller
 * only through that callback. Methods without a callback use ServiceCall.Sync and return its value
 * directly. The class keeps no fields here, so no call depends on another having run first, and
 * any member added to the interface needs a matching public method in the class.
 */
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial interface IMasterWCFagent
    {
        void FAQDelete(int faqId, int propertyId, EventHandler<FAQDeleteCompletedEventArgs> callback);
        void FAQEdit(dbmlFAQ objdbmlFAQ, EventHandler<FAQEditCompletedEventArgs> callback);
        /// <summary>
        /// The member keeps the spelling Grivance, which the class method, the service operation
        /// and FAQGetByGrivancePropIdCompletedEventArgs all share; renaming it in only one of those
        /// places breaks compilation.
        /// </summary>
        void FAQGetByGrivancePropId(int grivancePropId, EventHandler<FAQGetByGrivancePropIdCompletedEventArgs> callback);
        void FAQInsert(dbmlFAQ objdbmlFAQ, EventHandler<FAQInsertCompletedEventArgs> callback);
        /// <summary>
        /// Returns a value instead of taking a callback, and its return type is the same
        /// returndbmlMDMContractorSchoolLink wrapper that MDMContractorSchoolLinkEdit returns, so
        /// callers can handle both results with the same code.
        /// </summary>
        returndbmlMDMContractorSchoolLink GetContractorNameViewGetBySchoolIdContractorId(int schoolId, int contractorId);
        void GrievanceDelete(int grievanceId, int propertyId, EventHandler<GrievanceDeleteCompletedEventArgs> callback);
        void GrievanceEdit(dbmlGrievance objdbmlGrievance, EventHandler<GrievanceEditCompletedEventArgs> callback);
        void GrievanceGetByRaisedId(int raisedId, EventHandler<GrievanceGetByRaisedIdCompletedEventArgs> callback);
        void GrievanceInsert(dbmlGrievance objdbmlGrievance, EventHandler<GrievanceInsertCompletedEventArgs> callback);
        void ICDSContractorEdit(dbmlICDSContractor objdbmlICDSContractor, EventHandler<ICDSContractorEditCompletedEventArgs> callback);
        void ICDSContractorGetAll(EventHandler<ICDSContractorGetAllCompletedEventArgs> callback);
        void ICDSContractorInsert(dbmlICDSContractor objdbmlICDSContractor, EventHandler<ICDSContractorInsertCompletedEventArgs> callback);
        void ICDSContractorLogicalDeleteByICDSContractorId(int icdsContractorId, EventHandler<ICDSContractorLogicalDeleteByICDSContractorIdCompletedEventArgs> callback);
        void ICDSOfficeContractorLinkGetByICDSOfficeId(int icdsOfficeId, EventHandler<ICDSOfficeContractorLinkGetByICDSOfficeIdCompletedEventArgs> callback);
        /// <summary>
        /// Inserting and logically deleting ICDS office-contractor links returns a returndbmlStatus
        /// directly, while reading those links by office (the member above) goes through a
        /// callback, so a caller that inserts and then re-reads mixes both styles.
        /// </summary>
        returndbmlStatus ICDSOfficeContractorLinkInsert(dbmlICDSOfficeContractorLink objdbmlICDSOfficeContractorLink);
        returndbmlStatus ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkId(int icdsOfficeContractorLinkId);
        returndbmlStatus ICDSOfficeDelete(int icdsOfficeId);
        /// <summary>
        /// ICDSOfficeEdit and ICDSOfficeInsert take and return the returndbmlICDSOffice wrapper
        /// itself, unlike ICDSContractorEdit and ICDSContractorInsert, which take a bare
        /// dbmlICDSContractor and report only through a callback.
        /// </summary>
        returndbmlICDSOffice ICDSOfficeEdit(returndbmlICDSOffice objreturndbmlICDSOffice);
        void ICDSOfficeGetAll(EventHandler<ICDSOfficeGetAllCompletedEventArgs> callback);
        void ICDSOfficeGetByICDSOfficeId(int icdsOfficeId, EventHandler<ICDSOfficeGetByICDSOfficeIdCompletedEventArgs> callback);
        returndbmlICDSOffice ICDSOfficeInsert(returndbmlICDSOffice objreturndbmlICDSOffice);
        returndbmlStatus MDMContractorDelete(int mdmContractorId);
        returndbmlMDMContractor MDMContractorEdit(returndbmlMDMContractor objreturndbmlMDMContractor);
        void MDMContractorGetAll(EventHandler<MDMContractorGetAllCompletedEventArgs> callback);
        void MDMContractorGetByMDMContractorId(int mdmContractorId, EventHandler<MDMContractorGetByMDMContractorIdCompletedEventArgs> callback);
        returndbmlMDMContractor MDMContractorInsert(returndbmlMDMContractor objreturndbmlMDMContractor);
        returndbmlStatus MDMContractorSchoolLinkDelete(int mdmContractorSchoolLinkId);
        returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkEdit(returndbmlMDMContractorSchoolLink objreturndbmlMDMContractorSchoolLink);
        void MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId, EventHandler<MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompletedEventArgs> callback);
        void MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(int mdmddoId, int mdmContractorId, EventHandler<MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorIdCompletedEventArgs> callback);
        /// <summary>
        /// Takes the bare dbmlMDMContractorSchoolLink and returns only a returndbmlStatus, whereas
        /// MDMContractorSchoolLinkEdit takes and returns the returndbml wrapper, so the two members
        /// need differently typed arguments.
        /// </summary>
        returndbmlStatus MDMContractorSchoolLinkInsert(dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLink);
        /// <summary>
        /// Contractor-school links have two separate removal members: MDMContractorSchoolLinkDelete
        /// returns a status directly, while this logical-delete variant reports through a callback,
        /// and each reaches a different service operation.
        /// </summary>
        void MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId, EventHandler<MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkIdCompletedEventArgs> callback);
        void MDMContractorSchoolLinkViewGetAll(EventHandler<MDMContractorSchoolLinkViewGetAllCompletedEventArgs> callback);
        void MDMDDOContractorLinkGetByMDMDDOId(int mdmddoId, EventHandler<MDMDDOContractorLinkGetByMDMDDOIdCompletedEventArgs> callback);
        void MDMDDOContractorLinkInsert(dbmlMDMDDOContractorLink objdbmlMDMDDOContractorLink, EventHandler<MDMDDOContractorLinkInsertCompletedEventArgs> callback);
        void MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId(int mdmddoContractorLinkId, EventHandler<MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkIdCompletedEventArgs> callback);
        returndbmlStatus MDMDDODelete(int mdmddoId);
        returndbmlMDMDDO MDMDDOEdit(returndbmlMDMDDO objreturndbmlMDMDDO);
        void MDMDDOGetAll(EventHandler<MDMDDOGetAllCompletedEventArgs> callback);
        void MDMDDOGetByMDMDDOId(int mdmddoId, EventHandler<MDMDDOGetByMDMDDOIdCompletedEventArgs> callback);
        returndbmlMDMDDO MDMDDOInsert(returndbmlMDMDDO objreturndbmlMDMDDO);
        returndbmlStatus MDMSchoolDelete(int mdmSchoolId);
        returndbmlMDMSchool MDMSchoolEdit(returndbmlMDMSchool objreturndbmlMDMSchool);
        void MDMSchoolGetAll(EventHandler<MDMSchoolGetAllCompletedEventArgs> callback);
        void MDMSchoolGetByDDOId(int ddoId, EventHandler<MDMSchoolGetByDDOIdCompletedEventArgs> callback);
        void MDMSchoolGetByMDMSchoolId(int mdmSchoolId, EventHandler<MDMSchoolGetByMDMSchoolIdCompletedEventArgs> callback);
        returndbmlMDMSchool MDMSchoolInsert(returndbmlMDMSchool objreturndbmlMDMSchool);
    }

    public partial class MasterWCFagent : IMasterWCFagent
    {
        public void FAQDelete(int faqId, int propertyId, EventHandler<FAQDeleteCompletedEventArgs> callback)
        {
            // The lambda captures faqId and propertyId and forwards them in that order; both are
            // ints, so swapping them here would still compile and would send the wrong pair.
            ServiceCall.Async(service => service.FAQDelete(faqId, propertyId), callback);
        }

        public void FAQEdit(dbmlFAQ objdbmlFAQ, EventHandler<FAQEditCompletedEventArgs> callback)
        {
            // The lambda holds the same dbmlFAQ reference the caller passed, and this method makes
            // no copy, so the service call sees the object as it stands when ServiceCall runs the
            // lambda.
            ServiceCall.Async(service => service.FAQEdit(objdbmlFAQ), callback);
        }

        public void FAQGetByGrivancePropId(int grivancePropId, EventHandler<FAQGetByGrivancePropIdCompletedEventArgs> callback)
        {
            // grivancePropId is forwarded unchanged. No range check happens here, so a zero or
            // negative id reaches the service as is.
            ServiceCall.Async(service => service.FAQGetByGrivancePropId(grivancePropId), callback);
        }

        public void FAQInsert(dbmlFAQ objdbmlFAQ, EventHandler<FAQInsertCompletedEventArgs> callback)
        {
            // Same forwarding as FAQEdit; only the service operation and the event-args type
            // differ.
            ServiceCall.Async(service => service.FAQInsert(objdbmlFAQ), callback);
        }

        public returndbmlMDMContractorSchoolLink GetContractorNameViewGetBySchoolIdContractorId(int schoolId, int contractorId)
        {
            // Returns whatever ServiceCall.Sync hands back, with no null check or conversion in
            // this method. schoolId goes first and contractorId second, matching the order in the
            // method name.
            return ServiceCall.Sync(service => service.GetContractorNameViewGetBySchoolIdContractorId(schoolId, contractorId));
        }

        public void GrievanceDelete(int grievanceId, int propertyId, EventHandler<GrievanceDeleteCompletedEventArgs> callback)
        {
            // Mirrors FAQDelete: the grievance id and the property id are forwarded together in
            // that order.
            ServiceCall.Async(service => service.GrievanceDelete(grievanceId, propertyId), callback);
        }

        public void GrievanceEdit(dbmlGrievance objdbmlGrievance, EventHandler<GrievanceEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.GrievanceEdit(objdbmlGrievance), callback);
        }

        public void GrievanceGetByRaisedId(int raisedId, EventHandler<GrievanceGetByRaisedIdCompletedEventArgs> callback)
        {
            // raisedId is the only filter sent, and this method applies no paging or limit of its
            // own to the result.
            ServiceCall.Async(service => service.GrievanceGetByRaisedId(raisedId), callback);
        }

        public void GrievanceInsert(dbmlGrievance objdbmlGrievance, EventHandler<GrievanceInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.GrievanceInsert(objdbmlGrievance), callback);
        }

        public void ICDSContractorEdit(dbmlICDSContractor objdbmlICDSContractor, EventHandler<ICDSContractorEditCompletedEventArgs> callback)
        {
            // Editing, inserting, listing and logically deleting ICDS contractors all go through
            // ServiceCall.Async, so none of these four members returns a value to the caller.
            ServiceCall.Async(service => service.ICDSContractorEdit(objdbmlICDSContractor), callback);
        }

        public void ICDSContractorGetAll(EventHandler<ICDSContractorGetAllCompletedEventArgs> callback)
        {
            // No caller arguments are captured; the lambda uses only the service parameter that
            // ServiceCall supplies.
            ServiceCall.Async(service => service.ICDSContractorGetAll(), callback);
        }

        public void ICDSContractorInsert(dbmlICDSContractor objdbmlICDSContractor, EventHandler<ICDSContractorInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.ICDSContractorInsert(objdbmlICDSContractor), callback);
        }

        public void ICDSContractorLogicalDeleteByICDSContractorId(int icdsContractorId, EventHandler<ICDSContractorLogicalDeleteByICDSContractorIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.ICDSContractorLogicalDeleteByICDSContractorId(icdsContractorId), callback);
        }

        public void ICDSOfficeContractorLinkGetByICDSOfficeId(int icdsOfficeId, EventHandler<ICDSOfficeContractorLinkGetByICDSOfficeIdCompletedEventArgs> callback)
        {
            // Reads the links for one office through a callback, while the matching insert and
            // logical delete below return their status directly.
            ServiceCall.Async(service => service.ICDSOfficeContractorLinkGetByICDSOfficeId(icdsOfficeId), callback);
        }

        public returndbmlStatus ICDSOfficeContractorLinkInsert(dbmlICDSOfficeContractorLink objdbmlICDSOfficeContractorLink)
        {
            // Returns the status from ServiceCall.Sync unchanged. This method adds no check of its
            // own, so callers must inspect the returned returndbmlStatus themselves.
            return ServiceCall.Sync(service => service.ICDSOfficeContractorLinkInsert(objdbmlICDSOfficeContractorLink));
        }

        public returndbmlStatus ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkId(int icdsOfficeContractorLinkId)
        {
            return ServiceCall.Sync(service => service.ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkId(icdsOfficeContractorLinkId));
        }

        public returndbmlStatus ICDSOfficeDelete(int icdsOfficeId)
        {
            // Deletes by id alone and returns the resulting status; no office object is sent.
            return ServiceCall.Sync(service => service.ICDSOfficeDelete(icdsOfficeId));
        }

        public returndbmlICDSOffice ICDSOfficeEdit(returndbmlICDSOffice objreturndbmlICDSOffice)
        {
            // Sends the wrapper as received and returns the one ServiceCall.Sync yields. Nothing
            // is copied from the returned object back into the argument, so callers that need the
            // returned state must read the return value.
            return ServiceCall.Sync(service => service.ICDSOfficeEdit(objreturndbmlICDSOffice));
        }

        public void ICDSOfficeGetAll(EventHandler<ICDSOfficeGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.ICDSOfficeGetAll(), callback);
        }

        public void ICDSOfficeGetByICDSOfficeId(int icdsOfficeId, EventHandler<ICDSOfficeGetByICDSOfficeIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.ICDSOfficeGetByICDSOfficeId(icdsOfficeId), callback);
        }

        public returndbmlICDSOffice ICDSOfficeInsert(returndbmlICDSOffice objreturndbmlICDSOffice)
        {
            // Same shape as ICDSOfficeEdit: the caller's wrapper goes out, and the result of
            // ServiceCall.Sync comes back untouched.
            return ServiceCall.Sync(service => service.ICDSOfficeInsert(objreturndbmlICDSOffice));
        }

        public returndbmlStatus MDMContractorDelete(int mdmContractorId)
        {
            // Delete, edit and insert for MDM contractors return directly, while listing
            // contractors and reading one by id use callbacks.
            return ServiceCall.Sync(service => service.MDMContractorDelete(mdmContractorId));
        }

        public returndbmlMDMContractor MDMContractorEdit(returndbmlMDMContractor objreturndbmlMDMContractor)
        {
            return ServiceCall.Sync(service => service.MDMContractorEdit(objreturndbmlMDMContractor));
        }

        public void MDMContractorGetAll(EventHandler<MDMContractorGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MDMContractorGetAll(), callback);
        }

        public void MDMContractorGetByMDMContractorId(int mdmContractorId, EventHandler<MDMContractorGetByMDMContractorIdCompletedEventArgs> callback)
        {
            // mdmContractorId is forwarded unchanged, and any result arrives only through the
            // callback.
            ServiceCall.Async(service => service.MDMContractorGetByMDMContractorId(mdmContractorId), callback);
        }

        public returndbmlMDMContractor MDMContractorInsert(returndbmlMDMContractor objreturndbmlMDMContractor)
        {
            return ServiceCall.Sync(service => service.MDMContractorInsert(objreturndbmlMDMContractor));
        }

        public returndbmlStatus MDMContractorSchoolLinkDelete(int mdmContractorSchoolLinkId)
        {
            // Returns the status directly, unlike the logical-delete member further down, which
            // reports through a callback.
            return ServiceCall.Sync(service => service.MDMContractorSchoolLinkDelete(mdmContractorSchoolLinkId));
        }

        public returndbmlMDMContractorSchoolLink MDMContractorSchoolLinkEdit(returndbmlMDMContractorSchoolLink objreturndbmlMDMContractorSchoolLink)
        {
            return ServiceCall.Sync(service => service.MDMContractorSchoolLinkEdit(objreturndbmlMDMContractorSchoolLink));
        }

        public void MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId, EventHandler<MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(mdmContractorSchoolLinkId), callback);
        }

        public void MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(int mdmddoId, int mdmContractorId, EventHandler<MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorIdCompletedEventArgs> callback)
        {
            // mdmddoId is sent before mdmContractorId, matching the method name. Both are
            // positional ints, so their order must stay in step with the service operation.
            ServiceCall.Async(service => service.MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(mdmddoId, mdmContractorId), callback);
        }

        public returndbmlStatus MDMContractorSchoolLinkInsert(dbmlMDMContractorSchoolLink objdbmlMDMContractorSchoolLink)
        {
            // The bare dbml object goes out and only a status comes back; the member does not
            // return the stored link.
            return ServiceCall.Sync(service => service.MDMContractorSchoolLinkInsert(objdbmlMDMContractorSchoolLink));
        }

        public void MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkId(int mdmContractorSchoolLinkId, EventHandler<MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkId(mdmContractorSchoolLinkId), callback);
        }

        public void MDMContractorSchoolLinkViewGetAll(EventHandler<MDMContractorSchoolLinkViewGetAllCompletedEventArgs> callback)
        {
            // No filter argument is sent with this listing call.
            ServiceCall.Async(service => service.MDMContractorSchoolLinkViewGetAll(), callback);
        }

        public void MDMDDOContractorLinkGetByMDMDDOId(int mdmddoId, EventHandler<MDMDDOContractorLinkGetByMDMDDOIdCompletedEventArgs> callback)
        {
            // DDO-contractor links are handled only through callbacks here: reading by DDO id,
            // inserting and logically deleting all use ServiceCall.Async.
            ServiceCall.Async(service => service.MDMDDOContractorLinkGetByMDMDDOId(mdmddoId), callback);
        }

        public void MDMDDOContractorLinkInsert(dbmlMDMDDOContractorLink objdbmlMDMDDOContractorLink, EventHandler<MDMDDOContractorLinkInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MDMDDOContractorLinkInsert(objdbmlMDMDDOContractorLink), callback);
        }

        public void MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId(int mdmddoContractorLinkId, EventHandler<MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId(mdmddoContractorLinkId), callback);
        }

        public returndbmlStatus MDMDDODelete(int mdmddoId)
        {
            // Delete, edit and insert for MDM DDO records return their results directly, while the
            // two reads between them use callbacks.
            return ServiceCall.Sync(service => service.MDMDDODelete(mdmddoId));
        }

        public returndbmlMDMDDO MDMDDOEdit(returndbmlMDMDDO objreturndbmlMDMDDO)
        {
            return ServiceCall.Sync(service => service.MDMDDOEdit(objreturndbmlMDMDDO));
        }

        public void MDMDDOGetAll(EventHandler<MDMDDOGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MDMDDOGetAll(), callback);
        }

        public void MDMDDOGetByMDMDDOId(int mdmddoId, EventHandler<MDMDDOGetByMDMDDOIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MDMDDOGetByMDMDDOId(mdmddoId), callback);
        }

        public returndbmlMDMDDO MDMDDOInsert(returndbmlMDMDDO objreturndbmlMDMDDO)
        {
            return ServiceCall.Sync(service => service.MDMDDOInsert(objreturndbmlMDMDDO));
        }

        public returndbmlStatus MDMSchoolDelete(int mdmSchoolId)
        {
            // School delete, edit and insert return directly, while the three school reads that
            // follow use callbacks.
            return ServiceCall.Sync(service => service.MDMSchoolDelete(mdmSchoolId));
        }

        public returndbmlMDMSchool MDMSchoolEdit(returndbmlMDMSchool objreturndbmlMDMSchool)
        {
            return ServiceCall.Sync(service => service.MDMSchoolEdit(objreturndbmlMDMSchool));
        }

        public void MDMSchoolGetAll(EventHandler<MDMSchoolGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MDMSchoolGetAll(), callback);
        }

        public void MDMSchoolGetByDDOId(int ddoId, EventHandler<MDMSchoolGetByDDOIdCompletedEventArgs> callback)
        {
            // Schools can be listed all at once, by DDO id here, or by school id. Each of these
            // reads is a separate service operation with its own event-args type.
            ServiceCall.Async(service => service.MDMSchoolGetByDDOId(ddoId), callback);
        }

        public void MDMSchoolGetByMDMSchoolId(int mdmSchoolId, EventHandler<MDMSchoolGetByMDMSchoolIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MDMSchoolGetByMDMSchoolId(mdmSchoolId), callback);
        }

        public returndbmlMDMSchool MDMSchoolInsert(returndbmlMDMSchool objreturndbmlMDMSchool)
        {
            // Takes and returns the returndbmlMDMSchool wrapper, matching MDMSchoolEdit.
            return ServiceCall.Sync(service => service.MDMSchoolInsert(objreturndbmlMDMSchool));
        }
    }
}
