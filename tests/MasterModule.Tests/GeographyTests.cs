/*
 * Drives the geography masters through MasterWCFagent: districts, tehsils, villages and towns,
 * areas, offices with their addresses, DRDA families, and the MIS lists and report. Two helpers
 * build the chain each test needs, a district under the hard-coded state and a tehsil under that
 * district. Every test gives the helpers its own codes, so its rows can be told apart from rows
 * other tests leave behind. The tests delete in the order the references demand: a district or
 * village that other rows name refuses delete until those rows are gone. Most calls go through
 * ServiceFixture.Call, which hands back the completed event args, but a few agent methods answer
 * directly.
 */
using System;
using System.Linq;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace MasterModule.Tests
{
    /// <summary>
    /// Shares the "service" collection, so these tests never run alongside the department and
    /// designation tests.
    /// </summary>
    [Collection("service")]
    public class GeographyTests
    {
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Inserts a district under CommonHardCodeFunctions.GetStateId() and returns the stored
        /// copy, which holds the id the service gave. The copy is picked from the answer's list by
        /// code, so each caller must pass a code no other district uses, or Single throws.
        /// </summary>
        private dbmlDistrict NewDistrict(string strCode)
        {
            dbmlDistrict row = new dbmlDistrict { DistrictCode = strCode, DistrictEnglish = "District " + strCode, DistrictHindi = "जिला", StateId = CommonHardCodeFunctions.GetStateId(), RecordMode = 1 };
            returndbmlDistrict inserted = ServiceFixture.Call<DistrictInsertCompletedEventArgs>(cb => Agent.DistrictInsert(row, cb)).Result;
            return inserted.objdbmlDistrict.Single(d => d.DistrictCode == strCode);
        }

        /// <summary>
        /// Tehsil insert answers only a status and the new key, not a list. The helper therefore
        /// writes PKTableId into the row it built and returns that row.
        /// </summary>
        private dbmlTehsil NewTehsil(int intDistrictId, string strCode)
        {
            dbmlTehsil row = new dbmlTehsil { TehsilCode = strCode, Tehsil = "Tehsil " + strCode, TehsilHindi = "तहसील", DistrictId = intDistrictId, StateId = 1, OfficeId = 1 };
            returndbmlStatus status = ServiceFixture.Call<TehsilInsertCompletedEventArgs>(cb => Agent.TehsilInsert(row, cb)).Result;
            Assert.Equal(1, status.objdbmlStatus.StatusId);
            row.TehsilId = status.objPKTable.PKTableId;
            return row;
        }

        [Fact]
        public void DistrictInsertEditListsByState()
        {
            dbmlDistrict stored = NewDistrict("GND1");
            stored.DistrictEnglish = "Renamed";
            // The edit answer lists districts, and every one of them must belong to the hard-coded
            // state.
            returndbmlDistrict edited = ServiceFixture.Call<DistrictEditCompletedEventArgs>(cb => Agent.DistrictEdit(stored, cb)).Result;
            Assert.Equal("Renamed", edited.objdbmlDistrict.Single(d => d.DistrictId == stored.DistrictId).DistrictEnglish);
            Assert.All(edited.objdbmlDistrict, d => Assert.Equal(CommonHardCodeFunctions.GetStateId(), d.StateId));
            // StateGetAll answers directly, without a callback. The state the district was stored
            // under must be among the listed states.
            Assert.Contains(Agent.StateGetAll().objdbmlState, s => s.StateId == stored.StateId);
        }

        [Fact]
        public void TehsilInsertedInDistrictIsListed()
        {
            dbmlDistrict district = NewDistrict("GTH1");
            dbmlTehsil tehsil = NewTehsil(district.DistrictId, "GTH1T");
            returndbmlTehsil listed = ServiceFixture.Call<TehsilGetByDistrictIdCompletedEventArgs>(cb => Agent.TehsilGetByDistrictId(district.DistrictId, cb)).Result;
            // The district is new, so its tehsil list must be exactly the one tehsil just
            // inserted.
            Assert.Equal(new[] { tehsil.TehsilId }, listed.objdbmlTehsil.Select(t => t.TehsilId));
        }

        /// <summary>A district that still has a tehsil refuses delete with the REFERENCE message the screen recognises.</summary>
        [Fact]
        public void DistrictWithTehsilRefusesDelete()
        {
            dbmlDistrict district = NewDistrict("GDL1");
            dbmlTehsil tehsil = NewTehsil(district.DistrictId, "GDL1T");
            // The first delete must fail while the tehsil still names the district. The screen
            // matches on the REFERENCE constraint text of the message.
            returndbmlDistrict refused = ServiceFixture.Call<DistrictDeleteCompletedEventArgs>(cb => Agent.DistrictDelete(district.DistrictId, cb)).Result;
            Assert.NotEqual(1, refused.objdbmlStatus.StatusId);
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);

            // Deleting the tehsil first removes the reference. The second district delete then
            // succeeds, and its answer no longer lists the district.
            ServiceFixture.Call<TehsilDeleteCompletedEventArgs>(cb => Agent.TehsilDelete(tehsil.TehsilId, cb));
            returndbmlDistrict deleted = ServiceFixture.Call<DistrictDeleteCompletedEventArgs>(cb => Agent.DistrictDelete(district.DistrictId, cb)).Result;
            Assert.Equal(1, deleted.objdbmlStatus.StatusId);
            Assert.DoesNotContain(deleted.objdbmlDistrict, d => d.DistrictId == district.DistrictId);
        }

        /// <summary>The village/town screen's path; a village a DRDA family names refuses delete.</summary>
        [Fact]
        public void VillageTownInsertListAndDrdaReference()
        {
            dbmlDistrict district = NewDistrict("GVT1");
            dbmlTehsil tehsil = NewTehsil(district.DistrictId, "GVT1T");
            dbmlVillageTown village = new dbmlVillageTown { VillageTownCode = "V1", VillageTown = "Village", VillageTownHindi = "गाँव", VillageTownPropertyId = 119, DistrictId = district.DistrictId, TehsilId = tehsil.TehsilId, StateId = 1 };
            returndbmlVillageTown inserted = ServiceFixture.Call<VillageTownInsertCompletedEventArgs>(cb => Agent.VillageTownInsert(village, cb)).Result;
            // The insert answer holds exactly one village, the new one, and the village id is read
            // from it.
            int intVillageTownId = inserted.objdbmlVillageTown.Single().VillageTownId;

            dbmlDRDA family = new dbmlDRDA { DistrictId = district.DistrictId, TehsilId = tehsil.TehsilId, VillageTownId = intVillageTownId, IDNo = 77, HOF = "Head", FamilyMembers = 4, Score = 12.5m };
            // DRDA insert answers a status with the new key. That key is the DRDAId used to find
            // the family in GetAll and later to delete it.
            returndbmlStatus saved = ServiceFixture.Call<DRDAInsertCompletedEventArgs>(cb => Agent.DRDAInsert(family, cb)).Result;
            returndbmlDRDA listed = ServiceFixture.Call<DRDAGetAllCompletedEventArgs>(cb => Agent.DRDAGetAll(cb)).Result;
            Assert.Equal("Head", listed.objdbmlDRDA.Single(d => d.DRDAId == saved.objPKTable.PKTableId).HOF);

            // Village delete also takes the tehsil id. While the family names the village, the
            // delete refuses with the REFERENCE message.
            returndbmlVillageTown refused = ServiceFixture.Call<VillageTownDeleteCompletedEventArgs>(cb => Agent.VillageTownDelete(intVillageTownId, tehsil.TehsilId, cb)).Result;
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);
            ServiceFixture.Call<DRDADeleteCompletedEventArgs>(cb => Agent.DRDADelete(saved.objPKTable.PKTableId, cb));
            // With the family gone the delete succeeds. The list in its answer is empty because
            // the tehsil had only this village.
            returndbmlVillageTown deleted = ServiceFixture.Call<VillageTownDeleteCompletedEventArgs>(cb => Agent.VillageTownDelete(intVillageTownId, tehsil.TehsilId, cb)).Result;
            Assert.Empty(deleted.objdbmlVillageTown);
        }

        [Fact]
        public void AreaInsertedInTehsilIsListed()
        {
            dbmlDistrict district = NewDistrict("GAR1");
            dbmlTehsil tehsil = NewTehsil(district.DistrictId, "GAR1T");
            dbmlArea area = new dbmlArea { AreaCode = "A1", Area = "Ward 1", AreaHindi = "वार्ड", DistrictId = district.DistrictId, TehsilId = tehsil.TehsilId };
            // The insert's answer is not read. The tehsil's area list shows the stored row, and it
            // is the only area because the tehsil is new.
            ServiceFixture.Call<AreaInsertCompletedEventArgs>(cb => Agent.AreaInsert(area, cb));
            returndbmlArea listed = ServiceFixture.Call<AreaGetByTehsilIdCompletedEventArgs>(cb => Agent.AreaGetByTehsilId(tehsil.TehsilId, cb)).Result;
            Assert.Equal("Ward 1", listed.objdbmlArea.Single().Area);
        }

        /// <summary>An office in a tehsil lists under it, and the address saved with it comes back by process and office.</summary>
        [Fact]
        public void OfficeAndItsAddress()
        {
            dbmlDistrict district = NewDistrict("GOF1");
            dbmlTehsil tehsil = NewTehsil(district.DistrictId, "GOF1T");
            // HeadOffice answers directly, and the first head office listed serves as the parent
            // of the new office.
            int intHeadOfficeId = Agent.HeadOffice().First().HeadOfficeId;
            dbmlOffice office = new dbmlOffice { OfficeName = "AFSO Office GOF1", OfficeHindiName = "कार्यालय", OfficeTypePropId = CommonHardCodeFunctions.GetAFSOOfficePropertyId(), HeadOffice = intHeadOfficeId, DistrictId = district.DistrictId, TehsilId = tehsil.TehsilId, StateId = 1 };
            ServiceFixture.Call<OfficeInsertCompletedEventArgs>(cb => Agent.OfficeInsert(office, cb));
            // The office id is read from the new tehsil's office list, where this office is the
            // only one.
            int intOfficeId = ServiceFixture.Call<OfficeGetByTehsilIdCompletedEventArgs>(cb => Agent.OfficeGetByTehsilId(tehsil.TehsilId, cb)).Result.objdbmlOffice.Single().OfficeId;
            // A lookup by the AFSO office-type property id and the district must find that same
            // office and no other.
            returndbmlOffice afso = ServiceFixture.Call<OfficeGetByAFSOOfficeIdDistrictIdCompletedEventArgs>(cb => Agent.OfficeGetByAFSOOfficeIdDistrictId(CommonHardCodeFunctions.GetAFSOOfficePropertyId(), district.DistrictId, cb)).Result;
            Assert.Equal(intOfficeId, afso.objdbmlOffice.Single().OfficeId);

            // The address belongs to the office through BPId together with DocId, which holds the
            // office id. The same pair fetches it back below.
            int intBPId = 9;
            dbmlAddress address = new dbmlAddress { BPId = intBPId, DocId = intOfficeId, Locality = "Main Road", LocalityHindi = "मुख्य मार्ग", StateId = 1, DistrictId = district.DistrictId, TehsilId = tehsil.TehsilId, VillageTownId = 1, AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId() };
            // AddressInsert and AddressEdit answer directly with a status, where 1 means success.
            Assert.Equal(1, Agent.AddressInsert(address).objdbmlStatus.StatusId);
            dbmlAddress stored = ServiceFixture.Call<AddressGetByBPIdDocIdCompletedEventArgs>(cb => Agent.AddressGetByBPIdDocId(intBPId, intOfficeId, cb)).Result.objdbmlAddress.Single();
            stored.Locality = "New Road";
            Assert.Equal(1, Agent.AddressEdit(stored).objdbmlStatus.StatusId);
            // The edit must replace the stored address, not add a second one, or Single throws.
            Assert.Equal("New Road", ServiceFixture.Call<AddressGetByBPIdDocIdCompletedEventArgs>(cb => Agent.AddressGetByBPIdDocId(intBPId, intOfficeId, cb)).Result.objdbmlAddress.Single().Locality);
        }

        /// <summary>The MIS lists follow the comma-separated id lists; the report lists the shops of the chosen districts.</summary>
        [Fact]
        public void MisListsFollowIdLists()
        {
            dbmlDistrict first = NewDistrict("GMS1");
            dbmlDistrict second = NewDistrict("GMS2");
            dbmlDistrict third = NewDistrict("GMS3");
            // Only the first two districts' tehsils are expected. The third district also gets a
            // tehsil, so a lookup that ignored the id list would fail the test.
            int[] expected = { NewTehsil(first.DistrictId, "GMS1T").TehsilId, NewTehsil(second.DistrictId, "GMS2T").TehsilId };
            NewTehsil(third.DistrictId, "GMS3T");
            // With district ids 12 and 13, for example, the list is "12,13". The call must return
            // the tehsils of those two districts and not the third district's tehsil.
            string strList = first.DistrictId + "," + second.DistrictId;
            returndbmlTehsil tehsils = ServiceFixture.Call<MISTehsilGetbyStrDistrictListCompletedEventArgs>(cb => Agent.MISTehsilGetbyStrDistrictList(strList, cb)).Result;
            // The answer is sorted before comparing, because its order is not what the test
            // checks.
            Assert.Equal(expected, tehsils.objdbmlTehsil.Select(t => t.TehsilId).OrderBy(i => i));

            // Takes the seeded tehsil coded ST, and Single requires it to be the only tehsil with
            // that code.
            dbmlTehsil sample = ServiceFixture.Call<TehsilGetAllCompletedEventArgs>(cb => Agent.TehsilGetAll(cb)).Result.objdbmlTehsil.Single(t => t.TehsilCode == "ST");
            // The list mixes the seeded tehsil with a new one that has no shops, so exactly FPS001
            // and FPS002 must come back.
            returndbmlFPSHeaderView shops = ServiceFixture.Call<MISFPSGetbyStrTehsilListCompletedEventArgs>(cb => Agent.MISFPSGetbyStrTehsilList(sample.TehsilId + "," + expected[0], cb)).Result;
            Assert.Equal(new[] { "FPS001", "FPS002" }, shops.objdbmlHeaderView.Select(f => f.FPSNo).OrderBy(f => f));

            // The report is asked for the seeded district, the shop range FPS002 to FPS002, and
            // dates from yesterday to today. The field names and their types must pair up one to
            // one.
            returnAnonymusType report = ServiceFixture.Call<MISReportGetByParameterCompletedEventArgs>(cb => Agent.MISReportGetByParameter(9, sample.DistrictId.ToString(), "", "FPS002", "FPS002", DateTime.Today.AddDays(-1), DateTime.Today, "", cb)).Result;
            Assert.Equal(report.CommaSepratedFields.Split(',').Length, report.CommaSepratedFieldsTypes.Split(',').Length);
            // Exactly one value line comes back, and it starts with the district, the tehsil and
            // the shop number.
            Assert.StartsWith("Sample District,Sample Tehsil,FPS002,", report.CommaSepratedValues.Single());
            returnAnonymusType none = ServiceFixture.Call<MISReportGetByParameterCompletedEventArgs>(cb => Agent.MISReportGetByParameter(9, strList, "", "", "", DateTime.Today.AddDays(-1), DateTime.Today, "", cb)).Result;
            // The same report over the new districts, which have no shops, gives null values
            // rather than an empty list.
            Assert.Null(none.CommaSepratedValues);
        }
    }
}
