// Replacement for the back-end WCF service: the SystemB screens (document types and documents with their links,
// modification types and add-type properties linked to business processes, the masters collections).
using System.Linq;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        /// <summary>A document listed under a document type.</summary>
        public class DocumentDocumentTypeLinking
        {
            public int DocumentDocumentTypeLinkingId { get; set; }
            public int DocumentTypeId { get; set; }
            public int DocumentId { get; set; }
        }

        /// <summary>A modification type offered by a business process.</summary>
        public class BPModiTypeLink
        {
            public int BPModiTypeLinkId { get; set; }
            public int BPId { get; set; }
            public int ModificationTypeId { get; set; }
        }

        /// <summary>An add-type property offered by a business process.</summary>
        public class BPAddTypePropertyLink
        {
            public int BPAddTypePropertyLinkId { get; set; }
            public int BPId { get; set; }
            public int AddTypePropertyId { get; set; }
        }

        private readonly Table<DocumentDocumentTypeLinking> DocumentDocumentTypeLinkings = new Table<DocumentDocumentTypeLinking>("DocumentDocumentTypeLinkingId");
        private readonly Table<BPModiTypeLink> BPModiTypeLinks = new Table<BPModiTypeLink>("BPModiTypeLinkId");
        private readonly Table<BPAddTypePropertyLink> BPAddTypePropertyLinks = new Table<BPAddTypePropertyLink>("BPAddTypePropertyLinkId");

        #region DocumentType

        public returndbmlDocumentType DocumentTypeGetAll()
        {
            return new returndbmlDocumentType { objdbmlStatus = Ok(), objdbmlDocumentType = DocumentType.All() };
        }

        /// <summary>Answers the stored row alone: the screen adds it to the list it holds.</summary>
        public returndbmlDocumentType DocumentTypeInsert(dbmlDocumentType objdbmlDocumentType)
        {
            DocumentType.Insert(objdbmlDocumentType);
            return new returndbmlDocumentType { objdbmlStatus = Ok(), objdbmlDocumentType = DocumentType.Where(d => d == objdbmlDocumentType) };
        }

        /// <summary>Answers the stored row alone: the screen puts it in place of the edited one.</summary>
        public returndbmlDocumentType DocumentTypeEdit(dbmlDocumentType objdbmlDocumentType)
        {
            if (!DocumentType.Update(objdbmlDocumentType))
            {
                return new returndbmlDocumentType { objdbmlStatus = Fail("The document type no longer exists.") };
            }
            return new returndbmlDocumentType { objdbmlStatus = Ok(), objdbmlDocumentType = DocumentType.Where(d => d == objdbmlDocumentType) };
        }

        public returndbmlDocumentType DocumentTypeDelete(int documentTypeId)
        {
            if (DocumentTypeLink.Rows.Any(l => l.DocumentTypeId == documentTypeId))
            {
                return new returndbmlDocumentType { objdbmlStatus = Referenced("DocumentTypeLink") };
            }
            if (DocumentDocumentTypeLinkings.Rows.Any(l => l.DocumentTypeId == documentTypeId))
            {
                return new returndbmlDocumentType { objdbmlStatus = Referenced("DocumentDocumentTypeLinking") };
            }
            if (!DocumentType.Delete(documentTypeId))
            {
                return new returndbmlDocumentType { objdbmlStatus = Fail("The document type no longer exists.") };
            }
            return DocumentTypeGetAll();
        }

        #endregion

        #region DocumentTypeLink

        /// <summary>The document types linked to one business process, with their names.</summary>
        public returndbmlDocTypeDocTypeLinkView DocumentTypeLinkGetByBusinessProcessId(int businessProcessId)
        {
            var rows = from l in DocumentTypeLink.Rows
                       where l.BusinessProcessId == businessProcessId
                       join d in DocumentType.Rows on l.DocumentTypeId equals d.DocumentTypeId
                       select new dbmlDocumentTypeDocumentTypeLinkView
                       {
                           DocumentTypeLinkId = l.DocumentTypeLinkId,
                           BusinessProcessId = l.BusinessProcessId,
                           DocumentTypeId = d.DocumentTypeId,
                           DocumentTypeEnglish = d.DocumentTypeEnglish,
                           DocumentTypeHindi = d.DocumentTypeHindi,
                           DescriptionEnglish = d.DescriptionEnglish,
                           DescriptionHindi = d.DescriptionHindi
                       };
            return new returndbmlDocTypeDocTypeLinkView { objdbmlDocTypeDocTypeLinkView = List(rows) };
        }

        /// <summary>Answers the new link's id in objPKTable.</summary>
        public returndbmlStatus DocumentTypeLinkInsert(dbmlDocumentTypeLink objdbmlDocumentTypeLink)
        {
            if (BusinessProcess.Find(objdbmlDocumentTypeLink.BusinessProcessId) == null || DocumentType.Find(objdbmlDocumentTypeLink.DocumentTypeId) == null)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The business process or the document type no longer exists.") };
            }
            int intId = DocumentTypeLink.Insert(objdbmlDocumentTypeLink);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intId } };
        }

        public returndbmlStatus DocumentTypeLinkDelete(int documentTypeLinkId, int businessProcessId)
        {
            dbmlDocumentTypeLink objdbmlDocumentTypeLink = DocumentTypeLink.Find(documentTypeLinkId);
            if (objdbmlDocumentTypeLink == null || objdbmlDocumentTypeLink.BusinessProcessId != businessProcessId)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The document type is not linked to this business process.") };
            }
            DocumentTypeLink.Delete(documentTypeLinkId);
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region DocumentMaster

        public returndbmlDocumentType DocumentMastersGetAll()
        {
            return new returndbmlDocumentType { objdbmlStatus = Ok(), objdbmlDocumentMaster = DocumentMaster.All() };
        }

        /// <summary>The documents listed under one document type.</summary>
        public returndbmlDocumentType DocumentMastersGetByDocumentTypeId(int documentTypeId)
        {
            var documentIds = DocumentDocumentTypeLinkings.Rows.Where(l => l.DocumentTypeId == documentTypeId).Select(l => l.DocumentId).ToList();
            return new returndbmlDocumentType { objdbmlStatus = Ok(), objdbmlDocumentMaster = DocumentMaster.Where(d => documentIds.Contains(d.DocumentId)) };
        }

        /// <summary>Answers the stored row alone: the screen adds it to the list it holds.</summary>
        public returndbmlDocumentType DocumentMasterInsert(dbmlDocumentMaster objdbmlDocumentMaster)
        {
            DocumentMaster.Insert(objdbmlDocumentMaster);
            return new returndbmlDocumentType { objdbmlStatus = Ok(), objdbmlDocumentMaster = DocumentMaster.Where(d => d == objdbmlDocumentMaster) };
        }

        /// <summary>Answers the stored row alone: the screen puts it in place of the edited one.</summary>
        public returndbmlDocumentType DocumentMasterEdit(dbmlDocumentMaster objdbmlDocumentMaster)
        {
            if (!DocumentMaster.Update(objdbmlDocumentMaster))
            {
                return new returndbmlDocumentType { objdbmlStatus = Fail("The document no longer exists.") };
            }
            return new returndbmlDocumentType { objdbmlStatus = Ok(), objdbmlDocumentMaster = DocumentMaster.Where(d => d == objdbmlDocumentMaster) };
        }

        public returndbmlStatus DocumentMasterDelete(int documentId)
        {
            if (DocumentDocumentTypeLinkings.Rows.Any(l => l.DocumentId == documentId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("DocumentDocumentTypeLinking") };
            }
            if (!DocumentMaster.Delete(documentId))
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The document no longer exists.") };
            }
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        public returndbmlStatus DocumentDocumentTypeLinkingInsert(int documentTypeId, int documentId)
        {
            if (DocumentType.Find(documentTypeId) == null || DocumentMaster.Find(documentId) == null)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The document type or the document no longer exists.") };
            }
            int intId = DocumentDocumentTypeLinkings.Insert(new DocumentDocumentTypeLinking { DocumentTypeId = documentTypeId, DocumentId = documentId });
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intId } };
        }

        public returndbmlStatus DocumentDocumentTypeLinkingDelete(int documentTypeId, int documentId)
        {
            var links = DocumentDocumentTypeLinkings.Rows.Where(l => l.DocumentTypeId == documentTypeId && l.DocumentId == documentId).ToList();
            if (links.Count == 0)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The document is not linked to this document type.") };
            }
            links.ForEach(l => DocumentDocumentTypeLinkings.Delete(l.DocumentDocumentTypeLinkingId));
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region ModificationType

        public returndbmlModificationType ModificationTypeGetAll()
        {
            return new returndbmlModificationType { objdbmlStatus = Ok(), objdbmlModificationType = List(ModificationType.Rows.OrderBy(m => m.Sequence)) };
        }

        public returndbmlModificationType ModificationTypeInsert(dbmlModificationType objdbmlModificationType)
        {
            ModificationType.Insert(objdbmlModificationType);
            return ModificationTypeGetAll();
        }

        public returndbmlModificationType ModificationTypeEdit(dbmlModificationType objdbmlModificationType)
        {
            if (!ModificationType.Update(objdbmlModificationType))
            {
                return new returndbmlModificationType { objdbmlStatus = Fail("The modification type no longer exists.") };
            }
            return ModificationTypeGetAll();
        }

        public returndbmlModificationType ModificationTypeDelete(int modificationTypeId)
        {
            if (BPModiTypeLinks.Rows.Any(l => l.ModificationTypeId == modificationTypeId))
            {
                return new returndbmlModificationType { objdbmlStatus = Referenced("BPModiTypeLink") };
            }
            if (!ModificationType.Delete(modificationTypeId))
            {
                return new returndbmlModificationType { objdbmlStatus = Fail("The modification type no longer exists.") };
            }
            return ModificationTypeGetAll();
        }

        #endregion

        #region BPModiTypeLink

        private dbmlBPModiTypeLinkView BPModiTypeLinkView(BPModiTypeLink objLink)
        {
            dbmlModificationType objdbmlModificationType = ModificationType.Find(objLink.ModificationTypeId);
            return new dbmlBPModiTypeLinkView
            {
                BPId = objLink.BPId,
                ModificationTypeId = objLink.ModificationTypeId,
                ModificationTypeName = objdbmlModificationType == null ? null : objdbmlModificationType.ModificationTypeName
            };
        }

        public returndbmlBPModiTypeLinkView BPModiTypeLinkViewGetByBPId(int bpId)
        {
            return new returndbmlBPModiTypeLinkView { objdbmlStatus = Ok(), objdbmlBPModiTypeLinkView = List(BPModiTypeLinks.Rows.Where(l => l.BPId == bpId).Select(BPModiTypeLinkView)) };
        }

        /// <summary>Answers the new link alone: the screen adds it to the links it holds.</summary>
        public returndbmlBPModiTypeLinkView BPModiTypeLinkInsert(dbmlBPModiTypeLinkView objdbmlBPModiTypeLinkView)
        {
            if (BusinessProcess.Find(objdbmlBPModiTypeLinkView.BPId) == null || ModificationType.Find(objdbmlBPModiTypeLinkView.ModificationTypeId) == null)
            {
                return new returndbmlBPModiTypeLinkView { objdbmlStatus = Fail("The business process or the modification type no longer exists.") };
            }
            BPModiTypeLink objLink = new BPModiTypeLink { BPId = objdbmlBPModiTypeLinkView.BPId, ModificationTypeId = objdbmlBPModiTypeLinkView.ModificationTypeId };
            BPModiTypeLinks.Insert(objLink);
            return new returndbmlBPModiTypeLinkView { objdbmlStatus = Ok(), objdbmlBPModiTypeLinkView = List(new[] { BPModiTypeLinkView(objLink) }) };
        }

        public returndbmlStatus BPModiTypeLinkDelete(int businessProcessId, int modificationTypeId)
        {
            var links = BPModiTypeLinks.Rows.Where(l => l.BPId == businessProcessId && l.ModificationTypeId == modificationTypeId).ToList();
            if (links.Count == 0)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The modification type is not linked to this business process.") };
            }
            links.ForEach(l => BPModiTypeLinks.Delete(l.BPModiTypeLinkId));
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region BPAddTypePropertyLink

        private dbmlBPAddTypePropertyLinkView BPAddTypePropertyLinkView(BPAddTypePropertyLink objLink)
        {
            dbmlProperties objdbmlProperties = Properties.Find(objLink.AddTypePropertyId);
            return new dbmlBPAddTypePropertyLinkView
            {
                BPId = objLink.BPId,
                AddTypePropertyId = objLink.AddTypePropertyId,
                Property = objdbmlProperties == null ? null : objdbmlProperties.Property
            };
        }

        public returndbmlBPAddTypePropertyLinkView BPAddTypePropertyLinkViewGetByBPId(int bpId)
        {
            return new returndbmlBPAddTypePropertyLinkView { objdbmlStatus = Ok(), objdbmlBPAddTypePropertyLinkView = List(BPAddTypePropertyLinks.Rows.Where(l => l.BPId == bpId).Select(BPAddTypePropertyLinkView)) };
        }

        /// <summary>Answers the new link alone: the screen adds it to the links it holds.</summary>
        public returndbmlBPAddTypePropertyLinkView BPAddTypePropertyLinkInsert(dbmlBPAddTypePropertyLinkView objdbmlBPAddTypePropertyLinkView)
        {
            if (BusinessProcess.Find(objdbmlBPAddTypePropertyLinkView.BPId) == null || Properties.Find(objdbmlBPAddTypePropertyLinkView.AddTypePropertyId) == null)
            {
                return new returndbmlBPAddTypePropertyLinkView { objdbmlStatus = Fail("The business process or the property no longer exists.") };
            }
            BPAddTypePropertyLink objLink = new BPAddTypePropertyLink { BPId = objdbmlBPAddTypePropertyLinkView.BPId, AddTypePropertyId = objdbmlBPAddTypePropertyLinkView.AddTypePropertyId };
            BPAddTypePropertyLinks.Insert(objLink);
            return new returndbmlBPAddTypePropertyLinkView { objdbmlStatus = Ok(), objdbmlBPAddTypePropertyLinkView = List(new[] { BPAddTypePropertyLinkView(objLink) }) };
        }

        public returndbmlStatus BPAddTypePropertyLinkDelete(int businessProcessId, int addTypePropertyId)
        {
            var links = BPAddTypePropertyLinks.Rows.Where(l => l.BPId == businessProcessId && l.AddTypePropertyId == addTypePropertyId).ToList();
            if (links.Count == 0)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The property is not linked to this business process.") };
            }
            links.ForEach(l => BPAddTypePropertyLinks.Delete(l.BPAddTypePropertyLinkId));
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region MastersCollection

        /// <summary>Answers the new row's id in objPKTable; the screen keeps the row it sent under that id.</summary>
        public returndbmlStatus MastersCollectionInsert(dbmlMastersCollection objdbmlMastersCollection)
        {
            int intId = MastersCollection.Insert(objdbmlMastersCollection);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intId } };
        }

        public returndbmlStatus MastersCollectionEdit(dbmlMastersCollection objdbmlMastersCollection)
        {
            if (!MastersCollection.Update(objdbmlMastersCollection))
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The row no longer exists.") };
            }
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        /// <summary>Removes a row of the given business process; a school medium that a school names stays.</summary>
        public returndbmlStatus MastersCollectionDelete(int mastersCollectionId, int businessProcessId)
        {
            dbmlMastersCollection objdbmlMastersCollection = MastersCollection.Find(mastersCollectionId);
            if (objdbmlMastersCollection == null || objdbmlMastersCollection.BusinessProcessId != businessProcessId)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The row no longer exists.") };
            }
            if (MDMSchool.Rows.Any(s => s.MediumMasterCollectionId == mastersCollectionId))
            {
                return new returndbmlStatus { objdbmlStatus = Referenced("MDMSchool") };
            }
            MastersCollection.Delete(mastersCollectionId);
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion
    }
}
