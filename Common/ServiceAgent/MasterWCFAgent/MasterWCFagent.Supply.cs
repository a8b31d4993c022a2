/*
 * Forwards master-data operations for banks and branches, commodities with their rates and
 * rebates, equipment and equipment rates, gas companies and agencies, godowns and godown openings,
 * units of measure and business-process links to the remote service, one agent method per remote
 * operation. Each method puts its arguments into a lambda over the service instance and hands that
 * lambda to ServiceCall. The Sync forms return the service's result straight to the caller. The
 * Async forms return nothing and pass the caller's EventHandler along, so their result is read
 * from the completed event args. None of these methods reads or writes a field, and each one goes
 * through ServiceCall.
 */
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial interface IMasterWCFagent
    {
        /// <summary>
        /// Members with a returndbml return type hand the service result back to the caller
        /// directly. Members that take an EventHandler return void, so any data they fetch can only
        /// be read inside that handler, not from the call itself. Because MasterWCFagent implements
        /// this interface, a member added here needs a matching public method in the class below,
        /// or the class no longer compiles.
        /// </summary>
        returndbmlActiveFPS ActiveFPSDetailsGetByShopNo(string shopNo);
        /// <summary>
        /// The BPEquipementLink operations mix both styles: delete and insert return a
        /// returndbmlStatus directly, while the lookup by business process delivers its list
        /// through a callback. A screen that inserts and then reloads therefore gets the insert
        /// status in hand before it starts the callback-based reload.
        /// </summary>
        returndbmlStatus BPEquipementLinkDelete(int businessProcessId, int equipementId);
        void BPEquipementLinkGetByBPId(int bpId, EventHandler<BPEquipementLinkGetByBPIdCompletedEventArgs> callback);
        returndbmlStatus BPEquipementLinkInsert(dbmlBPEquipementLinkView objdbmlBPEquipementLinkView);
        /// <summary>
        /// Both ids are int, so passing bank id and branch id in the wrong order still compiles.
        /// The order is branch first, then bank, and the implementation forwards them to the
        /// service in the same order.
        /// </summary>
        void BankBranchDelete(int bankBranchId, int bankId, EventHandler<BankBranchDeleteCompletedEventArgs> callback);
        void BankBranchEdit(dbmlBankBranch objdbmlBankBranch, EventHandler<BankBranchEditCompletedEventArgs> callback);
        void BankBranchGetByBankId(int bankId, EventHandler<BankBranchGetByBankIdCompletedEventArgs> callback);
        void BankBranchInsert(dbmlBankBranch objdbmlBankBranch, EventHandler<BankBranchInsertCompletedEventArgs> callback);
        void BankDelete(int bankId, EventHandler<BankDeleteCompletedEventArgs> callback);
        void BankEdit(dbmlBank objdbmlBank, EventHandler<BankEditCompletedEventArgs> callback);
        void BankGetAll(EventHandler<BankGetAllCompletedEventArgs> callback);
        void BankInsert(dbmlBank objdbmlBank, EventHandler<BankInsertCompletedEventArgs> callback);
        void BusinessProcessGetByParentBPId(int parentBPId, EventHandler<BusinessProcessGetByParentBPIdCompletedEventArgs> callback);
        /// <summary>
        /// The scheme-type argument is a single plain string. Nothing in this agent splits, trims
        /// or checks it before it goes to the service.
        /// </summary>
        returndbmlCommodityCategory CommodityCategoryGetBySchemeTypeIdsInList(string tpdsSchemeType);
        void CommodityDelete(int commodityId, EventHandler<CommodityDeleteCompletedEventArgs> callback);
        void CommodityEdit(dbmlCommodity objdbmlCommodity, EventHandler<CommodityEditCompletedEventArgs> callback);
        void CommodityGetAll(EventHandler<CommodityGetAllCompletedEventArgs> callback);
        void CommodityInsert(dbmlCommodity objdbmlCommodity, EventHandler<CommodityInsertCompletedEventArgs> callback);
        void CommodityRateDelete(int commodityRateId, EventHandler<CommodityRateDeleteCompletedEventArgs> callback);
        void CommodityRateEdit(dbmlCommodityRate objdbmlCommodityRate, EventHandler<CommodityRateEditCompletedEventArgs> callback);
        void CommodityRateGetByRateCategoryId(int rateCategoryId, EventHandler<CommodityRateGetByRateCategoryIdCompletedEventArgs> callback);
        void CommodityRateInsert(dbmlCommodityRate objdbmlCommodityRate, EventHandler<CommodityRateInsertCompletedEventArgs> callback);
        /// <summary>
        /// Takes the rebate id first and the FPS id second. Both are int, so a swapped pair is not
        /// caught at compile time.
        /// </summary>
        void CommodityRebateDeleteGetByCommodityRebateIdFPSId(int commodityRebateId, int fpsId, EventHandler<CommodityRebateDeleteGetByCommodityRebateIdFPSIdCompletedEventArgs> callback);
        void CommodityRebateEdit(dbmlCommodityRebate objdbmlCommodityRebate, EventHandler<CommodityRebateEditCompletedEventArgs> callback);
        void CommodityRebateGetByFPSId(int fpsId, EventHandler<CommodityRebateGetByFPSIdCompletedEventArgs> callback);
        void CommodityRebateInsert(dbmlCommodityRebate objdbmlCommodityRebate, EventHandler<CommodityRebateInsertCompletedEventArgs> callback);
        void EquipementRateDelete(int equipementRateId, EventHandler<EquipementRateDeleteCompletedEventArgs> callback);
        void EquipementRateEdit(dbmlEquipementRate objdbmlEquipementRate, EventHandler<EquipementRateEditCompletedEventArgs> callback);
        /// <summary>
        /// Equipment-rate lookup by equipment id returns its result directly, while edit, insert
        /// and delete of equipment rates go through callbacks. This is the reverse of the
        /// BPEquipementLink split above.
        /// </summary>
        returndbmlEquipementRate EquipementRateGetByEquipmentId(int equipmentId);
        void EquipementRateInsert(dbmlEquipementRate objdbmlEquipementRate, EventHandler<EquipementRateInsertCompletedEventArgs> callback);
        void EquipementTreeDelete(int equipementId, EventHandler<EquipementTreeDeleteCompletedEventArgs> callback);
        void EquipementTreeEdit(dbmlEquipementTree objdbmlEquipementTree, EventHandler<EquipementTreeEditCompletedEventArgs> callback);
        void EquipementTreeGetAll(EventHandler<EquipementTreeGetAllCompletedEventArgs> callback);
        void EquipementTreeInsert(dbmlEquipementTree objdbmlEquipementTree, EventHandler<EquipementTreeInsertCompletedEventArgs> callback);
        void EquipmentGroupsGetAll(EventHandler<EquipmentGroupsGetAllCompletedEventArgs> callback);
        /// <summary>
        /// The agency id comes before the company id, and both are int. Callers must keep that
        /// order, because the compiler cannot tell the two ids apart.
        /// </summary>
        void GasAgencyDelete(int gasAgencyId, int gasCompanyId, EventHandler<GasAgencyDeleteCompletedEventArgs> callback);
        void GasAgencyEdit(dbmlGasAgency objdbmlGasAgency, EventHandler<GasAgencyEditCompletedEventArgs> callback);
        void GasAgencyGetByGasCompanyId(int gasCompanyId, EventHandler<GasAgencyGetByGasCompanyIdCompletedEventArgs> callback);
        void GasAgencyInsert(dbmlGasAgency objdbmlGasAgency, EventHandler<GasAgencyInsertCompletedEventArgs> callback);
        void GasCompanyDelete(int gasCompanyId, EventHandler<GasCompanyDeleteCompletedEventArgs> callback);
        void GasCompanyEdit(dbmlGasCompany objdbmlGasCompany, EventHandler<GasCompanyEditCompletedEventArgs> callback);
        void GasCompanyGetAll(EventHandler<GasCompanyGetAllCompletedEventArgs> callback);
        void GasCompanyInsert(dbmlGasCompany objdbmlGasCompany, EventHandler<GasCompanyInsertCompletedEventArgs> callback);
        void GodownGetAll(EventHandler<GodownGetAllCompletedEventArgs> callback);
        /// <summary>
        /// All four godown-opening operations are synchronous. Delete, edit and insert return the
        /// same returndbmlGodownOpening wrapper as the lookup, not a returndbmlStatus, so callers
        /// read the outcome of a change from that wrapper.
        /// </summary>
        returndbmlGodownOpening GodownOpeningDelete(int godownOpeningId, int godownId);
        returndbmlGodownOpening GodownOpeningEdit(dbmlGodownOpening objdbmlGodownOpening);
        returndbmlGodownOpening GodownOpeningGetByGodownId(int godownId);
        returndbmlGodownOpening GodownOpeningInsert(dbmlGodownOpening objdbmlGodownOpening);
        /// <summary>
        /// Conversions are deleted by their own conversion id but listed by the UOM id they belong
        /// to. The two are different keys and must not be interchanged.
        /// </summary>
        void UOMConversionDelete(int uomConversionId, EventHandler<UOMConversionDeleteCompletedEventArgs> callback);
        void UOMConversionEdit(dbmlUOMConversion objdbmlUOMConversion, EventHandler<UOMConversionEditCompletedEventArgs> callback);
        void UOMConversionGetByUOMId(int uomId, EventHandler<UOMConversionGetByUOMIdCompletedEventArgs> callback);
        void UOMConversionInsert(dbmlUOMConversion objdbmlUOMConversion, EventHandler<UOMConversionInsertCompletedEventArgs> callback);
        void UOMDelete(int uomId, EventHandler<UOMDeleteCompletedEventArgs> callback);
        void UOMEdit(dbmlUOM objdbmlUOM, EventHandler<UOMEditCompletedEventArgs> callback);
        void UOMGetAll(EventHandler<UOMGetAllCompletedEventArgs> callback);
        void UOMInsert(dbmlUOM objdbmlUOM, EventHandler<UOMInsertCompletedEventArgs> callback);
    }

    public partial class MasterWCFagent : IMasterWCFagent
    {
        /// <summary>
        /// Returns exactly what ServiceCall.Sync yields for the service's
        /// ActiveFPSDetailsGetByShopNo. The shop number is neither validated nor normalised here.
        /// </summary>
        public returndbmlActiveFPS ActiveFPSDetailsGetByShopNo(string shopNo)
        {
            // ServiceCall supplies the service instance to the lambda, so this method never
            // creates, holds or closes a client itself. The lambda closes over shopNo and passes
            // it on unchanged.
            return ServiceCall.Sync(service => service.ActiveFPSDetailsGetByShopNo(shopNo));
        }

        public returndbmlStatus BPEquipementLinkDelete(int businessProcessId, int equipementId)
        {
            // Arguments go to the service in declaration order, business process then equipment.
            // Swapping them at the call site would address a different link without any compile
            // error.
            return ServiceCall.Sync(service => service.BPEquipementLinkDelete(businessProcessId, equipementId));
        }

        public void BPEquipementLinkGetByBPId(int bpId, EventHandler<BPEquipementLinkGetByBPIdCompletedEventArgs> callback)
        {
            // Nothing is returned here. The link list for bpId is available only through the
            // BPEquipementLinkGetByBPIdCompletedEventArgs that ServiceCall delivers to callback.
            ServiceCall.Async(service => service.BPEquipementLinkGetByBPId(bpId), callback);
        }

        public returndbmlStatus BPEquipementLinkInsert(dbmlBPEquipementLinkView objdbmlBPEquipementLinkView)
        {
            // The view object is passed to the service as is. Its status result comes back to the
            // caller from ServiceCall.Sync.
            return ServiceCall.Sync(service => service.BPEquipementLinkInsert(objdbmlBPEquipementLinkView));
        }

        public void BankBranchDelete(int bankBranchId, int bankId, EventHandler<BankBranchDeleteCompletedEventArgs> callback)
        {
            // Forwards branch id and then bank id, matching the interface order. The delete
            // outcome is reported only through callback.
            ServiceCall.Async(service => service.BankBranchDelete(bankBranchId, bankId), callback);
        }

        public void BankBranchEdit(dbmlBankBranch objdbmlBankBranch, EventHandler<BankBranchEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BankBranchEdit(objdbmlBankBranch), callback);
        }

        public void BankBranchGetByBankId(int bankId, EventHandler<BankBranchGetByBankIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BankBranchGetByBankId(bankId), callback);
        }

        public void BankBranchInsert(dbmlBankBranch objdbmlBankBranch, EventHandler<BankBranchInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BankBranchInsert(objdbmlBankBranch), callback);
        }

        public void BankDelete(int bankId, EventHandler<BankDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BankDelete(bankId), callback);
        }

        public void BankEdit(dbmlBank objdbmlBank, EventHandler<BankEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BankEdit(objdbmlBank), callback);
        }

        public void BankGetAll(EventHandler<BankGetAllCompletedEventArgs> callback)
        {
            // Takes no input, so the lambda calls the service with an empty argument list. The
            // bank list reaches the caller only through BankGetAllCompletedEventArgs.
            ServiceCall.Async(service => service.BankGetAll(), callback);
        }

        public void BankInsert(dbmlBank objdbmlBank, EventHandler<BankInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BankInsert(objdbmlBank), callback);
        }

        public void BusinessProcessGetByParentBPId(int parentBPId, EventHandler<BusinessProcessGetByParentBPIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BusinessProcessGetByParentBPId(parentBPId), callback);
        }

        public returndbmlCommodityCategory CommodityCategoryGetBySchemeTypeIdsInList(string tpdsSchemeType)
        {
            // The string is captured by the lambda and handed to the service untouched. The
            // returned returndbmlCommodityCategory comes straight back from ServiceCall.Sync.
            return ServiceCall.Sync(service => service.CommodityCategoryGetBySchemeTypeIdsInList(tpdsSchemeType));
        }

        public void CommodityDelete(int commodityId, EventHandler<CommodityDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.CommodityDelete(commodityId), callback);
        }

        public void CommodityEdit(dbmlCommodity objdbmlCommodity, EventHandler<CommodityEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.CommodityEdit(objdbmlCommodity), callback);
        }

        public void CommodityGetAll(EventHandler<CommodityGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.CommodityGetAll(), callback);
        }

        public void CommodityInsert(dbmlCommodity objdbmlCommodity, EventHandler<CommodityInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.CommodityInsert(objdbmlCommodity), callback);
        }

        public void CommodityRateDelete(int commodityRateId, EventHandler<CommodityRateDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.CommodityRateDelete(commodityRateId), callback);
        }

        public void CommodityRateEdit(dbmlCommodityRate objdbmlCommodityRate, EventHandler<CommodityRateEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.CommodityRateEdit(objdbmlCommodityRate), callback);
        }

        public void CommodityRateGetByRateCategoryId(int rateCategoryId, EventHandler<CommodityRateGetByRateCategoryIdCompletedEventArgs> callback)
        {
            // Rates are fetched per rate category id rather than per commodity, and the result
            // arrives only in the callback's event args.
            ServiceCall.Async(service => service.CommodityRateGetByRateCategoryId(rateCategoryId), callback);
        }

        public void CommodityRateInsert(dbmlCommodityRate objdbmlCommodityRate, EventHandler<CommodityRateInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.CommodityRateInsert(objdbmlCommodityRate), callback);
        }

        public void CommodityRebateDeleteGetByCommodityRebateIdFPSId(int commodityRebateId, int fpsId, EventHandler<CommodityRebateDeleteGetByCommodityRebateIdFPSIdCompletedEventArgs> callback)
        {
            // Forwards commodityRebateId first and fpsId second, in the same order the interface
            // declares.
            ServiceCall.Async(service => service.CommodityRebateDeleteGetByCommodityRebateIdFPSId(commodityRebateId, fpsId), callback);
        }

        public void CommodityRebateEdit(dbmlCommodityRebate objdbmlCommodityRebate, EventHandler<CommodityRebateEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.CommodityRebateEdit(objdbmlCommodityRebate), callback);
        }

        public void CommodityRebateGetByFPSId(int fpsId, EventHandler<CommodityRebateGetByFPSIdCompletedEventArgs> callback)
        {
            // Rebates are listed per FPS id, and the list reaches the caller only through the
            // callback.
            ServiceCall.Async(service => service.CommodityRebateGetByFPSId(fpsId), callback);
        }

        public void CommodityRebateInsert(dbmlCommodityRebate objdbmlCommodityRebate, EventHandler<CommodityRebateInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.CommodityRebateInsert(objdbmlCommodityRebate), callback);
        }

        public void EquipementRateDelete(int equipementRateId, EventHandler<EquipementRateDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EquipementRateDelete(equipementRateId), callback);
        }

        public void EquipementRateEdit(dbmlEquipementRate objdbmlEquipementRate, EventHandler<EquipementRateEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EquipementRateEdit(objdbmlEquipementRate), callback);
        }

        public returndbmlEquipementRate EquipementRateGetByEquipmentId(int equipmentId)
        {
            // This is the only equipment-rate operation that returns directly. A caller that edits
            // or inserts a rate through the callback methods and then calls this one must wait for
            // the edit or insert callback first, or it may read the rate before the change.
            return ServiceCall.Sync(service => service.EquipementRateGetByEquipmentId(equipmentId));
        }

        public void EquipementRateInsert(dbmlEquipementRate objdbmlEquipementRate, EventHandler<EquipementRateInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EquipementRateInsert(objdbmlEquipementRate), callback);
        }

        public void EquipementTreeDelete(int equipementId, EventHandler<EquipementTreeDeleteCompletedEventArgs> callback)
        {
            // Takes an equipment id, not a separate tree-node id, as the key for deleting an
            // equipment-tree entry.
            ServiceCall.Async(service => service.EquipementTreeDelete(equipementId), callback);
        }

        public void EquipementTreeEdit(dbmlEquipementTree objdbmlEquipementTree, EventHandler<EquipementTreeEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EquipementTreeEdit(objdbmlEquipementTree), callback);
        }

        public void EquipementTreeGetAll(EventHandler<EquipementTreeGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EquipementTreeGetAll(), callback);
        }

        public void EquipementTreeInsert(dbmlEquipementTree objdbmlEquipementTree, EventHandler<EquipementTreeInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EquipementTreeInsert(objdbmlEquipementTree), callback);
        }

        public void EquipmentGroupsGetAll(EventHandler<EquipmentGroupsGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EquipmentGroupsGetAll(), callback);
        }

        public void GasAgencyDelete(int gasAgencyId, int gasCompanyId, EventHandler<GasAgencyDeleteCompletedEventArgs> callback)
        {
            // Forwards the agency id and then the company id. The order matters because both are
            // int.
            ServiceCall.Async(service => service.GasAgencyDelete(gasAgencyId, gasCompanyId), callback);
        }

        public void GasAgencyEdit(dbmlGasAgency objdbmlGasAgency, EventHandler<GasAgencyEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.GasAgencyEdit(objdbmlGasAgency), callback);
        }

        public void GasAgencyGetByGasCompanyId(int gasCompanyId, EventHandler<GasAgencyGetByGasCompanyIdCompletedEventArgs> callback)
        {
            // Agencies are listed per gas company, so a caller needs a company id, for example one
            // taken from the GasCompanyGetAll callback result.
            ServiceCall.Async(service => service.GasAgencyGetByGasCompanyId(gasCompanyId), callback);
        }

        public void GasAgencyInsert(dbmlGasAgency objdbmlGasAgency, EventHandler<GasAgencyInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.GasAgencyInsert(objdbmlGasAgency), callback);
        }

        public void GasCompanyDelete(int gasCompanyId, EventHandler<GasCompanyDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.GasCompanyDelete(gasCompanyId), callback);
        }

        public void GasCompanyEdit(dbmlGasCompany objdbmlGasCompany, EventHandler<GasCompanyEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.GasCompanyEdit(objdbmlGasCompany), callback);
        }

        public void GasCompanyGetAll(EventHandler<GasCompanyGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.GasCompanyGetAll(), callback);
        }

        public void GasCompanyInsert(dbmlGasCompany objdbmlGasCompany, EventHandler<GasCompanyInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.GasCompanyInsert(objdbmlGasCompany), callback);
        }

        public void GodownGetAll(EventHandler<GodownGetAllCompletedEventArgs> callback)
        {
            // Godowns are fetched through a callback, while godown-opening data below is fetched
            // synchronously. A caller that needs both handles two styles.
            ServiceCall.Async(service => service.GodownGetAll(), callback);
        }

        public returndbmlGodownOpening GodownOpeningDelete(int godownOpeningId, int godownId)
        {
            // Forwards the opening id first and the godown id second. The returndbmlGodownOpening
            // produced by the service for this delete is returned to the caller.
            return ServiceCall.Sync(service => service.GodownOpeningDelete(godownOpeningId, godownId));
        }

        public returndbmlGodownOpening GodownOpeningEdit(dbmlGodownOpening objdbmlGodownOpening)
        {
            // The edited object goes to the service, and the wrapper the service returns is passed
            // back to the caller unchanged.
            return ServiceCall.Sync(service => service.GodownOpeningEdit(objdbmlGodownOpening));
        }

        public returndbmlGodownOpening GodownOpeningGetByGodownId(int godownId)
        {
            // Looks up the opening record by godown id and returns the service's wrapper directly
            // from ServiceCall.Sync.
            return ServiceCall.Sync(service => service.GodownOpeningGetByGodownId(godownId));
        }

        public returndbmlGodownOpening GodownOpeningInsert(dbmlGodownOpening objdbmlGodownOpening)
        {
            return ServiceCall.Sync(service => service.GodownOpeningInsert(objdbmlGodownOpening));
        }

        public void UOMConversionDelete(int uomConversionId, EventHandler<UOMConversionDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UOMConversionDelete(uomConversionId), callback);
        }

        public void UOMConversionEdit(dbmlUOMConversion objdbmlUOMConversion, EventHandler<UOMConversionEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UOMConversionEdit(objdbmlUOMConversion), callback);
        }

        public void UOMConversionGetByUOMId(int uomId, EventHandler<UOMConversionGetByUOMIdCompletedEventArgs> callback)
        {
            // Lists the conversions belonging to one UOM, keyed by uomId. The conversion list
            // reaches the caller only through the callback's event args.
            ServiceCall.Async(service => service.UOMConversionGetByUOMId(uomId), callback);
        }

        public void UOMConversionInsert(dbmlUOMConversion objdbmlUOMConversion, EventHandler<UOMConversionInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UOMConversionInsert(objdbmlUOMConversion), callback);
        }

        public void UOMDelete(int uomId, EventHandler<UOMDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UOMDelete(uomId), callback);
        }

        public void UOMEdit(dbmlUOM objdbmlUOM, EventHandler<UOMEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UOMEdit(objdbmlUOM), callback);
        }

        public void UOMGetAll(EventHandler<UOMGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UOMGetAll(), callback);
        }

        public void UOMInsert(dbmlUOM objdbmlUOM, EventHandler<UOMInsertCompletedEventArgs> callback)
        {
            // Like every callback-based method in this class, it returns nothing, so the insert
            // outcome can be read only in callback.
            ServiceCall.Async(service => service.UOMInsert(objdbmlUOM), callback);
        }
    }
}
