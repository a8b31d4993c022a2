/*
 * Declares the supply-area operations of the back-end contract ISmartePDSService. Each
 * [OperationContract] method becomes one synchronous WCF operation because the interface carries
 * [ServiceContract] in its root partial declaration. Operation names must stay unique across every
 * partial file, since WCF tells operations apart by name and none here set a Name. Reads return a
 * returndbml wrapper of the entity. Writes return either returndbmlStatus or that same wrapper,
 * and callers must handle whichever type each one declares.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        /// <summary>
        /// The shop is looked up by its shop number as a string, not by a numeric id.
        /// </summary>
        [OperationContract]
        returndbmlActiveFPS ActiveFPSDetailsGetByShopNo(string shopNo);

        /// <summary>
        /// A link is addressed by the pair of business process id and equipment id, so removing one
        /// needs both values.
        /// </summary>
        [OperationContract]
        returndbmlStatus BPEquipementLinkDelete(int businessProcessId, int equipementId);

        [OperationContract]
        returndbmlBPEquipementLink BPEquipementLinkGetByBPId(int bpId);

        /// <summary>
        /// Insert takes the view type dbmlBPEquipementLinkView rather than a plain link row, and
        /// returns only a status.
        /// </summary>
        [OperationContract]
        returndbmlStatus BPEquipementLinkInsert(dbmlBPEquipementLinkView objdbmlBPEquipementLinkView);

        /// <summary>
        /// Deleting a branch also needs the bank id, and the call returns returndbmlBankBranch
        /// rather than a status.
        /// </summary>
        [OperationContract]
        returndbmlBankBranch BankBranchDelete(int bankBranchId, int bankId);

        [OperationContract]
        returndbmlBankBranch BankBranchEdit(dbmlBankBranch objdbmlBankBranch);

        [OperationContract]
        returndbmlBankBranch BankBranchGetByBankId(int bankId);

        [OperationContract]
        returndbmlBankBranch BankBranchInsert(dbmlBankBranch objdbmlBankBranch);

        /// <summary>
        /// Every bank write returns the returndbmlBank wrapper, delete included, so callers read
        /// the outcome from that type.
        /// </summary>
        [OperationContract]
        returndbmlBank BankDelete(int bankId);

        [OperationContract]
        returndbmlBank BankEdit(dbmlBank objdbmlBank);

        [OperationContract]
        returndbmlBank BankGetAll();

        [OperationContract]
        returndbmlBank BankInsert(dbmlBank objdbmlBank);

        [OperationContract]
        returndbmlBusinessProcess BusinessProcessGetByParentBPId(int parentBPId);

        [OperationContract]
        returndbmlCommodityCategory CommodityCategoryGetAll();

        /// <summary>
        /// Takes its filter as one string, unlike the id-keyed lookups around it.
        /// </summary>
        [OperationContract]
        returndbmlCommodityCategory CommodityCategoryGetBySchemeTypeIdsInList(string tpdsSchemeType);

        /// <summary>
        /// Commodity writes return returndbmlStatus, while CommodityGetAll returns the
        /// returndbmlCommodity wrapper.
        /// </summary>
        [OperationContract]
        returndbmlStatus CommodityDelete(int commodityId);

        [OperationContract]
        returndbmlStatus CommodityEdit(dbmlCommodity objdbmlCommodity);

        [OperationContract]
        returndbmlCommodity CommodityGetAll();

        [OperationContract]
        returndbmlStatus CommodityInsert(dbmlCommodity objdbmlCommodity);

        [OperationContract]
        returndbmlStatus CommodityRateDelete(int commodityRateId);

        [OperationContract]
        returndbmlStatus CommodityRateEdit(dbmlCommodityRate objdbmlCommodityRate);

        [OperationContract]
        returndbmlCommodityRate CommodityRateGetByRateCategoryId(int rateCategoryId);

        [OperationContract]
        returndbmlStatus CommodityRateInsert(dbmlCommodityRate objdbmlCommodityRate);

        /// <summary>
        /// Delete is keyed by both the rebate id and the FPS id. Like Edit and Insert, it returns
        /// returndbmlCommodityRebate.
        /// </summary>
        [OperationContract]
        returndbmlCommodityRebate CommodityRebateDeleteGetByCommodityRebateIdFPSId(int commodityRebateId, int fpsId);

        [OperationContract]
        returndbmlCommodityRebate CommodityRebateEdit(dbmlCommodityRebate objdbmlCommodityRebate);

        [OperationContract]
        returndbmlCommodityRebate CommodityRebateGetByFPSId(int fpsId);

        [OperationContract]
        returndbmlCommodityRebate CommodityRebateInsert(dbmlCommodityRebate objdbmlCommodityRebate);

        [OperationContract]
        returndbmlStatus EquipementRateDelete(int equipementRateId);

        [OperationContract]
        returndbmlStatus EquipementRateEdit(dbmlEquipementRate objdbmlEquipementRate);

        [OperationContract]
        returndbmlEquipementRate EquipementRateGetByEquipmentId(int equipmentId);

        [OperationContract]
        returndbmlStatus EquipementRateInsert(dbmlEquipementRate objdbmlEquipementRate);

        /// <summary>
        /// Equipment tree writes return the returndbmlEquipementTree wrapper, unlike the equipment
        /// rate writes above, which return a status.
        /// </summary>
        [OperationContract]
        returndbmlEquipementTree EquipementTreeDelete(int equipementId);

        [OperationContract]
        returndbmlEquipementTree EquipementTreeEdit(dbmlEquipementTree objdbmlEquipementTree);

        [OperationContract]
        returndbmlEquipementTree EquipementTreeGetAll();

        [OperationContract]
        returndbmlEquipementTree EquipementTreeInsert(dbmlEquipementTree objdbmlEquipementTree);

        /// <summary>
        /// Spelled "Equipment", while its neighbours use "Equipement". Callers must use each name
        /// exactly as declared, and this one returns the same wrapper type as EquipementTreeGetAll.
        /// </summary>
        [OperationContract]
        returndbmlEquipementTree EquipmentGroupsGetAll();

        /// <summary>
        /// Deleting an agency needs the gas company id as well. Agency writes return a status,
        /// while gas company writes return returndbmlGasCompany.
        /// </summary>
        [OperationContract]
        returndbmlStatus GasAgencyDelete(int gasAgencyId, int gasCompanyId);

        [OperationContract]
        returndbmlStatus GasAgencyEdit(dbmlGasAgency objdbmlGasAgency);

        [OperationContract]
        returndbmlGasAgency GasAgencyGetByGasCompanyId(int gasCompanyId);

        [OperationContract]
        returndbmlStatus GasAgencyInsert(dbmlGasAgency objdbmlGasAgency);

        [OperationContract]
        returndbmlGasCompany GasCompanyDelete(int gasCompanyId);

        [OperationContract]
        returndbmlGasCompany GasCompanyEdit(dbmlGasCompany objdbmlGasCompany);

        [OperationContract]
        returndbmlGasCompany GasCompanyGetAll();

        [OperationContract]
        returndbmlGasCompany GasCompanyInsert(dbmlGasCompany objdbmlGasCompany);

        [OperationContract]
        returndbmlGodown GodownGetAll();

        /// <summary>
        /// Deleting an opening needs the godown id as well as its own id.
        /// </summary>
        [OperationContract]
        returndbmlGodownOpening GodownOpeningDelete(int godownOpeningId, int godownId);

        [OperationContract]
        returndbmlGodownOpening GodownOpeningEdit(dbmlGodownOpening objdbmlGodownOpening);

        [OperationContract]
        returndbmlGodownOpening GodownOpeningGetByGodownId(int godownId);

        [OperationContract]
        returndbmlGodownOpening GodownOpeningInsert(dbmlGodownOpening objdbmlGodownOpening);

        [OperationContract]
        returndbmlSchemeCategory SchemeCategoryViewGetAll();

        [OperationContract]
        returndbmlUOMConversion UOMConversionDelete(int uomConversionId);

        [OperationContract]
        returndbmlUOMConversion UOMConversionEdit(dbmlUOMConversion objdbmlUOMConversion);

        [OperationContract]
        returndbmlUOMConversion UOMConversionGetByUOMId(int uomId);

        [OperationContract]
        returndbmlUOMConversion UOMConversionInsert(dbmlUOMConversion objdbmlUOMConversion);

        [OperationContract]
        returndbmlUOM UOMDelete(int uomId);

        [OperationContract]
        returndbmlUOM UOMEdit(dbmlUOM objdbmlUOM);

        [OperationContract]
        returndbmlUOM UOMGetAll();

        [OperationContract]
        returndbmlUOM UOMInsert(dbmlUOM objdbmlUOM);
    }
}
