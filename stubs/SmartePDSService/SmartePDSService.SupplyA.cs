// Replacement for the back-end WCF service: the operations of the commodity, rate, rebate, unit, opening stock,
// bank and gas screens (SupplyA), with the fair price shops, godowns and commodity categories no screen creates.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        /// <summary>A fair price shop; only the active ones answer a look-up by shop number.</summary>
        public class FairPriceShop
        {
            public int FPSId { get; set; }
            public string ShopNo { get; set; }
            public string ShopName { get; set; }
            public bool IsActive { get; set; }
        }

        private readonly Table<FairPriceShop> FairPriceShops = new Table<FairPriceShop>("FPSId");
        private readonly Table<dbmlCommodityCategory> CommodityCategory = new Table<dbmlCommodityCategory>("CategoryId");
        private bool blnSupplyASeeded;

        /// <summary>Shops, godowns and commodity categories: the screens read them but none creates them.</summary>
        private void SeedSupplyA()
        {
            if (blnSupplyASeeded)
            {
                return;
            }
            blnSupplyASeeded = true;
            FairPriceShops.Seed(new FairPriceShop { FPSId = 1, ShopNo = "101", ShopName = "Sample Fair Price Shop", IsActive = true });
            FairPriceShops.Seed(new FairPriceShop { FPSId = 2, ShopNo = "102", ShopName = "Market Road Fair Price Shop", IsActive = true });
            FairPriceShops.Seed(new FairPriceShop { FPSId = 3, ShopNo = "103", ShopName = "Closed Fair Price Shop", IsActive = false });
            Godown.Seed(new dbmlGodown { GodownId = 1, Code = "G01", GodownName = "District Godown" });
            Godown.Seed(new dbmlGodown { GodownId = 2, Code = "G02", GodownName = "Block Godown" });
            CommodityCategory.Seed(new dbmlCommodityCategory { CategoryId = 1, Category = "APL", SchemeTypeId = 1 });
            CommodityCategory.Seed(new dbmlCommodityCategory { CategoryId = 2, Category = "BPL", SchemeTypeId = 1 });
            CommodityCategory.Seed(new dbmlCommodityCategory { CategoryId = 3, Category = "AAY", SchemeTypeId = 2 });
            CommodityCategory.Seed(new dbmlCommodityCategory { CategoryId = 4, Category = "Annapurna", SchemeTypeId = 3 });
        }

        #region Commodity

        public returndbmlCommodity CommodityGetAll()
        {
            return new returndbmlCommodity { objdbmlStatus = Ok(), objdbmlCommodity = Commodity.All() };
        }

        public returndbmlStatus CommodityInsert(dbmlCommodity objdbmlCommodity)
        {
            return StatusWithKey(Commodity.Insert(objdbmlCommodity));
        }

        public returndbmlStatus CommodityEdit(dbmlCommodity objdbmlCommodity)
        {
            return StatusOnly(Commodity.Update(objdbmlCommodity) ? Ok() : Fail("The commodity no longer exists."));
        }

        public returndbmlStatus CommodityDelete(int commodityId)
        {
            if (CommodityRate.Rows.Any(r => r.CommodityId == commodityId))
            {
                return StatusOnly(Referenced("CommodityRate"));
            }
            if (CommodityRebate.Rows.Any(r => r.CommodityId == commodityId))
            {
                return StatusOnly(Referenced("CommodityRebate"));
            }
            if (GodownOpening.Rows.Any(r => r.CommodityId == commodityId))
            {
                return StatusOnly(Referenced("GodownOpening"));
            }
            return StatusOnly(Commodity.Delete(commodityId) ? Ok() : Fail("The commodity no longer exists."));
        }

        #endregion

        #region Commodity category and scheme category view

        public returndbmlCommodityCategory CommodityCategoryGetAll()
        {
            SeedSupplyA();
            return new returndbmlCommodityCategory { objdbmlStatus = Ok(), objdbmlCommodityCategory = CommodityCategory.All() };
        }

        /// <summary>The categories of the scheme types named in a comma-separated id list (e.g. "1,2").</summary>
        public returndbmlCommodityCategory CommodityCategoryGetBySchemeTypeIdsInList(string tpdsSchemeType)
        {
            SeedSupplyA();
            var schemeTypeIds = (tpdsSchemeType ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => int.Parse(s.Trim())).ToList();
            var rows = CommodityCategory.Rows.Where(c => schemeTypeIds.Contains(c.SchemeTypeId))
                .Select(c => new dbmlSchemeCategoryView { CategoryId = c.CategoryId, Category = c.Category, SchemeTypeId = c.SchemeTypeId });
            return new returndbmlCommodityCategory { objdbmlStatus = Ok(), objdbmlSchemeCategoryView = List(rows) };
        }

        public returndbmlSchemeCategory SchemeCategoryViewGetAll()
        {
            return new returndbmlSchemeCategory { objdbmlStatus = Ok(), objdbmlSchemeCategory = SchemeCategory.All() };
        }

        #endregion

        #region Commodity rate

        public returndbmlCommodityRate CommodityRateGetByRateCategoryId(int rateCategoryId)
        {
            return new returndbmlCommodityRate { objdbmlCommodityRate = CommodityRate.Where(r => r.RateCategoryId == rateCategoryId) };
        }

        public returndbmlStatus CommodityRateInsert(dbmlCommodityRate objdbmlCommodityRate)
        {
            return StatusWithKey(CommodityRate.Insert(objdbmlCommodityRate));
        }

        public returndbmlStatus CommodityRateEdit(dbmlCommodityRate objdbmlCommodityRate)
        {
            return StatusOnly(CommodityRate.Update(objdbmlCommodityRate) ? Ok() : Fail("The commodity rate no longer exists."));
        }

        public returndbmlStatus CommodityRateDelete(int commodityRateId)
        {
            return StatusOnly(CommodityRate.Delete(commodityRateId) ? Ok() : Fail("The commodity rate no longer exists."));
        }

        #endregion

        #region Commodity rebate

        public returndbmlActiveFPS ActiveFPSDetailsGetByShopNo(string shopNo)
        {
            SeedSupplyA();
            var rows = FairPriceShops.Rows.Where(f => f.IsActive && f.ShopNo == shopNo)
                .Select(f => new dbmlActiveHeaderView { FPSUniqueId = f.FPSId, ShopName = f.ShopName });
            return new returndbmlActiveFPS { objdbmlStatus = Ok(), objdbmlActiveHeaderView = List(rows) };
        }

        public returndbmlCommodityRebate CommodityRebateGetByFPSId(int fpsId)
        {
            return new returndbmlCommodityRebate { objdbmlStatus = Ok(), objdbmlCommodityRebate = CommodityRebate.Where(r => r.FPSId == fpsId) };
        }

        public returndbmlCommodityRebate CommodityRebateInsert(dbmlCommodityRebate objdbmlCommodityRebate)
        {
            CommodityRebate.Insert(objdbmlCommodityRebate);
            return CommodityRebateGetByFPSId(objdbmlCommodityRebate.FPSId);
        }

        public returndbmlCommodityRebate CommodityRebateEdit(dbmlCommodityRebate objdbmlCommodityRebate)
        {
            if (!CommodityRebate.Update(objdbmlCommodityRebate))
            {
                return new returndbmlCommodityRebate { objdbmlStatus = Fail("The commodity rebate no longer exists.") };
            }
            return CommodityRebateGetByFPSId(objdbmlCommodityRebate.FPSId);
        }

        /// <summary>Deletes the rebate only when it belongs to the given shop, then lists that shop's rebates.</summary>
        public returndbmlCommodityRebate CommodityRebateDeleteGetByCommodityRebateIdFPSId(int commodityRebateId, int fpsId)
        {
            dbmlCommodityRebate objdbmlCommodityRebateRow = CommodityRebate.Find(commodityRebateId);
            if (objdbmlCommodityRebateRow == null || objdbmlCommodityRebateRow.FPSId != fpsId)
            {
                return new returndbmlCommodityRebate { objdbmlStatus = Fail("The commodity rebate does not exist for this fair price shop.") };
            }
            CommodityRebate.Delete(commodityRebateId);
            return CommodityRebateGetByFPSId(fpsId);
        }

        #endregion

        #region UOM and conversions

        /// <summary>The units with ZZLinkRecord set to the number of conversions listed under each.</summary>
        private ObservableCollection<dbmlUOM> UOMWithLinkCount(IEnumerable<dbmlUOM> rows)
        {
            foreach (dbmlUOM objdbmlUOMRow in rows)
            {
                objdbmlUOMRow.ZZLinkRecord = UOMConversion.Rows.Count(c => c.FromUOMId == objdbmlUOMRow.UOMId);
            }
            return List(rows);
        }

        public returndbmlUOM UOMGetAll()
        {
            return new returndbmlUOM { objdbmlStatus = Ok(), objdbmlUOM = UOMWithLinkCount(UOM.Rows) };
        }

        /// <summary>Answers the stored unit alone: the screen adds it to its list.</summary>
        public returndbmlUOM UOMInsert(dbmlUOM objdbmlUOM)
        {
            UOM.Insert(objdbmlUOM);
            return new returndbmlUOM { objdbmlStatus = Ok(), objdbmlUOM = UOMWithLinkCount(new[] { objdbmlUOM }) };
        }

        public returndbmlUOM UOMEdit(dbmlUOM objdbmlUOM)
        {
            if (!UOM.Update(objdbmlUOM))
            {
                return new returndbmlUOM { objdbmlStatus = Fail("The unit no longer exists.") };
            }
            return new returndbmlUOM { objdbmlStatus = Ok(), objdbmlUOM = UOMWithLinkCount(new[] { objdbmlUOM }) };
        }

        public returndbmlUOM UOMDelete(int uomId)
        {
            string strTable = UOMConversion.Rows.Any(c => c.FromUOMId == uomId || c.ToUOMId == uomId) ? "UOMConversion"
                : Commodity.Rows.Any(c => c.StockUOMId == uomId || c.PurchaseUOMId == uomId || c.SupplyUOMId == uomId) ? "Commodity"
                : CommodityRate.Rows.Any(r => r.RateUOM == uomId) ? "CommodityRate"
                : GodownOpening.Rows.Any(g => g.UOMId == uomId) ? "GodownOpening" : null;
            if (strTable != null)
            {
                return new returndbmlUOM { objdbmlStatus = Referenced(strTable) };
            }
            if (!UOM.Delete(uomId))
            {
                return new returndbmlUOM { objdbmlStatus = Fail("The unit no longer exists.") };
            }
            return UOMGetAll();
        }

        public returndbmlUOMConversion UOMConversionGetByUOMId(int uomId)
        {
            return new returndbmlUOMConversion { objdbmlStatus = Ok(), objdbmlUOMConversion = UOMConversion.Where(c => c.FromUOMId == uomId) };
        }

        /// <summary>Answers the stored conversion alone: the screen adds it to its list.</summary>
        public returndbmlUOMConversion UOMConversionInsert(dbmlUOMConversion objdbmlUOMConversion)
        {
            UOMConversion.Insert(objdbmlUOMConversion);
            return new returndbmlUOMConversion { objdbmlStatus = Ok(), objdbmlUOMConversion = List(new[] { objdbmlUOMConversion }) };
        }

        public returndbmlUOMConversion UOMConversionEdit(dbmlUOMConversion objdbmlUOMConversion)
        {
            if (!UOMConversion.Update(objdbmlUOMConversion))
            {
                return new returndbmlUOMConversion { objdbmlStatus = Fail("The unit conversion no longer exists.") };
            }
            return new returndbmlUOMConversion { objdbmlStatus = Ok(), objdbmlUOMConversion = List(new[] { objdbmlUOMConversion }) };
        }

        public returndbmlUOMConversion UOMConversionDelete(int uomConversionId)
        {
            dbmlUOMConversion objdbmlUOMConversionRow = UOMConversion.Find(uomConversionId);
            if (objdbmlUOMConversionRow == null)
            {
                return new returndbmlUOMConversion { objdbmlStatus = Fail("The unit conversion no longer exists.") };
            }
            UOMConversion.Delete(uomConversionId);
            return UOMConversionGetByUOMId(objdbmlUOMConversionRow.FromUOMId);
        }

        #endregion

        #region Godown and opening stock

        public returndbmlGodown GodownGetAll()
        {
            SeedSupplyA();
            return new returndbmlGodown { objdbmlStatus = Ok(), objdbmlGodown = Godown.All() };
        }

        public returndbmlGodownOpening GodownOpeningGetByGodownId(int godownId)
        {
            return new returndbmlGodownOpening { Status = Ok(), listGodownOpening = GodownOpening.Where(g => g.GodownId == godownId) };
        }

        public returndbmlGodownOpening GodownOpeningInsert(dbmlGodownOpening objdbmlGodownOpening)
        {
            GodownOpening.Insert(objdbmlGodownOpening);
            return GodownOpeningGetByGodownId(objdbmlGodownOpening.GodownId);
        }

        public returndbmlGodownOpening GodownOpeningEdit(dbmlGodownOpening objdbmlGodownOpening)
        {
            if (!GodownOpening.Update(objdbmlGodownOpening))
            {
                return new returndbmlGodownOpening { Status = Fail("The opening stock entry no longer exists.") };
            }
            return GodownOpeningGetByGodownId(objdbmlGodownOpening.GodownId);
        }

        /// <summary>Deletes the entry only when it belongs to the given godown, then lists that godown's entries.</summary>
        public returndbmlGodownOpening GodownOpeningDelete(int godownOpeningId, int godownId)
        {
            dbmlGodownOpening objdbmlGodownOpeningRow = GodownOpening.Find(godownOpeningId);
            if (objdbmlGodownOpeningRow == null || objdbmlGodownOpeningRow.GodownId != godownId)
            {
                return new returndbmlGodownOpening { Status = Fail("The opening stock entry does not exist for this godown.") };
            }
            GodownOpening.Delete(godownOpeningId);
            return GodownOpeningGetByGodownId(godownId);
        }

        #endregion

        #region Bank and branches

        public returndbmlBank BankGetAll()
        {
            return new returndbmlBank { objdbmlStatus = Ok(), objdbmlBank = Bank.All() };
        }

        public returndbmlBank BankInsert(dbmlBank objdbmlBank)
        {
            Bank.Insert(objdbmlBank);
            return BankGetAll();
        }

        public returndbmlBank BankEdit(dbmlBank objdbmlBank)
        {
            if (!Bank.Update(objdbmlBank))
            {
                return new returndbmlBank { objdbmlStatus = Fail("The bank no longer exists.") };
            }
            return BankGetAll();
        }

        public returndbmlBank BankDelete(int bankId)
        {
            if (BankBranch.Rows.Any(b => b.BankId == bankId))
            {
                return new returndbmlBank { objdbmlStatus = Referenced("BankBranch") };
            }
            if (!Bank.Delete(bankId))
            {
                return new returndbmlBank { objdbmlStatus = Fail("The bank no longer exists.") };
            }
            return BankGetAll();
        }

        public returndbmlBankBranch BankBranchGetByBankId(int bankId)
        {
            return new returndbmlBankBranch { objdbmlStatus = Ok(), objdbmlBankBranch = BankBranch.Where(b => b.BankId == bankId) };
        }

        /// <summary>Answers the stored branch alone: the screen adds it to its list.</summary>
        public returndbmlBankBranch BankBranchInsert(dbmlBankBranch objdbmlBankBranch)
        {
            BankBranch.Insert(objdbmlBankBranch);
            return new returndbmlBankBranch { objdbmlStatus = Ok(), objdbmlBankBranch = List(new[] { objdbmlBankBranch }) };
        }

        public returndbmlBankBranch BankBranchEdit(dbmlBankBranch objdbmlBankBranch)
        {
            if (!BankBranch.Update(objdbmlBankBranch))
            {
                return new returndbmlBankBranch { objdbmlStatus = Fail("The bank branch no longer exists.") };
            }
            return new returndbmlBankBranch { objdbmlStatus = Ok(), objdbmlBankBranch = List(new[] { objdbmlBankBranch }) };
        }

        /// <summary>Deletes the branch only when it belongs to the given bank, then lists that bank's branches.</summary>
        public returndbmlBankBranch BankBranchDelete(int bankBranchId, int bankId)
        {
            dbmlBankBranch objdbmlBankBranchRow = BankBranch.Find(bankBranchId);
            if (objdbmlBankBranchRow == null || objdbmlBankBranchRow.BankId != bankId)
            {
                return new returndbmlBankBranch { objdbmlStatus = Fail("The branch does not exist for this bank.") };
            }
            BankBranch.Delete(bankBranchId);
            return BankBranchGetByBankId(bankId);
        }

        #endregion

        #region Gas company and agencies

        public returndbmlGasCompany GasCompanyGetAll()
        {
            return new returndbmlGasCompany { objdbmlStatus = Ok(), objdbmlGasCompany = GasCompany.All() };
        }

        public returndbmlGasCompany GasCompanyInsert(dbmlGasCompany objdbmlGasCompany)
        {
            GasCompany.Insert(objdbmlGasCompany);
            return GasCompanyGetAll();
        }

        public returndbmlGasCompany GasCompanyEdit(dbmlGasCompany objdbmlGasCompany)
        {
            if (!GasCompany.Update(objdbmlGasCompany))
            {
                return new returndbmlGasCompany { objdbmlStatus = Fail("The gas company no longer exists.") };
            }
            return GasCompanyGetAll();
        }

        public returndbmlGasCompany GasCompanyDelete(int gasCompanyId)
        {
            if (GasAgency.Rows.Any(a => a.GasCompanyId == gasCompanyId))
            {
                return new returndbmlGasCompany { objdbmlStatus = Referenced("GasAgency") };
            }
            if (!GasCompany.Delete(gasCompanyId))
            {
                return new returndbmlGasCompany { objdbmlStatus = Fail("The gas company no longer exists.") };
            }
            return GasCompanyGetAll();
        }

        public returndbmlGasAgency GasAgencyGetByGasCompanyId(int gasCompanyId)
        {
            return new returndbmlGasAgency { objdbmlGasAgency = GasAgency.Where(a => a.GasCompanyId == gasCompanyId) };
        }

        public returndbmlStatus GasAgencyInsert(dbmlGasAgency objdbmlGasAgency)
        {
            return StatusWithKey(GasAgency.Insert(objdbmlGasAgency));
        }

        public returndbmlStatus GasAgencyEdit(dbmlGasAgency objdbmlGasAgency)
        {
            return StatusOnly(GasAgency.Update(objdbmlGasAgency) ? Ok() : Fail("The gas agency no longer exists."));
        }

        /// <summary>Deletes the agency only when it belongs to the given company.</summary>
        public returndbmlStatus GasAgencyDelete(int gasAgencyId, int gasCompanyId)
        {
            dbmlGasAgency objdbmlGasAgencyRow = GasAgency.Find(gasAgencyId);
            if (objdbmlGasAgencyRow == null || objdbmlGasAgencyRow.GasCompanyId != gasCompanyId)
            {
                return StatusOnly(Fail("The gas agency does not exist for this company."));
            }
            GasAgency.Delete(gasAgencyId);
            return StatusOnly(Ok());
        }

        #endregion
    }
}
