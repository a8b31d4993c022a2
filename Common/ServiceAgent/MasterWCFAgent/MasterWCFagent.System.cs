/*
 * Exposes the master-data operations for business processes and their elements and links, document
 * masters and types, masters collections, modification types, properties and rights properties,
 * through an interface and the matching part of the agent class. Most methods return at once and
 * hand the service operation to ServiceCall.Async as a lambda. The result or error comes back
 * later through the callback, on the synchronization context that was current when the method was
 * called. The two document-to-document-type linking methods use ServiceCall.Sync instead: they
 * block the caller and throw on failure. None of these methods reads or writes agent state, and
 * each call opens and closes a channel of its own.
 */
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial interface IMasterWCFagent
    {
        /// <summary>
        /// For the callback-style members, the callback's event-args type fixes what the call can
        /// report. ServiceCall.Async infers TArgs from the callback and TResult from the service
        /// operation, and requires TArgs to derive from ServiceCompletedEventArgs&lt;TResult&gt;.
        /// Pairing an args type with an operation of another return type therefore does not
        /// compile. A null callback is accepted, but then the result and any error are discarded.
        /// </summary>
        void BPAddTypePropertyLinkDelete(int businessProcessId, int addTypePropertyId, EventHandler<BPAddTypePropertyLinkDeleteCompletedEventArgs> callback);
        void BPAddTypePropertyLinkInsert(dbmlBPAddTypePropertyLinkView objdbmlBPAddTypePropertyLinkView, EventHandler<BPAddTypePropertyLinkInsertCompletedEventArgs> callback);
        void BPAddTypePropertyLinkViewGetByBPId(int bpId, EventHandler<BPAddTypePropertyLinkViewGetByBPIdCompletedEventArgs> callback);
        void BPElementDelete(int bpElementId, EventHandler<BPElementDeleteCompletedEventArgs> callback);
        void BPElementEdit(dbmlBPElement objdbmlBPElement, EventHandler<BPElementEditCompletedEventArgs> callback);
        void BPElementInsert(dbmlBPElement objdbmlBPElement, EventHandler<BPElementInsertCompletedEventArgs> callback);
        void BPModiTypeLinkDelete(int businessProcessId, int modificationTypeId, EventHandler<BPModiTypeLinkDeleteCompletedEventArgs> callback);
        void BPModiTypeLinkInsert(dbmlBPModiTypeLinkView objdbmlBPModiTypeLinkView, EventHandler<BPModiTypeLinkInsertCompletedEventArgs> callback);
        void BPModiTypeLinkViewGetByBPId(int bpId, EventHandler<BPModiTypeLinkViewGetByBPIdCompletedEventArgs> callback);
        void BusinessProcessDelete(int businessProcessId, EventHandler<BusinessProcessDeleteCompletedEventArgs> callback);
        void BusinessProcessEdit(dbmlBusinessProcess objdbmlBusinessProcess, EventHandler<BusinessProcessEditCompletedEventArgs> callback);
        void BusinessProcessGetAllForLookUp(EventHandler<BusinessProcessGetAllCompletedEventArgs> callback);
        void BusinessProcessInsert(dbmlBusinessProcess objdbmlBusinessProcess, EventHandler<BusinessProcessInsertCompletedEventArgs> callback);
        /// <summary>
        /// These two members return the service's status directly instead of taking a callback. A
        /// caller on the UI thread waits for the whole round trip, and a communication or service
        /// error comes out as an exception rather than inside event args.
        /// </summary>
        returndbmlStatus DocumentDocumentTypeLinkingDelete(int documentTypeId, int documentId);
        returndbmlStatus DocumentDocumentTypeLinkingInsert(int documentTypeId, int documentId);
        void DocumentMasterDelete(int documentId, EventHandler<DocumentMasterDeleteCompletedEventArgs> callback);
        void DocumentMasterEdit(dbmlDocumentMaster objdbmlDocumentMaster, EventHandler<DocumentMasterUpdateCompletedEventArgs> callback);
        void DocumentMasterInsert(dbmlDocumentMaster objdbmlDocumentMaster, EventHandler<DocumentMasterInsertCompletedEventArgs> callback);
        void DocumentMastersGetAll(EventHandler<DocumentMastersGetAllCompletedEventArgs> callback);
        void DocumentMastersGetByDocumentTypeId(int documentTypeId, EventHandler<DocumentMastersGetByDocumentTypeIdCompletedEventArgs> callback);
        void DocumentTypeDelete(int documentTypeId, EventHandler<DocumentTypeDeleteCompletedEventArgs> callback);
        void DocumentTypeEdit(dbmlDocumentType objdbmlDocumentType, EventHandler<DocumentTypeEditCompletedEventArgs> callback);
        void DocumentTypeGetAll(EventHandler<DocumentTypeGetAllCompletedEventArgs> callback);
        void DocumentTypeInsert(dbmlDocumentType objdbmlDocumentType, EventHandler<DocumentTypeInsertCompletedEventArgs> callback);
        void DocumentTypeLinkDelete(int documentTypeLinkId, int businessProcessId, EventHandler<DocumentTypeLinkDeleteCompletedEventArgs> callback);
        void DocumentTypeLinkGetByBusinessProcessId(int businessProcessId, EventHandler<DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs> callback);
        void DocumentTypeLinkInsert(dbmlDocumentTypeLink objdbmlDocumentTypeLink, EventHandler<DocumentTypeLinkInsertCompletedEventArgs> callback);
        void MastersCollectionDelete(int mastersCollectionId, int businessProcessId, EventHandler<MastersCollectionDeleteCompletedEventArgs> callback);
        void MastersCollectionEdit(dbmlMastersCollection objdbmlMastersCollection, EventHandler<MastersCollectionEditCompletedEventArgs> callback);
        void MastersCollectionInsert(dbmlMastersCollection objdbmlMastersCollection, EventHandler<MastersCollectionInsertCompletedEventArgs> callback);
        void ModificationTypeDelete(int modificationTypeId, EventHandler<ModificationTypeDeleteCompletedEventArgs> callback);
        void ModificationTypeEdit(dbmlModificationType objdbmlModificationType, EventHandler<ModificationTypeEditCompletedEventArgs> callback);
        void ModificationTypeGetAll(EventHandler<ModificationTypeGetAllCompletedEventArgs> callback);
        void ModificationTypeInsert(dbmlModificationType objdbmlModificationType, EventHandler<ModificationTypeInsertCompletedEventArgs> callback);
        void PropertiesDelete(int propertyId, EventHandler<PropertiesDeleteCompletedEventArgs> callback);
        void PropertiesEdit(dbmlProperties objdbmlProperties, EventHandler<PropertiesEditCompletedEventArgs> callback);
        void PropertiesGetAll(EventHandler<PropertiesGetAllCompletedEventArgs> callback);
        void PropertiesInsert(dbmlProperties objdbmlProperties, EventHandler<PropertiesInsertCompletedEventArgs> callback);
        void RightsPropertiesDelete(int businessProcessId, int workFlowId, int propertyId, EventHandler<RightsPropertiesDeleteCompletedEventArgs> callback);
        void RightsPropertiesInsert(int rightsPropertiesId, int businessProcessId, int workFlowId, int propertyId, EventHandler<RightsPropertiesInsertCompletedEventArgs> callback);
    }

    public partial class MasterWCFagent : IMasterWCFagent
    {
        /// <summary>
        /// Returns before the request is sent: businessProcessId and addTypePropertyId are captured
        /// by the lambda and sent when a thread-pool thread runs it. Calls issued one after another
        /// may run at the same time and complete in any order. A delete followed by
        /// BPAddTypePropertyLinkViewGetByBPId can read the list before the delete is applied, so
        /// issue the read from the delete's callback when order matters.
        /// </summary>
        public void BPAddTypePropertyLinkDelete(int businessProcessId, int addTypePropertyId, EventHandler<BPAddTypePropertyLinkDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPAddTypePropertyLinkDelete(businessProcessId, addTypePropertyId), callback);
        }

        /// <summary>
        /// The view object is captured by reference and is serialized only when the worker thread
        /// makes the call. Changes made to it after this method returns and before the callback
        /// fires may or may not be sent, so leave it unchanged until the callback runs.
        /// </summary>
        public void BPAddTypePropertyLinkInsert(dbmlBPAddTypePropertyLinkView objdbmlBPAddTypePropertyLinkView, EventHandler<BPAddTypePropertyLinkInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPAddTypePropertyLinkInsert(objdbmlBPAddTypePropertyLinkView), callback);
        }

        /// <summary>
        /// The callback receives null as its sender. A handler shared between several calls
        /// therefore cannot tell them apart by sender and has to rely on the args type or on state
        /// it closes over.
        /// </summary>
        public void BPAddTypePropertyLinkViewGetByBPId(int bpId, EventHandler<BPAddTypePropertyLinkViewGetByBPIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPAddTypePropertyLinkViewGetByBPId(bpId), callback);
        }

        public void BPElementDelete(int bpElementId, EventHandler<BPElementDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPElementDelete(bpElementId), callback);
        }

        public void BPElementEdit(dbmlBPElement objdbmlBPElement, EventHandler<BPElementEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPElementEdit(objdbmlBPElement), callback);
        }

        public void BPElementInsert(dbmlBPElement objdbmlBPElement, EventHandler<BPElementInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPElementInsert(objdbmlBPElement), callback);
        }

        /// <summary>
        /// Deletes by the pair of business process id and modification type id, passed in that
        /// order. Swapping the two int arguments still compiles but sends each id into the other's
        /// position.
        /// </summary>
        public void BPModiTypeLinkDelete(int businessProcessId, int modificationTypeId, EventHandler<BPModiTypeLinkDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPModiTypeLinkDelete(businessProcessId, modificationTypeId), callback);
        }

        public void BPModiTypeLinkInsert(dbmlBPModiTypeLinkView objdbmlBPModiTypeLinkView, EventHandler<BPModiTypeLinkInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPModiTypeLinkInsert(objdbmlBPModiTypeLinkView), callback);
        }

        public void BPModiTypeLinkViewGetByBPId(int bpId, EventHandler<BPModiTypeLinkViewGetByBPIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPModiTypeLinkViewGetByBPId(bpId), callback);
        }

        /// <summary>
        /// When a synchronization context was captured, the callback is queued to it with Post. It
        /// runs after whatever that thread is doing when the call finishes, and never inside this
        /// method.
        /// </summary>
        public void BusinessProcessDelete(int businessProcessId, EventHandler<BusinessProcessDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BusinessProcessDelete(businessProcessId), callback);
        }

        public void BusinessProcessEdit(dbmlBusinessProcess objdbmlBusinessProcess, EventHandler<BusinessProcessEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BusinessProcessEdit(objdbmlBusinessProcess), callback);
        }

        /// <summary>
        /// Takes BusinessProcessGetAllCompletedEventArgs as its callback type, which carries
        /// returndbmlBusinessProcess. The service's lookup operation must therefore return exactly
        /// that type for this line to compile.
        /// </summary>
        public void BusinessProcessGetAllForLookUp(EventHandler<BusinessProcessGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BusinessProcessGetAllForLookUp(), callback);
        }

        public void BusinessProcessInsert(dbmlBusinessProcess objdbmlBusinessProcess, EventHandler<BusinessProcessInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BusinessProcessInsert(objdbmlBusinessProcess), callback);
        }

        public returndbmlStatus DocumentDocumentTypeLinkingDelete(int documentTypeId, int documentId)
        {
            // Runs on the calling thread. ServiceCall.Sync builds a factory and a channel for the
            // "SmartePDSService" endpoint and makes the call. It closes both on success, and on
            // failure it aborts both and rethrows, so the caller needs its own try/catch.
            return ServiceCall.Sync(service => service.DocumentDocumentTypeLinkingDelete(documentTypeId, documentId));
        }

        /// <summary>
        /// Takes the document type id first and the document id second, the same order as the
        /// delete above and as the service operation it forwards to.
        /// </summary>
        public returndbmlStatus DocumentDocumentTypeLinkingInsert(int documentTypeId, int documentId)
        {
            return ServiceCall.Sync(service => service.DocumentDocumentTypeLinkingInsert(documentTypeId, documentId));
        }

        public void DocumentMasterDelete(int documentId, EventHandler<DocumentMasterDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentMasterDelete(documentId), callback);
        }

        /// <summary>
        /// Its callback type is DocumentMasterUpdateCompletedEventArgs. The constraint in
        /// ServiceCall.Async ties that type's result to whatever the service's DocumentMasterEdit
        /// returns.
        /// </summary>
        public void DocumentMasterEdit(dbmlDocumentMaster objdbmlDocumentMaster, EventHandler<DocumentMasterUpdateCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentMasterEdit(objdbmlDocumentMaster), callback);
        }

        public void DocumentMasterInsert(dbmlDocumentMaster objdbmlDocumentMaster, EventHandler<DocumentMasterInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentMasterInsert(objdbmlDocumentMaster), callback);
        }

        public void DocumentMastersGetAll(EventHandler<DocumentMastersGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentMastersGetAll(), callback);
        }

        public void DocumentMastersGetByDocumentTypeId(int documentTypeId, EventHandler<DocumentMastersGetByDocumentTypeIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentMastersGetByDocumentTypeId(documentTypeId), callback);
        }

        public void DocumentTypeDelete(int documentTypeId, EventHandler<DocumentTypeDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentTypeDelete(documentTypeId), callback);
        }

        public void DocumentTypeEdit(dbmlDocumentType objdbmlDocumentType, EventHandler<DocumentTypeEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentTypeEdit(objdbmlDocumentType), callback);
        }

        /// <summary>
        /// When no synchronization context is current, as on a thread-pool or console thread, the
        /// callback runs on the pool thread that made the call. Code in the callback that touches
        /// UI objects then needs this method to have been called from the UI thread.
        /// </summary>
        public void DocumentTypeGetAll(EventHandler<DocumentTypeGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentTypeGetAll(), callback);
        }

        public void DocumentTypeInsert(dbmlDocumentType objdbmlDocumentType, EventHandler<DocumentTypeInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentTypeInsert(objdbmlDocumentType), callback);
        }

        /// <summary>
        /// Forwards businessProcessId along with the link id, both unchanged and in this order; how
        /// the second id is used is decided by the service.
        /// </summary>
        public void DocumentTypeLinkDelete(int documentTypeLinkId, int businessProcessId, EventHandler<DocumentTypeLinkDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentTypeLinkDelete(documentTypeLinkId, businessProcessId), callback);
        }

        public void DocumentTypeLinkGetByBusinessProcessId(int businessProcessId, EventHandler<DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentTypeLinkGetByBusinessProcessId(businessProcessId), callback);
        }

        public void DocumentTypeLinkInsert(dbmlDocumentTypeLink objdbmlDocumentTypeLink, EventHandler<DocumentTypeLinkInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DocumentTypeLinkInsert(objdbmlDocumentTypeLink), callback);
        }

        /// <summary>
        /// Like DocumentTypeLinkDelete, takes the collection id first and the business process id
        /// second, and passes both through as given.
        /// </summary>
        public void MastersCollectionDelete(int mastersCollectionId, int businessProcessId, EventHandler<MastersCollectionDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MastersCollectionDelete(mastersCollectionId, businessProcessId), callback);
        }

        public void MastersCollectionEdit(dbmlMastersCollection objdbmlMastersCollection, EventHandler<MastersCollectionEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MastersCollectionEdit(objdbmlMastersCollection), callback);
        }

        public void MastersCollectionInsert(dbmlMastersCollection objdbmlMastersCollection, EventHandler<MastersCollectionInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.MastersCollectionInsert(objdbmlMastersCollection), callback);
        }

        public void ModificationTypeDelete(int modificationTypeId, EventHandler<ModificationTypeDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.ModificationTypeDelete(modificationTypeId), callback);
        }

        public void ModificationTypeEdit(dbmlModificationType objdbmlModificationType, EventHandler<ModificationTypeEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.ModificationTypeEdit(objdbmlModificationType), callback);
        }

        public void ModificationTypeGetAll(EventHandler<ModificationTypeGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.ModificationTypeGetAll(), callback);
        }

        public void ModificationTypeInsert(dbmlModificationType objdbmlModificationType, EventHandler<ModificationTypeInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.ModificationTypeInsert(objdbmlModificationType), callback);
        }

        public void PropertiesDelete(int propertyId, EventHandler<PropertiesDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.PropertiesDelete(propertyId), callback);
        }

        public void PropertiesEdit(dbmlProperties objdbmlProperties, EventHandler<PropertiesEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.PropertiesEdit(objdbmlProperties), callback);
        }

        public void PropertiesGetAll(EventHandler<PropertiesGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.PropertiesGetAll(), callback);
        }

        public void PropertiesInsert(dbmlProperties objdbmlProperties, EventHandler<PropertiesInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.PropertiesInsert(objdbmlProperties), callback);
        }

        /// <summary>
        /// Deletes by three ids in the order business process, workflow, property. The insert below
        /// takes the same three after a leading rightsPropertiesId, so the two calls do not share a
        /// parameter list.
        /// </summary>
        public void RightsPropertiesDelete(int businessProcessId, int workFlowId, int propertyId, EventHandler<RightsPropertiesDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.RightsPropertiesDelete(businessProcessId, workFlowId, propertyId), callback);
        }

        public void RightsPropertiesInsert(int rightsPropertiesId, int businessProcessId, int workFlowId, int propertyId, EventHandler<RightsPropertiesInsertCompletedEventArgs> callback)
        {
            // On failure the callback still runs, with the args completed with default(TResult)
            // and the exception. A handler must check for the error before using the result.
            ServiceCall.Async(service => service.RightsPropertiesInsert(rightsPropertiesId, businessProcessId, workFlowId, propertyId), callback);
        }
    }
}
