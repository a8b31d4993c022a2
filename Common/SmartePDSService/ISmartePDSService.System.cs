/*
 * Declares the system-area operations of ISmartePDSService: business processes and their links,
 * document types and masters, modification types, properties and rights. Each link operation takes
 * the ids that identify the link. The result type differs between operations, even within one
 * entity, so each caller must read the declared wrapper rather than assume a status. Names must
 * stay unique across the partial files, because WCF keys operations by name.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        [OperationContract]
        returndbmlStatus BPAddTypePropertyLinkDelete(int businessProcessId, int addTypePropertyId);

        /// <summary>
        /// Insert returns the returndbmlBPAddTypePropertyLinkView wrapper, while the matching
        /// Delete returns only a status.
        /// </summary>
        [OperationContract]
        returndbmlBPAddTypePropertyLinkView BPAddTypePropertyLinkInsert(dbmlBPAddTypePropertyLinkView objdbmlBPAddTypePropertyLinkView);

        [OperationContract]
        returndbmlBPAddTypePropertyLinkView BPAddTypePropertyLinkViewGetByBPId(int bpId);

        [OperationContract]
        returndbmlStatus BPElementDelete(int bpElementId);

        [OperationContract]
        returndbmlStatus BPElementEdit(dbmlBPElement objdbmlBPElement);

        [OperationContract]
        returndbmlStatus BPElementInsert(dbmlBPElement objdbmlBPElement);

        [OperationContract]
        returndbmlStatus BPModiTypeLinkDelete(int businessProcessId, int modificationTypeId);

        [OperationContract]
        returndbmlBPModiTypeLinkView BPModiTypeLinkInsert(dbmlBPModiTypeLinkView objdbmlBPModiTypeLinkView);

        [OperationContract]
        returndbmlBPModiTypeLinkView BPModiTypeLinkViewGetByBPId(int bpId);

        [OperationContract]
        returndbmlBusinessProcess BusinessProcessDelete(int businessProcessId);

        [OperationContract]
        returndbmlBusinessProcess BusinessProcessEdit(dbmlBusinessProcess objdbmlBusinessProcess);

        [OperationContract]
        returndbmlBusinessProcess BusinessProcessGetAllForLookUp();

        [OperationContract]
        returndbmlBusinessProcess BusinessProcessInsert(dbmlBusinessProcess objdbmlBusinessProcess);

        /// <summary>
        /// Linking and unlinking take the two ids directly, with no row object.
        /// </summary>
        [OperationContract]
        returndbmlStatus DocumentDocumentTypeLinkingDelete(int documentTypeId, int documentId);

        [OperationContract]
        returndbmlStatus DocumentDocumentTypeLinkingInsert(int documentTypeId, int documentId);

        [OperationContract]
        returndbmlStatus DocumentMasterDelete(int documentId);

        /// <summary>
        /// Document master Edit, Insert, GetAll and GetByDocumentTypeId are declared to return
        /// returndbmlDocumentType, not a document master wrapper. Delete returns a status.
        /// </summary>
        [OperationContract]
        returndbmlDocumentType DocumentMasterEdit(dbmlDocumentMaster objdbmlDocumentMaster);

        [OperationContract]
        returndbmlDocumentType DocumentMasterInsert(dbmlDocumentMaster objdbmlDocumentMaster);

        [OperationContract]
        returndbmlDocumentType DocumentMastersGetAll();

        [OperationContract]
        returndbmlDocumentType DocumentMastersGetByDocumentTypeId(int documentTypeId);

        [OperationContract]
        returndbmlDocumentType DocumentTypeDelete(int documentTypeId);

        [OperationContract]
        returndbmlDocumentType DocumentTypeEdit(dbmlDocumentType objdbmlDocumentType);

        [OperationContract]
        returndbmlDocumentType DocumentTypeGetAll();

        [OperationContract]
        returndbmlDocumentType DocumentTypeInsert(dbmlDocumentType objdbmlDocumentType);

        /// <summary>
        /// Deleting a document type link needs the business process id as well as the link id.
        /// </summary>
        [OperationContract]
        returndbmlStatus DocumentTypeLinkDelete(int documentTypeLinkId, int businessProcessId);

        [OperationContract]
        returndbmlDocTypeDocTypeLinkView DocumentTypeLinkGetByBusinessProcessId(int businessProcessId);

        [OperationContract]
        returndbmlStatus DocumentTypeLinkInsert(dbmlDocumentTypeLink objdbmlDocumentTypeLink);

        /// <summary>
        /// Delete needs the business process id beside the collection id. Edit and Insert return
        /// only a status.
        /// </summary>
        [OperationContract]
        returndbmlStatus MastersCollectionDelete(int mastersCollectionId, int businessProcessId);

        [OperationContract]
        returndbmlStatus MastersCollectionEdit(dbmlMastersCollection objdbmlMastersCollection);

        [OperationContract]
        returndbmlStatus MastersCollectionInsert(dbmlMastersCollection objdbmlMastersCollection);

        [OperationContract]
        returndbmlModificationType ModificationTypeDelete(int modificationTypeId);

        [OperationContract]
        returndbmlModificationType ModificationTypeEdit(dbmlModificationType objdbmlModificationType);

        [OperationContract]
        returndbmlModificationType ModificationTypeGetAll();

        [OperationContract]
        returndbmlModificationType ModificationTypeInsert(dbmlModificationType objdbmlModificationType);

        [OperationContract]
        returndbmlProperties PropertiesDelete(int propertyId);

        [OperationContract]
        returndbmlProperties PropertiesEdit(dbmlProperties objdbmlProperties);

        [OperationContract]
        returndbmlProperties PropertiesGetAll();

        [OperationContract]
        returndbmlProperties PropertiesInsert(dbmlProperties objdbmlProperties);

        /// <summary>
        /// A rights property is addressed by three ids together: business process, workflow and
        /// property.
        /// </summary>
        [OperationContract]
        returndbmlProperties RightsPropertiesDelete(int businessProcessId, int workFlowId, int propertyId);

        /// <summary>
        /// Insert also takes rightsPropertiesId beside the three ids that Delete uses.
        /// </summary>
        [OperationContract]
        returndbmlProperties RightsPropertiesInsert(int rightsPropertiesId, int businessProcessId, int workFlowId, int propertyId);
    }
}
