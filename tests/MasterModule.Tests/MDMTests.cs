/*
 * Exercises the mid-day-meal master services against a live service: DDO offices, contractors and
 * schools, each saved with a present address, plus the office-contractor and contractor-school
 * links between them. Three helpers each build a row with one address, insert it and return its
 * new key without checking the status, so a failed insert only shows up in a later assertion that
 * uses the key. Schools need an office key, so the office is always created first. Where the
 * office must be deleted, the school goes before it. The link tests check that a logical delete
 * drops a link from every listing that showed it.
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
    /// <summary>The mid-day-meal screens: DDO offices, contractors, schools and the links between them.</summary>
    [Collection("service")]
    public class MDMTests
    {
        /// <summary>
        /// BPId for offices; contractors and schools use BPId + 1 (26) and BPId + 2 (27).
        /// </summary>
        private const int BPId = 25;
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Wraps one row in an ObservableCollection, the shape the insert and edit containers take
        /// for their row lists.
        /// </summary>
        private static ObservableCollection<T> One<T>(T row)
        {
            return new ObservableCollection<T> { row };
        }

        /// <summary>
        /// Every address is of the present-address type with state 1, and the same text fills both
        /// the English and the Hindi locality; it always carries BPId 25, whatever row it is saved
        /// with.
        /// </summary>
        private static dbmlAddress PresentAddress(string strLocality)
        {
            return new dbmlAddress { StateId = 1, AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId(), Locality = strLocality, LocalityHindi = strLocality, BPId = BPId };
        }

        private int NewDDO(string strName)
        {
            dbmlMDMDDO row = new dbmlMDMDDO { Code = strName, DDOName = strName, DDONameLL = strName, BPId = BPId, ActiveDate = DateTime.Today };
            // The office and its address go in one insert; only the new key is returned, read from
            // objdbmlPKTable.
            return Agent.MDMDDOInsert(new returndbmlMDMDDO { objdbmlMDMDDO = One(row), objdbmlAddress = One(PresentAddress("Ward 1")) }).objdbmlPKTable.PKTableId;
        }

        private int NewContractor(string strName)
        {
            dbmlMDMContractor row = new dbmlMDMContractor { Code = strName, ContractorName = strName, BPId = BPId + 1 };
            return Agent.MDMContractorInsert(new returndbmlMDMContractor { objdbmlMDMContractor = One(row), objdbmlAddress = One(PresentAddress("Market")) }).objdbmlPKTable.PKTableId;
        }

        private int NewSchool(string strName, int intDDOId)
        {
            // MDMDDOId ties the school to its office, and the by-office lookup filters on it.
            dbmlMDMSchool row = new dbmlMDMSchool { Code = strName, SchoolName = strName, MDMDDOId = intDDOId, BPId = BPId + 2 };
            return Agent.MDMSchoolInsert(new returndbmlMDMSchool { objdbmlMDMSchool = One(row), objdbmlAddress = One(PresentAddress("School Road")) }).objdbmlPKTable.PKTableId;
        }

        /// <summary>DefineDDOOfficesView: the address saved with an office comes back with it, also after an edit.</summary>
        [Fact]
        public void DDOAddressComesBackWithTheOffice()
        {
            int intDDOId = NewDDO("DDO North");
            returndbmlMDMDDO loaded = ServiceFixture.Call<MDMDDOGetByMDMDDOIdCompletedEventArgs>(cb => Agent.MDMDDOGetByMDMDDOId(intDDOId, cb)).Result;
            Assert.Equal("DDO North", loaded.objdbmlMDMDDO.Single().DDOName);
            // Single checks that the load returned exactly the one address saved with the office.
            dbmlAddress address = loaded.objdbmlAddress.Single();
            Assert.Equal("Ward 1", address.Locality);

            address.Locality = "Ward 2";
            // The edit sends the loaded office rows unchanged, together with a new collection that
            // holds only the changed address.
            Assert.Equal(1, Agent.MDMDDOEdit(new returndbmlMDMDDO { objdbmlMDMDDO = loaded.objdbmlMDMDDO, objdbmlAddress = One(address) }).objdbmlStatus.StatusId);
            loaded = ServiceFixture.Call<MDMDDOGetByMDMDDOIdCompletedEventArgs>(cb => Agent.MDMDDOGetByMDMDDOId(intDDOId, cb)).Result;
            Assert.Equal("Ward 2", loaded.objdbmlAddress.Single().Locality);
            // The office must also appear in the full list, not only in the load by key.
            Assert.Contains(ServiceFixture.Call<MDMDDOGetAllCompletedEventArgs>(cb => Agent.MDMDDOGetAll(cb)).Result.objdbmlMDMDDO, d => d.MDMDDOId == intDDOId);
        }

        /// <summary>DefineContractorsView: insert, edit, reload by id, delete.</summary>
        [Fact]
        public void ContractorInsertEditDelete()
        {
            int intContractorId = NewContractor("Kitchen Co");
            returndbmlMDMContractor loaded = ServiceFixture.Call<MDMContractorGetByMDMContractorIdCompletedEventArgs>(cb => Agent.MDMContractorGetByMDMContractorId(intContractorId, cb)).Result;
            // The contractor is changed in place on the loaded container, which goes back to the
            // edit whole.
            loaded.objdbmlMDMContractor[0].ContactNo = "12345";
            // The edit's answer is not checked; the reload below shows whether the change took
            // effect.
            Agent.MDMContractorEdit(loaded);
            loaded = ServiceFixture.Call<MDMContractorGetByMDMContractorIdCompletedEventArgs>(cb => Agent.MDMContractorGetByMDMContractorId(intContractorId, cb)).Result;
            Assert.Equal("12345", loaded.objdbmlMDMContractor.Single().ContactNo);
            // The address went back unchanged in the edit, so its locality must still be the one
            // set at insert.
            Assert.Equal("Market", loaded.objdbmlAddress.Single().Locality);

            Assert.Equal(1, Agent.MDMContractorDelete(intContractorId).objdbmlStatus.StatusId);
            // A load by key after the delete is expected not to succeed.
            Assert.NotEqual(1, ServiceFixture.Call<MDMContractorGetByMDMContractorIdCompletedEventArgs>(cb => Agent.MDMContractorGetByMDMContractorId(intContractorId, cb)).Result.objdbmlStatus.StatusId);
        }

        /// <summary>DefineSchoolsView: a school is listed under its office only; an office with schools is not deleted.</summary>
        [Fact]
        public void SchoolListsUnderItsOfficeAndHoldsIt()
        {
            int intDDOId = NewDDO("DDO East");
            int intSchoolId = NewSchool("Primary School 1", intDDOId);
            // Only the new school lists under the new office, compared as a one-element key
            // sequence.
            Assert.Equal(new[] { intSchoolId }, ServiceFixture.Call<MDMSchoolGetByDDOIdCompletedEventArgs>(cb => Agent.MDMSchoolGetByDDOId(intDDOId, cb)).Result.objdbmlMDMSchool.Select(s => s.MDMSchoolId));
            // An office key 1000 higher is taken as an office with no schools, so its list is
            // empty.
            Assert.Empty(ServiceFixture.Call<MDMSchoolGetByDDOIdCompletedEventArgs>(cb => Agent.MDMSchoolGetByDDOId(intDDOId + 1000, cb)).Result.objdbmlMDMSchool);

            // The school still references the office, so the first office delete is refused with
            // the reference-constraint text; the school must be deleted first for the office
            // delete to pass.
            Assert.Contains("REFERENCE constraint", Agent.MDMDDODelete(intDDOId).objdbmlStatus.Status);
            Assert.Equal(1, Agent.MDMSchoolDelete(intSchoolId).objdbmlStatus.StatusId);
            Assert.Equal(1, Agent.MDMDDODelete(intDDOId).objdbmlStatus.StatusId);
        }

        /// <summary>
        /// ContractorSchoolLinkView: a contractor linked to an office, a school linked to both; the school is then
        /// reported as linked, and after the logical deletes neither link lists.
        /// </summary>
        [Fact]
        public void LogicallyDeletedLinksNoLongerList()
        {
            int intDDOId = NewDDO("DDO West");
            int intContractorId = NewContractor("Meals Ltd");
            int intSchoolId = NewSchool("Primary School 2", intDDOId);

            // The office-contractor link is saved before the school link that names the same
            // office and contractor.
            dbmlMDMDDOContractorLink contractorLink = new dbmlMDMDDOContractorLink { MDMDDOId = intDDOId, MDMContractorId = intContractorId, RecordMode = (byte)RecordMode.Insert };
            int intContractorLinkId = ServiceFixture.Call<MDMDDOContractorLinkInsertCompletedEventArgs>(cb => Agent.MDMDDOContractorLinkInsert(contractorLink, cb)).Result.objPKTable.PKTableId;
            // The school link names office, contractor and school together, with reference number
            // "0" and today's dates.
            dbmlMDMContractorSchoolLink schoolLink = new dbmlMDMContractorSchoolLink { MDMDDOId = intDDOId, MDMContractorId = intContractorId, MDMSchoolId = intSchoolId, ReferenceNo = "0", ReferenceDate = DateTime.Today, ValidFrom = DateTime.Today };
            int intSchoolLinkId = Agent.MDMContractorSchoolLinkInsert(schoolLink).objPKTable.PKTableId;

            // The lookup by school and contractor answers the name view row, whose DDOName is the
            // office the link names.
            Assert.Equal("DDO West", Agent.GetContractorNameViewGetBySchoolIdContractorId(intSchoolId, intContractorId).objdbmlGetContractorNameViewView.Single().DDOName);
            // Exactly the new link lists for this office and contractor pair.
            Assert.Equal(new[] { intSchoolLinkId }, ServiceFixture.Call<MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorIdCompletedEventArgs>(cb => Agent.MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(intDDOId, intContractorId, cb)).Result.listMDMContractorSchoolLink.Select(l => l.MDMContractorSchoolLinkId));

            Assert.Equal(1, ServiceFixture.Call<MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkIdCompletedEventArgs>(cb => Agent.MDMContractorSchoolLinkLogicalDeleteByMDMContractorSchoolLinkId(intSchoolLinkId, cb)).Result.objdbmlStatus.StatusId);
            // After the logical delete, both the pair listing and the name view come back empty,
            // so neither shows logically deleted links.
            Assert.Empty(ServiceFixture.Call<MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorIdCompletedEventArgs>(cb => Agent.MDMContractorSchoolLinkGetByMDMDDOIdMDMContractorId(intDDOId, intContractorId, cb)).Result.listMDMContractorSchoolLink);
            Assert.Empty(Agent.GetContractorNameViewGetBySchoolIdContractorId(intSchoolId, intContractorId).objdbmlGetContractorNameViewView);

            // The office-contractor link is still listed after the school link is removed, so it
            // stands on its own.
            Assert.Contains(ServiceFixture.Call<MDMDDOContractorLinkGetByMDMDDOIdCompletedEventArgs>(cb => Agent.MDMDDOContractorLinkGetByMDMDDOId(intDDOId, cb)).Result.objdbmlMDMDDOContractorLink, l => l.MDMDDOContractorLinkId == intContractorLinkId);
            // The status of this logical delete is not asserted; the empty list after it is the
            // check.
            ServiceFixture.Call<MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkIdCompletedEventArgs>(cb => Agent.MDMDDOContractorLinkLogicalDeleteByMDMDDOContractorLinkId(intContractorLinkId, cb));
            Assert.Empty(ServiceFixture.Call<MDMDDOContractorLinkGetByMDMDDOIdCompletedEventArgs>(cb => Agent.MDMDDOContractorLinkGetByMDMDDOId(intDDOId, cb)).Result.objdbmlMDMDDOContractorLink);
        }

        /// <summary>MDMContractorSchoolLinkView: the schools ticked on an edit come back as detail rows; a delete removes the link.</summary>
        [Fact]
        public void ContractorSchoolLinkKeepsItsSchools()
        {
            int intDDOId = NewDDO("DDO South");
            int intContractorId = NewContractor("Food Works");
            int intSchoolId = NewSchool("Primary School 3", intDDOId);
            // The header names the office and contractor but no school; schools go in as detail
            // rows sent by the edit.
            dbmlMDMContractorSchoolLink header = new dbmlMDMContractorSchoolLink { MDMDDOId = intDDOId, MDMContractorId = intContractorId, ReferenceNo = "R/1", ReferenceDate = DateTime.Today, ValidFrom = DateTime.Today };
            // The insert key is written back into the header, so the edit, the later loads and the
            // delete all address this link.
            header.MDMContractorSchoolLinkId = Agent.MDMContractorSchoolLinkInsert(header).objPKTable.PKTableId;

            // The detail row's own key field is set to the school key, and the reload expects that
            // same value back.
            dbmlMDMContractorSchoolLinkDetail detail = new dbmlMDMContractorSchoolLinkDetail { MDMContractorSchoolLinkDetailId = intSchoolId, MDMContractorSchoolLinkId = header.MDMContractorSchoolLinkId };
            // The edit carries the header and its one detail row together in one container.
            Agent.MDMContractorSchoolLinkEdit(new returndbmlMDMContractorSchoolLink { objdbmlMDMContractorSchoolLink = One(header), objdbmlMDMContractorSchoolLinkDetail = One(detail) });
            returndbmlMDMContractorSchoolLink loaded = ServiceFixture.Call<MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompletedEventArgs>(cb => Agent.MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(header.MDMContractorSchoolLinkId, cb)).Result;
            Assert.Equal("R/1", loaded.objdbmlMDMContractorSchoolLink.Single().ReferenceNo);
            Assert.Equal(intSchoolId, loaded.objdbmlMDMContractorSchoolLinkDetail.Single().MDMContractorSchoolLinkDetailId);
            // The link must also appear in the view listing of all contractor-school links.
            Assert.Contains(ServiceFixture.Call<MDMContractorSchoolLinkViewGetAllCompletedEventArgs>(cb => Agent.MDMContractorSchoolLinkViewGetAll(cb)).Result.listMDMContractorSchoolLink, l => l.MDMContractorSchoolLinkId == header.MDMContractorSchoolLinkId);

            Assert.Equal(1, Agent.MDMContractorSchoolLinkDelete(header.MDMContractorSchoolLinkId).objdbmlStatus.StatusId);
            // After the delete, the load by key is expected not to succeed.
            Assert.NotEqual(1, ServiceFixture.Call<MDMContractorSchoolLinkGetByMDMContractorSchoolLinkIdCompletedEventArgs>(cb => Agent.MDMContractorSchoolLinkGetByMDMContractorSchoolLinkId(header.MDMContractorSchoolLinkId, cb)).Result.objdbmlStatus.StatusId);
        }
    }
}
