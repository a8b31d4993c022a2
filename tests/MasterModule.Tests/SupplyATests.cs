/*
 * Tests master-data operations of MasterWCFagent against the service hosted once by the "service"
 * collection fixture, so every test in the collection talks to the same host. Each test inserts
 * its own rows, reads them back through a list or filtered query, and checks that a delete of a
 * row another row still references is refused with a "REFERENCE constraint" message. After the
 * referencing row is deleted, the parent delete is tried again. Agent methods that take a callback
 * go through ServiceFixture.Call, which blocks until the callback fires; the others return their
 * reply directly. Lookups filter by the ids each test inserted, so rows left behind by other tests
 * do not change the outcome.
 */
using System;
using System.Linq;
using Common;
using Common.ServiceAgent.CommodityWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace MasterModule.Tests
{
    [Collection("service")]
    public class SupplyATests
    {
        /// <summary>
        /// xUnit makes a new instance of the test class for each test, so each test gets its own
        /// agent.
        /// </summary>
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Builds a commodity whose name and local name are derived from the code, so "WHT" is
        /// stored as "Commodity WHT" with local name "WHT". Returns the new key the service
        /// reports.
        /// </summary>
        private int InsertCommodity(string strCode)
        {
            dbmlCommodity row = new dbmlCommodity { Code = strCode, Commodity = "Commodity " + strCode, CommodityLL = strCode, RecordMode = 1 };
            // The insert reply carries only the new key, in objPKTable, not the stored row.
            return ServiceFixture.Call<CommodityInsertCompletedEventArgs>(cb => Agent.CommodityInsert(row, cb)).Result.objPKTable.PKTableId;
        }

        private int InsertUOM(string strUOM)
        {
            // Only the unit name is set; the key comes back in the insert reply.
            dbmlUOM row = new dbmlUOM { UOM = strUOM };
            // Single throws unless the insert reply lists exactly one unit, which fails the
            // calling test at the insert.
            return ServiceFixture.Call<UOMInsertCompletedEventArgs>(cb => Agent.UOMInsert(row, cb)).Result.objdbmlUOM.Single().UOMId;
        }

        [Fact]
        public void CommodityInsertEditDelete()
        {
            int intId = InsertCommodity("WHT");
            // Single fails the test if the new commodity is missing from the list or listed twice.
            dbmlCommodity stored = ServiceFixture.Call<CommodityGetAllCompletedEventArgs>(cb => Agent.CommodityGetAll(cb)).Result.objdbmlCommodity.Single(c => c.CommodityId == intId);

            stored.Commodity = "Wheat";
            // These tests treat StatusId 1 as success.
            Assert.Equal(1, ServiceFixture.Call<CommodityEditCompletedEventArgs>(cb => Agent.CommodityEdit(stored, cb)).Result.objdbmlStatus.StatusId);
            // Reading the list again proves the edit was stored, not only acknowledged.
            Assert.Equal("Wheat", ServiceFixture.Call<CommodityGetAllCompletedEventArgs>(cb => Agent.CommodityGetAll(cb)).Result.objdbmlCommodity.Single(c => c.CommodityId == intId).Commodity);

            Assert.Equal(1, ServiceFixture.Call<CommodityDeleteCompletedEventArgs>(cb => Agent.CommodityDelete(intId, cb)).Result.objdbmlStatus.StatusId);
            // The list is fetched again after the delete, so this checks the stored state rather
            // than the delete reply.
            Assert.DoesNotContain(ServiceFixture.Call<CommodityGetAllCompletedEventArgs>(cb => Agent.CommodityGetAll(cb)).Result.objdbmlCommodity, c => c.CommodityId == intId);
        }

        /// <summary>A rate lists under its scheme's rate category only, and keeps its commodity from being deleted.</summary>
        [Fact]
        public void CommodityRateListsByRateCategoryAndHoldsItsCommodity()
        {
            int intCommodityId = InsertCommodity("RICE");
            // Any scheme category will do, but its RateCategoryId must be set, because .Value
            // throws on a null.
            dbmlSchemeCategory scheme = ServiceFixture.Call<SchemeCategoryGetAllCompletedEventArgs>(cb => Agent.SchemeCategoryGetAll(cb)).Result.objdbmlSchemeCategory.First();
            dbmlCommodityRate rate = new dbmlCommodityRate { CommodityId = intCommodityId, RateCategoryId = scheme.RateCategoryId.Value, Rate = 2, ExGodownPrice = 2, EndRetailPrice = 3, WEFDate = DateTime.Today };
            // The rate's key comes back in objPKTable, like the commodity's.
            int intRateId = ServiceFixture.Call<CommodityRateInsertCompletedEventArgs>(cb => Agent.CommodityRateInsert(rate, cb)).Result.objPKTable.PKTableId;

            Assert.Contains(ServiceFixture.Call<CommodityRateGetByRateCategoryIdCompletedEventArgs>(cb => Agent.CommodityRateGetByRateCategoryId(scheme.RateCategoryId.Value, cb)).Result.objdbmlCommodityRate, r => r.CommodityRateId == intRateId);
            // Adding 1 gives a different category id; for a category of 4 the query for 5 must not
            // list the rate.
            Assert.DoesNotContain(ServiceFixture.Call<CommodityRateGetByRateCategoryIdCompletedEventArgs>(cb => Agent.CommodityRateGetByRateCategoryId(scheme.RateCategoryId.Value + 1, cb)).Result.objdbmlCommodityRate, r => r.CommodityRateId == intRateId);

            // The delete is refused because the new rate still names the commodity, and Status
            // carries the database's message text.
            returndbmlStatus refused = ServiceFixture.Call<CommodityDeleteCompletedEventArgs>(cb => Agent.CommodityDelete(intCommodityId, cb)).Result;
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);
            // The rate delete succeeds because no other row names it.
            Assert.Equal(1, ServiceFixture.Call<CommodityRateDeleteCompletedEventArgs>(cb => Agent.CommodityRateDelete(intRateId, cb)).Result.objdbmlStatus.StatusId);
        }

        /// <summary>A rebate is added to the shop found by its number, and deleted only for that shop.</summary>
        [Fact]
        public void CommodityRebateDeletedOnlyForItsOwnShop()
        {
            // These calls return their reply directly. Single requires that the hosted rows have
            // exactly one active shop numbered "101" and exactly one numbered "102".
            int intFPSId = Agent.ActiveFPSDetailsGetByShopNo("101").objdbmlActiveHeaderView.Single().FPSUniqueId;
            int intOtherFPSId = Agent.ActiveFPSDetailsGetByShopNo("102").objdbmlActiveHeaderView.Single().FPSUniqueId;
            // The scheme type ids come from CommonHardCodeFunctions, and the test uses the first
            // category they yield.
            dbmlSchemeCategoryView category = Agent.CommodityCategoryGetBySchemeTypeIdsInList(CommonHardCodeFunctions.GetTPDSSchemeType()).objdbmlSchemeCategoryView.First();
            // The property name CatogeryId is used as the type declares it. A new commodity is
            // inserted inline, so the inserted rebate is the only one with that commodity.
            dbmlCommodityRebate rebate = new dbmlCommodityRebate { FPSId = intFPSId, CommodityId = InsertCommodity("SGR"), CatogeryId = category.CategoryId, Rebate = 0.5m, WEFDate = DateTime.Today };
            returndbmlCommodityRebate inserted = ServiceFixture.Call<CommodityRebateInsertCompletedEventArgs>(cb => Agent.CommodityRebateInsert(rebate, cb)).Result;
            // The insert reply lists rebates rather than a key, so the new row is found by its
            // fresh commodity id.
            int intRebateId = inserted.objdbmlCommodityRebate.Single(r => r.CommodityId == rebate.CommodityId).CommodityRebateId;

            // Passing the other shop's id with the right rebate id must not delete the rebate.
            returndbmlCommodityRebate refused = ServiceFixture.Call<CommodityRebateDeleteGetByCommodityRebateIdFPSIdCompletedEventArgs>(cb => Agent.CommodityRebateDeleteGetByCommodityRebateIdFPSId(intRebateId, intOtherFPSId, cb)).Result;
            Assert.NotEqual(1, refused.objdbmlStatus.StatusId);
            // The rebate is still listed for its own shop after the refused delete.
            Assert.Contains(ServiceFixture.Call<CommodityRebateGetByFPSIdCompletedEventArgs>(cb => Agent.CommodityRebateGetByFPSId(intFPSId, cb)).Result.objdbmlCommodityRebate, r => r.CommodityRebateId == intRebateId);

            returndbmlCommodityRebate deleted = ServiceFixture.Call<CommodityRebateDeleteGetByCommodityRebateIdFPSIdCompletedEventArgs>(cb => Agent.CommodityRebateDeleteGetByCommodityRebateIdFPSId(intRebateId, intFPSId, cb)).Result;
            Assert.Equal(1, deleted.objdbmlStatus.StatusId);
            // The delete reply lists the shop's remaining rebates.
            Assert.DoesNotContain(deleted.objdbmlCommodityRebate, r => r.CommodityRebateId == intRebateId);
        }

        /// <summary>Only active shops answer a shop number; categories come only from the scheme types listed.</summary>
        [Fact]
        public void InactiveShopAndOtherSchemeTypesAreNotListed()
        {
            // A shop number with no active shop still gets status 1, with an empty list rather
            // than an error.
            returndbmlActiveFPS inactive = Agent.ActiveFPSDetailsGetByShopNo("103");
            Assert.Equal(1, inactive.objdbmlStatus.StatusId);
            Assert.Empty(inactive.objdbmlActiveHeaderView);
            // The scheme type ids go in as a comma-separated string. Assert.All passes on an empty
            // list, so this only constrains the categories that are returned.
            Assert.All(Agent.CommodityCategoryGetBySchemeTypeIdsInList("1,2").objdbmlSchemeCategoryView, c => Assert.Contains(c.SchemeTypeId, new[] { 1, 2 }));
            // The full category list does hold scheme type 3, so its absence above comes from the
            // filter and not from missing rows.
            Assert.Contains(new CommodityWCFAgent().CommodityCategoryGetAll().objdbmlCommodityCategory, c => c.SchemeTypeId == 3);
        }

        /// <summary>A conversion lists under its from-unit, which counts it, and keeps its to-unit from being deleted.</summary>
        [Fact]
        public void UOMConversionListsByUOMAndHoldsItsUnits()
        {
            int intKgId = InsertUOM("Kg");
            int intQtlId = InsertUOM("Quintal");
            // A quintal converts to the kilogram by a factor of 100, the usual ratio. Quintal is
            // the from-unit and Kg is the to-unit.
            dbmlUOMConversion conversion = new dbmlUOMConversion { FromUOMId = intQtlId, ToUOMId = intKgId, ConversionFactor = 100, ConversionTypePropId = 108 };
            // The insert reply must list exactly one conversion for Single to succeed.
            int intConversionId = ServiceFixture.Call<UOMConversionInsertCompletedEventArgs>(cb => Agent.UOMConversionInsert(conversion, cb)).Result.objdbmlUOMConversion.Single().UomConversionId;
            Assert.Contains(ServiceFixture.Call<UOMConversionGetByUOMIdCompletedEventArgs>(cb => Agent.UOMConversionGetByUOMId(intQtlId, cb)).Result.objdbmlUOMConversion, c => c.UomConversionId == intConversionId);
            // The new Quintal unit has just this one conversion, so its count is 1.
            Assert.Equal(1, ServiceFixture.Call<UOMGetAllCompletedEventArgs>(cb => Agent.UOMGetAll(cb)).Result.objdbmlUOM.Single(u => u.UOMId == intQtlId).ZZLinkRecord);

            // Kg cannot be deleted while the conversion names it as its to-unit.
            Assert.Contains("REFERENCE constraint", ServiceFixture.Call<UOMDeleteCompletedEventArgs>(cb => Agent.UOMDelete(intKgId, cb)).Result.objdbmlStatus.Status);
            Assert.Equal(1, ServiceFixture.Call<UOMConversionDeleteCompletedEventArgs>(cb => Agent.UOMConversionDelete(intConversionId, cb)).Result.objdbmlStatus.StatusId);
            // With the conversion gone, the second delete of Kg succeeds, and its reply lists the
            // remaining units.
            Assert.DoesNotContain(ServiceFixture.Call<UOMDeleteCompletedEventArgs>(cb => Agent.UOMDelete(intKgId, cb)).Result.objdbmlUOM, u => u.UOMId == intKgId);
        }

        /// <summary>An opening entry lists under its godown, and is deleted only for that godown.</summary>
        [Fact]
        public void OpeningStockListsByGodownAndDeletesOnlyForIt()
        {
            var godowns = ServiceFixture.Call<GodownGetAllCompletedEventArgs>(cb => Agent.GodownGetAll(cb)).Result.objdbmlGodown;
            // At least two godowns must exist in the hosted rows, because index 1 throws
            // otherwise.
            int intGodownId = godowns[0].GodownId, intOtherGodownId = godowns[1].GodownId;
            // A new commodity and a new unit make the entry identifiable. Category and scheme are
            // simply the first rows from the commodity agent's lists.
            dbmlGodownOpening opening = new dbmlGodownOpening
            {
                GodownId = intGodownId, Date = DateTime.Today, CommodityId = InsertCommodity("KRS"), UOMId = InsertUOM("Litre"), Balance = 500, AllocationTypeId = 117,
                CategoryId = new CommodityWCFAgent().CommodityCategoryGetAll().objdbmlCommodityCategory.First().CategoryId,
                SchemeId = new CommodityWCFAgent().SchemeCategoryViewGetAll().objdbmlSchemeCategory.First().SchemeCategoryId
            };
            // The insert is synchronous and replies with the godown's opening entries.
            returndbmlGodownOpening inserted = Agent.GodownOpeningInsert(opening);
            int intOpeningId = inserted.listGodownOpening.Single(g => g.CommodityId == opening.CommodityId).GodownOpeningId;
            // The other godown's list must not show the entry.
            Assert.DoesNotContain(Agent.GodownOpeningGetByGodownId(intOtherGodownId).listGodownOpening, g => g.GodownOpeningId == intOpeningId);

            // A delete naming the other godown must not report success.
            Assert.NotEqual(1, Agent.GodownOpeningDelete(intOpeningId, intOtherGodownId).Status.StatusId);
            returndbmlGodownOpening deleted = Agent.GodownOpeningDelete(intOpeningId, intGodownId);
            Assert.Equal(1, deleted.Status.StatusId);
            // The delete reply lists the remaining entries, so the check needs no further fetch.
            Assert.DoesNotContain(deleted.listGodownOpening, g => g.GodownOpeningId == intOpeningId);
        }

        /// <summary>A branch lists under its bank, which cannot be deleted while it has branches.</summary>
        [Fact]
        public void BankBranchListsByBankAndHoldsItsBank()
        {
            dbmlBank bank = new dbmlBank { Bank = "State Co-operative Bank" };
            // The insert reply lists banks, and Single by name requires that no other bank in the
            // reply has the same name.
            int intBankId = ServiceFixture.Call<BankInsertCompletedEventArgs>(cb => Agent.BankInsert(bank, cb)).Result.objdbmlBank.Single(b => b.Bank == bank.Bank).BankId;
            dbmlBankBranch branch = new dbmlBankBranch { BankId = intBankId, BankBranchCode = "MN01", BankBranch = "Main", IFSCCode = "SCBK0000001", BranchAddress = "Station Road" };
            // The test expects the branch insert reply to hold exactly this one branch.
            int intBranchId = ServiceFixture.Call<BankBranchInsertCompletedEventArgs>(cb => Agent.BankBranchInsert(branch, cb)).Result.objdbmlBankBranch.Single().BankBranchId;
            Assert.Contains(ServiceFixture.Call<BankBranchGetByBankIdCompletedEventArgs>(cb => Agent.BankBranchGetByBankId(intBankId, cb)).Result.objdbmlBankBranch, b => b.BankBranchId == intBranchId);

            // The bank delete is refused while the branch names the bank.
            Assert.Contains("REFERENCE constraint", ServiceFixture.Call<BankDeleteCompletedEventArgs>(cb => Agent.BankDelete(intBankId, cb)).Result.objdbmlStatus.Status);
            // The branch delete takes the bank id and replies with that bank's remaining branches.
            // The list is empty here because the bank had only this branch.
            Assert.Empty(ServiceFixture.Call<BankBranchDeleteCompletedEventArgs>(cb => Agent.BankBranchDelete(intBranchId, intBankId, cb)).Result.objdbmlBankBranch);
            // The second bank delete succeeds and its reply no longer lists the bank.
            Assert.DoesNotContain(ServiceFixture.Call<BankDeleteCompletedEventArgs>(cb => Agent.BankDelete(intBankId, cb)).Result.objdbmlBank, b => b.BankId == intBankId);
        }

        /// <summary>An agency lists under its company, which cannot be deleted while it has agencies.</summary>
        [Fact]
        public void GasAgencyListsByCompanyAndHoldsItsCompany()
        {
            dbmlGasCompany company = new dbmlGasCompany { GasCompany = "Sample Gas" };
            // As with banks, the company is found in the insert reply by a unique name.
            int intCompanyId = ServiceFixture.Call<GasCompanyInsertCompletedEventArgs>(cb => Agent.GasCompanyInsert(company, cb)).Result.objdbmlGasCompany.Single(c => c.GasCompany == company.GasCompany).GasCompanyId;
            dbmlGasAgency agency = new dbmlGasAgency { GasCompanyId = intCompanyId, GasAgencyCode = "A1", GasAgency = "City Gas Agency", MobileNo = "9000000001" };
            // The agency insert, unlike the company insert, returns only the new key.
            int intAgencyId = ServiceFixture.Call<GasAgencyInsertCompletedEventArgs>(cb => Agent.GasAgencyInsert(agency, cb)).Result.objPKTable.PKTableId;
            Assert.Contains(ServiceFixture.Call<GasAgencyGetByGasCompanyIdCompletedEventArgs>(cb => Agent.GasAgencyGetByGasCompanyId(intCompanyId, cb)).Result.objdbmlGasAgency, a => a.GasAgencyId == intAgencyId);

            Assert.Contains("REFERENCE constraint", ServiceFixture.Call<GasCompanyDeleteCompletedEventArgs>(cb => Agent.GasCompanyDelete(intCompanyId, cb)).Result.objdbmlStatus.Status);
            // The agency delete also takes the company id.
            Assert.Equal(1, ServiceFixture.Call<GasAgencyDeleteCompletedEventArgs>(cb => Agent.GasAgencyDelete(intAgencyId, intCompanyId, cb)).Result.objdbmlStatus.StatusId);
            Assert.DoesNotContain(ServiceFixture.Call<GasCompanyDeleteCompletedEventArgs>(cb => Agent.GasCompanyDelete(intCompanyId, cb)).Result.objdbmlGasCompany, c => c.GasCompanyId == intCompanyId);
        }
    }
}
