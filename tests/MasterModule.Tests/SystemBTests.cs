/*
 * Drives the document-type, modification-type, add-type property and masters-collection parts of
 * the master service through MasterWCFagent. Most calls go through ServiceFixture.Call with the
 * matching completed-args type; the two document-to-type linking calls are made straight on the
 * agent and answer their status directly. Tests find existing business processes by ViewName
 * through the BPId helper and link new rows to them. They then check that listings by process show
 * the link, that deleting a linked row is refused with the REFERENCE constraint message, and that
 * the delete succeeds once the link is removed.
 */
using System.Linq;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace MasterModule.Tests
{
    /// <summary>Document type links, modification types, add-type property links and masters collections.</summary>
    [Collection("service")]
    public class SystemBTests
    {
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Inserts a document type under the given name, in both its English and Hindi fields, and
        /// returns the stored row with its generated DocumentTypeId.
        /// </summary>
        private dbmlDocumentType InsertDocumentType(string strName)
        {
            dbmlDocumentType row = new dbmlDocumentType { DocumentTypeEnglish = strName, DocumentTypeHindi = strName, CreateId = 1, UpdateId = 1, RecordMode = 1 };
            // Single without a predicate requires the insert to answer exactly one row, unlike the
            // modification type insert below, whose answer is searched by name.
            return ServiceFixture.Call<DocumentTypeInsertCompletedEventArgs>(cb => Agent.DocumentTypeInsert(row, cb)).Result.objdbmlDocumentType.Single();
        }

        /// <summary>
        /// Looks up an existing process by ViewName; First throws when none matches, so the
        /// database must already hold a process for each view name used here, and if several share
        /// a name the first listed is taken.
        /// </summary>
        private int BPId(string strViewName)
        {
            returndbmlBusinessProcess all = ServiceFixture.Call<BusinessProcessGetAllCompletedEventArgs>(cb => Agent.BusinessProcessGetAll(cb)).Result;
            return all.objdbmlBusinessProcess.First(b => b.ViewName == strViewName).BusinessProcessId;
        }

        /// <summary>DocumentTypeLinkView: a type linked to a business process, a document listed under the type.</summary>
        [Fact]
        public void DocumentTypeLinkedToProcessAndDocumentToType()
        {
            dbmlDocumentType type = InsertDocumentType("Ration Card");
            Assert.True(type.DocumentTypeId > 0);
            dbmlDocumentMaster document = new dbmlDocumentMaster { DocumentName = "Electricity Bill", DocumentNameLL = "बिजली बिल", UpdateId = 1, RecordMode = 1 };
            // The insert answers the stored document, which replaces the local object so its
            // generated DocumentId is available for linking.
            document = ServiceFixture.Call<DocumentMasterInsertCompletedEventArgs>(cb => Agent.DocumentMasterInsert(document, cb)).Result.objdbmlDocumentMaster.Single();

            // This linking call is synchronous: it answers the status object directly, without
            // ServiceFixture.Call.
            Assert.Equal(1, Agent.DocumentDocumentTypeLinkingInsert(type.DocumentTypeId, document.DocumentId).objdbmlStatus.StatusId);
            returndbmlDocumentType linked = ServiceFixture.Call<DocumentMastersGetByDocumentTypeIdCompletedEventArgs>(cb => Agent.DocumentMastersGetByDocumentTypeId(type.DocumentTypeId, cb)).Result;
            Assert.Equal(document.DocumentId, linked.objdbmlDocumentMaster.Single().DocumentId);

            int intBPId = BPId("DocumentTypeLinkView");
            dbmlDocumentTypeLink link = new dbmlDocumentTypeLink { BusinessProcessId = intBPId, DocumentTypeId = type.DocumentTypeId, UpdateId = 1 };
            returndbmlStatus inserted = ServiceFixture.Call<DocumentTypeLinkInsertCompletedEventArgs>(cb => Agent.DocumentTypeLinkInsert(link, cb)).Result;
            dbmlDocumentTypeDocumentTypeLinkView listed = ServiceFixture.Call<DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs>(cb => Agent.DocumentTypeLinkGetByBusinessProcessId(intBPId, cb))
                .Result.objdbmlDocTypeDocTypeLinkView.Single(l => l.DocumentTypeId == type.DocumentTypeId);
            // The key answered by the link insert is the DocumentTypeLinkId under which the
            // listing shows the link, and the listing row also carries the type's English name.
            Assert.Equal(inserted.objPKTable.PKTableId, listed.DocumentTypeLinkId);
            Assert.Equal("Ration Card", listed.DocumentTypeEnglish);
        }

        /// <summary>A linked document type or document is not deleted; once unlinked, both are.</summary>
        [Fact]
        public void DeleteOfLinkedDocumentTypeIsRefusedUntilUnlinked()
        {
            dbmlDocumentType type = InsertDocumentType("Address Proof");
            dbmlDocumentMaster document = new dbmlDocumentMaster { DocumentName = "Passport", DocumentNameLL = "पासपोर्ट" };
            document = ServiceFixture.Call<DocumentMasterInsertCompletedEventArgs>(cb => Agent.DocumentMasterInsert(document, cb)).Result.objdbmlDocumentMaster.Single();
            Agent.DocumentDocumentTypeLinkingInsert(type.DocumentTypeId, document.DocumentId);
            // Any existing process serves here; this one is found by the view name used for the
            // add-type property links.
            int intBPId = BPId("BPAddTypePropertyLinkView");
            dbmlDocumentTypeLink link = new dbmlDocumentTypeLink { BusinessProcessId = intBPId, DocumentTypeId = type.DocumentTypeId };
            int intLinkId = ServiceFixture.Call<DocumentTypeLinkInsertCompletedEventArgs>(cb => Agent.DocumentTypeLinkInsert(link, cb)).Result.objPKTable.PKTableId;

            // The type is referenced both by the document link and by the process link, so its
            // delete answers the REFERENCE constraint message, and the document's delete is
            // refused likewise.
            returndbmlDocumentType refused = ServiceFixture.Call<DocumentTypeDeleteCompletedEventArgs>(cb => Agent.DocumentTypeDelete(type.DocumentTypeId, cb)).Result;
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);
            Assert.Contains("REFERENCE constraint", ServiceFixture.Call<DocumentMasterDeleteCompletedEventArgs>(cb => Agent.DocumentMasterDelete(document.DocumentId, cb)).Result.objdbmlStatus.Status);

            // Both links are removed before either delete is retried; the process link delete
            // takes the link id together with the process id.
            Assert.Equal(1, ServiceFixture.Call<DocumentTypeLinkDeleteCompletedEventArgs>(cb => Agent.DocumentTypeLinkDelete(intLinkId, intBPId, cb)).Result.objdbmlStatus.StatusId);
            Assert.Equal(1, Agent.DocumentDocumentTypeLinkingDelete(type.DocumentTypeId, document.DocumentId).objdbmlStatus.StatusId);
            returndbmlDocumentType deleted = ServiceFixture.Call<DocumentTypeDeleteCompletedEventArgs>(cb => Agent.DocumentTypeDelete(type.DocumentTypeId, cb)).Result;
            Assert.Equal(1, deleted.objdbmlStatus.StatusId);
            Assert.DoesNotContain(deleted.objdbmlDocumentType, d => d.DocumentTypeId == type.DocumentTypeId);
            Assert.Equal(1, ServiceFixture.Call<DocumentMasterDeleteCompletedEventArgs>(cb => Agent.DocumentMasterDelete(document.DocumentId, cb)).Result.objdbmlStatus.StatusId);
        }

        /// <summary>ModificationTypeView: links are listed by business process; a linked type is not deleted.</summary>
        [Fact]
        public void ModificationTypeLinksListedByProcessAndDeleteRefusedWhileLinked()
        {
            dbmlModificationType row = new dbmlModificationType { ModificationTypeName = "Name Change", Sequence = 1, CreateId = 1, UpdateId = 1 };
            // The insert answers the list of modification types; the new one is picked by name,
            // and Single fails if that name is already stored.
            dbmlModificationType stored = ServiceFixture.Call<ModificationTypeInsertCompletedEventArgs>(cb => Agent.ModificationTypeInsert(row, cb))
                .Result.objdbmlModificationType.Single(m => m.ModificationTypeName == "Name Change");
            int intBPId = BPId("ModificationTypeView");
            dbmlBPModiTypeLinkView link = new dbmlBPModiTypeLinkView { BPId = intBPId, ModificationTypeId = stored.ModificationTypeId };
            returndbmlBPModiTypeLinkView inserted = ServiceFixture.Call<BPModiTypeLinkInsertCompletedEventArgs>(cb => Agent.BPModiTypeLinkInsert(link, cb)).Result;
            Assert.Equal("Name Change", inserted.objdbmlBPModiTypeLinkView.Single().ModificationTypeName);

            // Exactly one link is expected under the process and none under the next id, which
            // serves only as some other process id; neither may hold other modification type links
            // when the test runs.
            Assert.Single(ServiceFixture.Call<BPModiTypeLinkViewGetByBPIdCompletedEventArgs>(cb => Agent.BPModiTypeLinkViewGetByBPId(intBPId, cb)).Result.objdbmlBPModiTypeLinkView);
            Assert.Empty(ServiceFixture.Call<BPModiTypeLinkViewGetByBPIdCompletedEventArgs>(cb => Agent.BPModiTypeLinkViewGetByBPId(intBPId + 1, cb)).Result.objdbmlBPModiTypeLinkView);

            returndbmlModificationType refused = ServiceFixture.Call<ModificationTypeDeleteCompletedEventArgs>(cb => Agent.ModificationTypeDelete(stored.ModificationTypeId, cb)).Result;
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);

            // The link is removed by process id and type id, after which the type's delete
            // succeeds and its answer no longer lists the type.
            Assert.Equal(1, ServiceFixture.Call<BPModiTypeLinkDeleteCompletedEventArgs>(cb => Agent.BPModiTypeLinkDelete(intBPId, stored.ModificationTypeId, cb)).Result.objdbmlStatus.StatusId);
            returndbmlModificationType deleted = ServiceFixture.Call<ModificationTypeDeleteCompletedEventArgs>(cb => Agent.ModificationTypeDelete(stored.ModificationTypeId, cb)).Result;
            Assert.DoesNotContain(deleted.objdbmlModificationType, m => m.ModificationTypeId == stored.ModificationTypeId);
        }

        /// <summary>BPAddTypePropertyLinkView: an add-type property linked to a business process, then unlinked.</summary>
        [Fact]
        public void AddTypePropertyLinkedToProcessThenUnlinked()
        {
            // Takes the first property of type 56, whichever it is; First throws if that type has
            // none.
            dbmlProperties property = ServiceFixture.Call<PropertiesGetByPropertyTypeIdCompletedEventArgs>(cb => Agent.PropertiesGetByPropertyTypeId(56, cb)).Result.objdbmlProperties.First();
            int intBPId = BPId("BPAddTypePropertyLinkView");
            dbmlBPAddTypePropertyLinkView link = new dbmlBPAddTypePropertyLinkView { BPId = intBPId, AddTypePropertyId = property.PropertyId };
            ServiceFixture.Call<BPAddTypePropertyLinkInsertCompletedEventArgs>(cb => Agent.BPAddTypePropertyLinkInsert(link, cb));

            // Single expects the process to hold only this add-type link, and the listing row
            // shows the linked property's text.
            dbmlBPAddTypePropertyLinkView listed = ServiceFixture.Call<BPAddTypePropertyLinkViewGetByBPIdCompletedEventArgs>(cb => Agent.BPAddTypePropertyLinkViewGetByBPId(intBPId, cb)).Result.objdbmlBPAddTypePropertyLinkView.Single();
            Assert.Equal(property.Property, listed.Property);

            Assert.Equal(1, ServiceFixture.Call<BPAddTypePropertyLinkDeleteCompletedEventArgs>(cb => Agent.BPAddTypePropertyLinkDelete(intBPId, property.PropertyId, cb)).Result.objdbmlStatus.StatusId);
            // After the delete by process id and property id, the process must list no add-type
            // links at all.
            Assert.Empty(ServiceFixture.Call<BPAddTypePropertyLinkViewGetByBPIdCompletedEventArgs>(cb => Agent.BPAddTypePropertyLinkViewGetByBPId(intBPId, cb)).Result.objdbmlBPAddTypePropertyLinkView);
        }

        /// <summary>MasterCollectionView: a row saved under the screen's business process lists there only, under the id answered.</summary>
        [Fact]
        public void MastersCollectionRowListsUnderItsBusinessProcess()
        {
            // The business process id comes from a shared helper; the occupation id used below
            // serves only as a second process under which the row must not appear.
            int intBPId = CommonHardCodeFunctions.GetMediumMasterCollectionBPId();
            dbmlMastersCollection row = new dbmlMastersCollection { BusinessProcessId = intBPId, Code = "HI", NameEnglish = "Hindi", NameHindi = "हिंदी", CreateId = 1, UpdateId = 1 };
            int intId = ServiceFixture.Call<MastersCollectionInsertCompletedEventArgs>(cb => Agent.MastersCollectionInsert(row, cb)).Result.objPKTable.PKTableId;
            // The insert answered just the generated key; writing it back lets the edit name the
            // stored row, which the edit then renames.
            row.MastersCollectionId = intId;
            row.NameEnglish = "Hindi Medium";
            Assert.Equal(1, ServiceFixture.Call<MastersCollectionEditCompletedEventArgs>(cb => Agent.MastersCollectionEdit(row, cb)).Result.objdbmlStatus.StatusId);

            returndbmlMastersCollection listed = ServiceFixture.Call<MastersCollectionGetByBusinessProcessIdCompletedEventArgs>(cb => Agent.MastersCollectionGetByBusinessProcessId(intBPId, cb)).Result;
            Assert.Equal("Hindi Medium", listed.objdbmlMastersCollection.Single(m => m.MastersCollectionId == intId).NameEnglish);
            // Listing under a different process id must not show the row, since rows are filed by
            // their BusinessProcessId.
            returndbmlMastersCollection other = ServiceFixture.Call<MastersCollectionGetByBusinessProcessIdCompletedEventArgs>(cb => Agent.MastersCollectionGetByBusinessProcessId(CommonHardCodeFunctions.GetOccupationTypeId(), cb)).Result;
            Assert.DoesNotContain(other.objdbmlMastersCollection, m => m.MastersCollectionId == intId);

            // The delete takes the process id as well as the row id; the listing is then read
            // again to confirm the row is gone.
            Assert.Equal(1, ServiceFixture.Call<MastersCollectionDeleteCompletedEventArgs>(cb => Agent.MastersCollectionDelete(intId, intBPId, cb)).Result.objdbmlStatus.StatusId);
            listed = ServiceFixture.Call<MastersCollectionGetByBusinessProcessIdCompletedEventArgs>(cb => Agent.MastersCollectionGetByBusinessProcessId(intBPId, cb)).Result;
            Assert.DoesNotContain(listed.objdbmlMastersCollection, m => m.MastersCollectionId == intId);
        }
    }
}
