/*
 * Exercises the ICDS master services end to end against a live service: offices saved with a
 * present address, contractors, office-contractor links, grievances and FAQs. Each test creates
 * its own rows through the agent field, reads them back by key or by list, and checks the answer,
 * so each step depends on the service state the step before it left. Some calls answer directly;
 * the rest go through ServiceFixture.Call, which takes the callback form of a call and yields the
 * completed event args whose Result is read. A StatusId of 1 is treated as success and any other
 * value as refusal.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace MasterModule.Tests
{
    /// <summary>
    /// Belongs to the xUnit "service" collection, so it does not run in parallel with the other
    /// test classes in that collection, which also write to the service.
    /// </summary>
    [Collection("service")]
    public class ICDSTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own agent
        /// instance.
        /// </summary>
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>Saves an office with its present address as DefineICDSOfficeViewModel does, and returns its key.</summary>
        private int InsertOffice(string strCode)
        {
            // BPId 29 and the local-language name are fixed; only the code varies, and the name is
            // built from it, e.g. "ICDS-O1" gives "Office ICDS-O1".
            dbmlICDSOffice office = new dbmlICDSOffice { Code = strCode, ICDSOfficeName = "Office " + strCode, ICDSOfficeLL = "कार्यालय", BPId = 29, ContactPerson = "Asha", ActiveDate = DateTime.Today };
            // The address must carry the present-address type, because the load test later picks
            // it out by that type.
            dbmlAddress address = new dbmlAddress { BPId = 29, StateId = CommonHardCodeFunctions.GetStateId(), AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId(), Locality = "Ward 4", LocalityHindi = "वार्ड 4" };
            // The office and its address go together as one-row collections in a single insert
            // call.
            returndbmlICDSOffice inserted = Agent.ICDSOfficeInsert(new returndbmlICDSOffice
            {
                objdbmlICDSOffice = new ObservableCollection<dbmlICDSOffice> { office },
                objdbmlAddress = new ObservableCollection<dbmlAddress> { address }
            });
            // Asserting here stops every calling test at the insert when it fails, rather than
            // later on a meaningless key.
            Assert.Equal(1, inserted.objdbmlStatus.StatusId);
            // The new office key comes back in objdbmlPKTable, and the tests use it for loads,
            // links and deletes.
            return inserted.objdbmlPKTable.PKTableId;
        }

        [Fact]
        public void ICDSOfficeInsertLoadEditDelete()
        {
            int intOfficeId = InsertOffice("ICDS-O1");
            // The load by key answers the office rows together with its addresses, from which the
            // present one is picked.
            returndbmlICDSOffice loaded = ServiceFixture.Call<ICDSOfficeGetByICDSOfficeIdCompletedEventArgs>(cb => Agent.ICDSOfficeGetByICDSOfficeId(intOfficeId, cb)).Result;
            dbmlAddress address = loaded.objdbmlAddress.Single(a => a.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId());
            Assert.Equal("Ward 4", address.Locality);
            // The address's DocId must equal the office key, which shows the service tied the
            // address to the office it was saved with.
            Assert.Equal(intOfficeId, address.DocId);

            // The loaded objects are changed in place and the same container goes back, so office
            // and address are edited in one call.
            loaded.objdbmlICDSOffice[0].ContactNo = "9876543210";
            address.Locality = "Ward 5";
            Assert.Equal(1, Agent.ICDSOfficeEdit(loaded).objdbmlStatus.StatusId);
            returndbmlICDSOffice reloaded = ServiceFixture.Call<ICDSOfficeGetByICDSOfficeIdCompletedEventArgs>(cb => Agent.ICDSOfficeGetByICDSOfficeId(intOfficeId, cb)).Result;
            Assert.Equal("9876543210", reloaded.objdbmlICDSOffice.Single().ContactNo);
            // Single also checks that the edit did not add a second address for the office.
            Assert.Equal("Ward 5", reloaded.objdbmlAddress.Single().Locality);

            Assert.Equal(1, Agent.ICDSOfficeDelete(intOfficeId).objdbmlStatus.StatusId);
            // After the delete, the load by key is expected not to succeed, so any status other
            // than 1 passes.
            Assert.NotEqual(1, ServiceFixture.Call<ICDSOfficeGetByICDSOfficeIdCompletedEventArgs>(cb => Agent.ICDSOfficeGetByICDSOfficeId(intOfficeId, cb)).Result.objdbmlStatus.StatusId);
        }

        [Fact]
        public void ICDSContractorInsertEditListed()
        {
            // The term runs one year from today; RecordMode is the enum value cast to byte because
            // the row field is a byte.
            dbmlICDSContractor row = new dbmlICDSContractor { Code = "ICDS-C1", ContractorName = "Annapurna Foods", ContractorNameLL = "अन्नपूर्णा", ActiveDate = DateTime.Today, TerminateDate = DateTime.Today.AddYears(1), RecordMode = (byte)RecordMode.AddMode };
            returndbmlStatus inserted = ServiceFixture.Call<ICDSContractorInsertCompletedEventArgs>(cb => Agent.ICDSContractorInsert(row, cb)).Result;
            // The insert answers only a status and the new key, so the key is written back into
            // the row; the edit and the later lookup in the full list both find the row by it.
            row.ICDSContractorId = inserted.objPKTable.PKTableId;

            row.ContractorName = "Annapurna Foods Ltd";
            Assert.Equal(1, ServiceFixture.Call<ICDSContractorEditCompletedEventArgs>(cb => Agent.ICDSContractorEdit(row, cb)).Result.objdbmlStatus.StatusId);
            returndbmlICDSContractor listed = ServiceFixture.Call<ICDSContractorGetAllCompletedEventArgs>(cb => Agent.ICDSContractorGetAll(cb)).Result;
            // The list holds every contractor, so the row is found by its key before its edited
            // name is checked.
            Assert.Equal("Annapurna Foods Ltd", listed.objdbmlICDSContractor.Single(c => c.ICDSContractorId == row.ICDSContractorId).ContractorName);
        }

        /// <summary>OfficeContractorView: a link added to an office lists for that office, and the office cannot go while it does.</summary>
        [Fact]
        public void OfficeContractorLinkListsForItsOfficeAndHoldsTheOffice()
        {
            int intOfficeId = InsertOffice("ICDS-O2");
            int intOtherOfficeId = InsertOffice("ICDS-O3");
            // Contractor 7 is a fixed key taken to exist; only the first new office gets a link.
            returndbmlStatus linked = Agent.ICDSOfficeContractorLinkInsert(new dbmlICDSOfficeContractorLink { ICDSOfficeId = intOfficeId, ICDSContractorId = 7, RecordMode = 1 });
            Assert.Equal(1, linked.objdbmlStatus.StatusId);

            returndbmlICDSOffice links = ServiceFixture.Call<ICDSOfficeContractorLinkGetByICDSOfficeIdCompletedEventArgs>(cb => Agent.ICDSOfficeContractorLinkGetByICDSOfficeId(intOfficeId, cb)).Result;
            // Exactly one link must list for the office, and it must be the one whose key the
            // insert returned.
            Assert.Equal(linked.objPKTable.PKTableId, links.objdbmlICDSOfficeContractorLink.Single().ICDSOfficeContractorLinkId);
            // The second office has no link, so its list is empty; this shows the lookup filters
            // on the office key.
            Assert.Empty(ServiceFixture.Call<ICDSOfficeContractorLinkGetByICDSOfficeIdCompletedEventArgs>(cb => Agent.ICDSOfficeContractorLinkGetByICDSOfficeId(intOtherOfficeId, cb)).Result.objdbmlICDSOfficeContractorLink);

            // The link still references the office, so the delete is refused and the status
            // carries the database's reference-constraint text instead of 1.
            dbmlStatus refused = Agent.ICDSOfficeDelete(intOfficeId).objdbmlStatus;
            Assert.NotEqual(1, refused.StatusId);
            Assert.Contains("REFERENCE constraint", refused.Status);
        }

        [Fact]
        public void LogicallyDeletedContractorAndLinkNoLongerList()
        {
            dbmlICDSContractor row = new dbmlICDSContractor { Code = "ICDS-C2", ContractorName = "Poshan Kendra", ContractorNameLL = "पोषण", ActiveDate = DateTime.Today, TerminateDate = DateTime.Today.AddYears(1) };
            int intContractorId = ServiceFixture.Call<ICDSContractorInsertCompletedEventArgs>(cb => Agent.ICDSContractorInsert(row, cb)).Result.objPKTable.PKTableId;
            // The logical delete succeeds, and the full listing must then leave the contractor
            // out.
            Assert.Equal(1, ServiceFixture.Call<ICDSContractorLogicalDeleteByICDSContractorIdCompletedEventArgs>(cb => Agent.ICDSContractorLogicalDeleteByICDSContractorId(intContractorId, cb)).Result.objdbmlStatus.StatusId);
            Assert.DoesNotContain(ServiceFixture.Call<ICDSContractorGetAllCompletedEventArgs>(cb => Agent.ICDSContractorGetAll(cb)).Result.objdbmlICDSContractor, c => c.ICDSContractorId == intContractorId);

            int intOfficeId = InsertOffice("ICDS-O4");
            // Contractor 8 is a fixed key; the link key is read straight from the insert's
            // objPKTable.
            int intLinkId = Agent.ICDSOfficeContractorLinkInsert(new dbmlICDSOfficeContractorLink { ICDSOfficeId = intOfficeId, ICDSContractorId = 8 }).objPKTable.PKTableId;
            Assert.Equal(1, Agent.ICDSOfficeContractorLinkLogicalDeleteByICDSOfficeContractorLinkId(intLinkId).objdbmlStatus.StatusId);
            Assert.Empty(ServiceFixture.Call<ICDSOfficeContractorLinkGetByICDSOfficeIdCompletedEventArgs>(cb => Agent.ICDSOfficeContractorLinkGetByICDSOfficeId(intOfficeId, cb)).Result.objdbmlICDSOfficeContractorLink);
            // A live link blocks an office delete, but a logically deleted one does not, so this
            // delete succeeds.
            Assert.Equal(1, Agent.ICDSOfficeDelete(intOfficeId).objdbmlStatus.StatusId);
        }

        [Fact]
        public void GrievanceInsertEditDeleteForItsRaiser()
        {
            // Grievances hang on a raised-by property; the first property of that type the service
            // returns is used as the raiser.
            returndbmlProperties raisers = ServiceFixture.Call<PropertiesGetByPropertyTypeIdCompletedEventArgs>(cb => Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetRaisedByPropertyTypeId(), cb)).Result;
            int intRaisedById = raisers.objdbmlProperties.First().PropertyId;
            dbmlGrievance row = new dbmlGrievance { GrievanceEnglish = "Ration not received", Remark = "monthly", RaisedByPropertyId = intRaisedById };
            // The insert answers the stored row, with its new key, as the only entry in
            // objdbmlGrievance.
            dbmlGrievance stored = ServiceFixture.Call<GrievanceInsertCompletedEventArgs>(cb => Agent.GrievanceInsert(row, cb)).Result.objdbmlGrievance.Single();
            Assert.Contains(ServiceFixture.Call<GrievanceGetByRaisedIdCompletedEventArgs>(cb => Agent.GrievanceGetByRaisedId(intRaisedById, cb)).Result.objdbmlGrievance, g => g.GrievanceId == stored.GrievanceId);

            stored.GrievanceEnglish = "Ration short";
            // The edit answers the edited row, so its text is checked straight from the answer.
            Assert.Equal("Ration short", ServiceFixture.Call<GrievanceEditCompletedEventArgs>(cb => Agent.GrievanceEdit(stored, cb)).Result.objdbmlGrievance.Single().GrievanceEnglish);

            // The delete takes both the grievance key and its raiser's key, and it answers a
            // grievance list that must no longer hold this one.
            returndbmlGrievance deleted = ServiceFixture.Call<GrievanceDeleteCompletedEventArgs>(cb => Agent.GrievanceDelete(stored.GrievanceId, intRaisedById, cb)).Result;
            Assert.Equal(1, deleted.objdbmlStatus.StatusId);
            Assert.DoesNotContain(deleted.objdbmlGrievance, g => g.GrievanceId == stored.GrievanceId);
        }

        /// <summary>FAQView: a FAQ lists only under its grievance property; its answer is kept with it.</summary>
        [Fact]
        public void FAQListedOnlyForItsGrievanceProperty()
        {
            // At least two raised-by properties must exist: the first owns the FAQ, and the second
            // is the property it must not list under.
            ObservableCollection<dbmlProperties> raisers = ServiceFixture.Call<PropertiesGetByPropertyTypeIdCompletedEventArgs>(cb => Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetRaisedByPropertyTypeId(), cb)).Result.objdbmlProperties;
            int intPropertyId = raisers[0].PropertyId;
            int intOtherPropertyId = raisers[1].PropertyId;
            // The answer is an RTF string that is stored as it is; the verbatim literal keeps the
            // backslashes.
            dbmlFAQ row = new dbmlFAQ { FAQEnglish = "How to get a ration card?", FAQAnswer = @"{\rtf1 Apply at the office.}", FAQPropertyId = intPropertyId };
            dbmlFAQ stored = ServiceFixture.Call<FAQInsertCompletedEventArgs>(cb => Agent.FAQInsert(row, cb)).Result.objdbmlFAQ.Single();

            // The FAQ must come back under its own property with its answer text unchanged.
            Assert.Contains(ServiceFixture.Call<FAQGetByGrivancePropIdCompletedEventArgs>(cb => Agent.FAQGetByGrivancePropId(intPropertyId, cb)).Result.objdbmlFAQ, f => f.FAQId == stored.FAQId && f.FAQAnswer == row.FAQAnswer);
            Assert.DoesNotContain(ServiceFixture.Call<FAQGetByGrivancePropIdCompletedEventArgs>(cb => Agent.FAQGetByGrivancePropId(intOtherPropertyId, cb)).Result.objdbmlFAQ, f => f.FAQId == stored.FAQId);

            stored.FAQAnswer = @"{\rtf1 Apply online.}";
            Assert.Equal(stored.FAQAnswer, ServiceFixture.Call<FAQEditCompletedEventArgs>(cb => Agent.FAQEdit(stored, cb)).Result.objdbmlFAQ.Single().FAQAnswer);
            // A delete under the wrong property is refused, so the FAQ is still there for the next
            // delete.
            Assert.NotEqual(1, ServiceFixture.Call<FAQDeleteCompletedEventArgs>(cb => Agent.FAQDelete(stored.FAQId, intOtherPropertyId, cb)).Result.objdbmlStatus.StatusId);
            // With the right property the delete succeeds and answers an FAQ list without this
            // one.
            Assert.DoesNotContain(ServiceFixture.Call<FAQDeleteCompletedEventArgs>(cb => Agent.FAQDelete(stored.FAQId, intPropertyId, cb)).Result.objdbmlFAQ, f => f.FAQId == stored.FAQId);
        }
    }
}
