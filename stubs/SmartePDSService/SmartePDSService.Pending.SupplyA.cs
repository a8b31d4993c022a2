// Replacement for the back-end WCF service: operations of the SupplyA screens not answered yet. They move out of
// this file as they are implemented; the file goes once all of them are.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        public returndbmlActiveFPS ActiveFPSDetailsGetByShopNo(string shopNo)
        {
            throw new NotSupportedException("ActiveFPSDetailsGetByShopNo is not served yet.");
        }

        public returndbmlBankBranch BankBranchDelete(int bankBranchId, int bankId)
        {
            throw new NotSupportedException("BankBranchDelete is not served yet.");
        }

        public returndbmlBankBranch BankBranchEdit(dbmlBankBranch objdbmlBankBranch)
        {
            throw new NotSupportedException("BankBranchEdit is not served yet.");
        }

        public returndbmlBankBranch BankBranchGetByBankId(int bankId)
        {
            throw new NotSupportedException("BankBranchGetByBankId is not served yet.");
        }

        public returndbmlBankBranch BankBranchInsert(dbmlBankBranch objdbmlBankBranch)
        {
            throw new NotSupportedException("BankBranchInsert is not served yet.");
        }

        public returndbmlBank BankDelete(int bankId)
        {
            throw new NotSupportedException("BankDelete is not served yet.");
        }

        public returndbmlBank BankEdit(dbmlBank objdbmlBank)
        {
            throw new NotSupportedException("BankEdit is not served yet.");
        }

        public returndbmlBank BankGetAll()
        {
            throw new NotSupportedException("BankGetAll is not served yet.");
        }

        public returndbmlBank BankInsert(dbmlBank objdbmlBank)
        {
            throw new NotSupportedException("BankInsert is not served yet.");
        }

        public returndbmlCommodityCategory CommodityCategoryGetAll()
        {
            throw new NotSupportedException("CommodityCategoryGetAll is not served yet.");
        }

        public returndbmlCommodityCategory CommodityCategoryGetBySchemeTypeIdsInList(string tpdsSchemeType)
        {
            throw new NotSupportedException("CommodityCategoryGetBySchemeTypeIdsInList is not served yet.");
        }

        public returndbmlStatus CommodityDelete(int commodityId)
        {
            throw new NotSupportedException("CommodityDelete is not served yet.");
        }

        public returndbmlStatus CommodityEdit(dbmlCommodity objdbmlCommodity)
        {
            throw new NotSupportedException("CommodityEdit is not served yet.");
        }

        public returndbmlCommodity CommodityGetAll()
        {
            throw new NotSupportedException("CommodityGetAll is not served yet.");
        }

        public returndbmlStatus CommodityInsert(dbmlCommodity objdbmlCommodity)
        {
            throw new NotSupportedException("CommodityInsert is not served yet.");
        }

        public returndbmlStatus CommodityRateDelete(int commodityRateId)
        {
            throw new NotSupportedException("CommodityRateDelete is not served yet.");
        }

        public returndbmlStatus CommodityRateEdit(dbmlCommodityRate objdbmlCommodityRate)
        {
            throw new NotSupportedException("CommodityRateEdit is not served yet.");
        }

        public returndbmlCommodityRate CommodityRateGetByRateCategoryId(int rateCategoryId)
        {
            throw new NotSupportedException("CommodityRateGetByRateCategoryId is not served yet.");
        }

        public returndbmlStatus CommodityRateInsert(dbmlCommodityRate objdbmlCommodityRate)
        {
            throw new NotSupportedException("CommodityRateInsert is not served yet.");
        }

        public returndbmlCommodityRebate CommodityRebateDeleteGetByCommodityRebateIdFPSId(int commodityRebateId, int fpsId)
        {
            throw new NotSupportedException("CommodityRebateDeleteGetByCommodityRebateIdFPSId is not served yet.");
        }

        public returndbmlCommodityRebate CommodityRebateEdit(dbmlCommodityRebate objdbmlCommodityRebate)
        {
            throw new NotSupportedException("CommodityRebateEdit is not served yet.");
        }

        public returndbmlCommodityRebate CommodityRebateGetByFPSId(int fpsId)
        {
            throw new NotSupportedException("CommodityRebateGetByFPSId is not served yet.");
        }

        public returndbmlCommodityRebate CommodityRebateInsert(dbmlCommodityRebate objdbmlCommodityRebate)
        {
            throw new NotSupportedException("CommodityRebateInsert is not served yet.");
        }

        public returndbmlStatus GasAgencyDelete(int gasAgencyId, int gasCompanyId)
        {
            throw new NotSupportedException("GasAgencyDelete is not served yet.");
        }

        public returndbmlStatus GasAgencyEdit(dbmlGasAgency objdbmlGasAgency)
        {
            throw new NotSupportedException("GasAgencyEdit is not served yet.");
        }

        public returndbmlGasAgency GasAgencyGetByGasCompanyId(int gasCompanyId)
        {
            throw new NotSupportedException("GasAgencyGetByGasCompanyId is not served yet.");
        }

        public returndbmlStatus GasAgencyInsert(dbmlGasAgency objdbmlGasAgency)
        {
            throw new NotSupportedException("GasAgencyInsert is not served yet.");
        }

        public returndbmlGasCompany GasCompanyDelete(int gasCompanyId)
        {
            throw new NotSupportedException("GasCompanyDelete is not served yet.");
        }

        public returndbmlGasCompany GasCompanyEdit(dbmlGasCompany objdbmlGasCompany)
        {
            throw new NotSupportedException("GasCompanyEdit is not served yet.");
        }

        public returndbmlGasCompany GasCompanyGetAll()
        {
            throw new NotSupportedException("GasCompanyGetAll is not served yet.");
        }

        public returndbmlGasCompany GasCompanyInsert(dbmlGasCompany objdbmlGasCompany)
        {
            throw new NotSupportedException("GasCompanyInsert is not served yet.");
        }

        public returndbmlGodown GodownGetAll()
        {
            throw new NotSupportedException("GodownGetAll is not served yet.");
        }

        public returndbmlGodownOpening GodownOpeningDelete(int godownOpeningId, int godownId)
        {
            throw new NotSupportedException("GodownOpeningDelete is not served yet.");
        }

        public returndbmlGodownOpening GodownOpeningEdit(dbmlGodownOpening objdbmlGodownOpening)
        {
            throw new NotSupportedException("GodownOpeningEdit is not served yet.");
        }

        public returndbmlGodownOpening GodownOpeningGetAll()
        {
            throw new NotSupportedException("GodownOpeningGetAll is not served yet.");
        }

        public returndbmlGodownOpening GodownOpeningGetByGodownId(int godownId)
        {
            throw new NotSupportedException("GodownOpeningGetByGodownId is not served yet.");
        }

        public returndbmlGodownOpening GodownOpeningInsert(dbmlGodownOpening objdbmlGodownOpening)
        {
            throw new NotSupportedException("GodownOpeningInsert is not served yet.");
        }

        public returndbmlSchemeCategory SchemeCategoryViewGetAll()
        {
            throw new NotSupportedException("SchemeCategoryViewGetAll is not served yet.");
        }

        public returndbmlUOMConversion UOMConversionDelete(int uomConversionId)
        {
            throw new NotSupportedException("UOMConversionDelete is not served yet.");
        }

        public returndbmlUOMConversion UOMConversionEdit(dbmlUOMConversion objdbmlUOMConversion)
        {
            throw new NotSupportedException("UOMConversionEdit is not served yet.");
        }

        public returndbmlUOMConversion UOMConversionGetByUOMId(int uomId)
        {
            throw new NotSupportedException("UOMConversionGetByUOMId is not served yet.");
        }

        public returndbmlUOMConversion UOMConversionInsert(dbmlUOMConversion objdbmlUOMConversion)
        {
            throw new NotSupportedException("UOMConversionInsert is not served yet.");
        }

        public returndbmlUOM UOMDelete(int uomId)
        {
            throw new NotSupportedException("UOMDelete is not served yet.");
        }

        public returndbmlUOM UOMEdit(dbmlUOM objdbmlUOM)
        {
            throw new NotSupportedException("UOMEdit is not served yet.");
        }

        public returndbmlUOM UOMGetAll()
        {
            throw new NotSupportedException("UOMGetAll is not served yet.");
        }

        public returndbmlUOM UOMInsert(dbmlUOM objdbmlUOM)
        {
            throw new NotSupportedException("UOMInsert is not served yet.");
        }
    }
}
