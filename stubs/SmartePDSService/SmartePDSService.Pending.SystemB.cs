// Replacement for the back-end WCF service: operations of the SystemB screens not answered yet. They move out of
// this file as they are implemented; the file goes once all of them are.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        public returndbmlStatus BPAddTypePropertyLinkDelete(int businessProcessId, int addTypePropertyId)
        {
            throw new NotSupportedException("BPAddTypePropertyLinkDelete is not served yet.");
        }

        public returndbmlBPAddTypePropertyLinkView BPAddTypePropertyLinkInsert(dbmlBPAddTypePropertyLinkView objdbmlBPAddTypePropertyLinkView)
        {
            throw new NotSupportedException("BPAddTypePropertyLinkInsert is not served yet.");
        }

        public returndbmlBPAddTypePropertyLinkView BPAddTypePropertyLinkViewGetByBPId(int bpId)
        {
            throw new NotSupportedException("BPAddTypePropertyLinkViewGetByBPId is not served yet.");
        }

        public returndbmlStatus BPModiTypeLinkDelete(int businessProcessId, int modificationTypeId)
        {
            throw new NotSupportedException("BPModiTypeLinkDelete is not served yet.");
        }

        public returndbmlBPModiTypeLinkView BPModiTypeLinkInsert(dbmlBPModiTypeLinkView objdbmlBPModiTypeLinkView)
        {
            throw new NotSupportedException("BPModiTypeLinkInsert is not served yet.");
        }

        public returndbmlBPModiTypeLinkView BPModiTypeLinkViewGetByBPId(int bpId)
        {
            throw new NotSupportedException("BPModiTypeLinkViewGetByBPId is not served yet.");
        }

        public returndbmlStatus DocumentDocumentTypeLinkingDelete(int documentTypeId, int documentId)
        {
            throw new NotSupportedException("DocumentDocumentTypeLinkingDelete is not served yet.");
        }

        public returndbmlStatus DocumentDocumentTypeLinkingInsert(int documentTypeId, int documentId)
        {
            throw new NotSupportedException("DocumentDocumentTypeLinkingInsert is not served yet.");
        }

        public returndbmlStatus DocumentMasterDelete(int documentId)
        {
            throw new NotSupportedException("DocumentMasterDelete is not served yet.");
        }

        public returndbmlDocumentType DocumentMasterEdit(dbmlDocumentMaster objdbmlDocumentMaster)
        {
            throw new NotSupportedException("DocumentMasterEdit is not served yet.");
        }

        public returndbmlDocumentType DocumentMasterInsert(dbmlDocumentMaster objdbmlDocumentMaster)
        {
            throw new NotSupportedException("DocumentMasterInsert is not served yet.");
        }

        public returndbmlDocumentType DocumentMastersGetAll()
        {
            throw new NotSupportedException("DocumentMastersGetAll is not served yet.");
        }

        public returndbmlDocumentType DocumentMastersGetByDocumentTypeId(int documentTypeId)
        {
            throw new NotSupportedException("DocumentMastersGetByDocumentTypeId is not served yet.");
        }

        public returndbmlDocumentType DocumentTypeDelete(int documentTypeId)
        {
            throw new NotSupportedException("DocumentTypeDelete is not served yet.");
        }

        public returndbmlDocumentType DocumentTypeEdit(dbmlDocumentType objdbmlDocumentType)
        {
            throw new NotSupportedException("DocumentTypeEdit is not served yet.");
        }

        public returndbmlDocumentType DocumentTypeGetAll()
        {
            throw new NotSupportedException("DocumentTypeGetAll is not served yet.");
        }

        public returndbmlDocumentType DocumentTypeInsert(dbmlDocumentType objdbmlDocumentType)
        {
            throw new NotSupportedException("DocumentTypeInsert is not served yet.");
        }

        public returndbmlStatus DocumentTypeLinkDelete(int documentTypeLinkId, int businessProcessId)
        {
            throw new NotSupportedException("DocumentTypeLinkDelete is not served yet.");
        }

        public returndbmlDocTypeDocTypeLinkView DocumentTypeLinkGetByBusinessProcessId(int businessProcessId)
        {
            throw new NotSupportedException("DocumentTypeLinkGetByBusinessProcessId is not served yet.");
        }

        public returndbmlStatus DocumentTypeLinkInsert(dbmlDocumentTypeLink objdbmlDocumentTypeLink)
        {
            throw new NotSupportedException("DocumentTypeLinkInsert is not served yet.");
        }

        public returndbmlStatus MastersCollectionDelete(int mastersCollectionId, int businessProcessId)
        {
            throw new NotSupportedException("MastersCollectionDelete is not served yet.");
        }

        public returndbmlStatus MastersCollectionEdit(dbmlMastersCollection objdbmlMastersCollection)
        {
            throw new NotSupportedException("MastersCollectionEdit is not served yet.");
        }

        public returndbmlStatus MastersCollectionInsert(dbmlMastersCollection objdbmlMastersCollection)
        {
            throw new NotSupportedException("MastersCollectionInsert is not served yet.");
        }

        public returndbmlModificationType ModificationTypeDelete(int modificationTypeId)
        {
            throw new NotSupportedException("ModificationTypeDelete is not served yet.");
        }

        public returndbmlModificationType ModificationTypeEdit(dbmlModificationType objdbmlModificationType)
        {
            throw new NotSupportedException("ModificationTypeEdit is not served yet.");
        }

        public returndbmlModificationType ModificationTypeGetAll()
        {
            throw new NotSupportedException("ModificationTypeGetAll is not served yet.");
        }

        public returndbmlModificationType ModificationTypeInsert(dbmlModificationType objdbmlModificationType)
        {
            throw new NotSupportedException("ModificationTypeInsert is not served yet.");
        }
    }
}
