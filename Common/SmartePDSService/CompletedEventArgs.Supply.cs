/*
 * Gives each asynchronous supply-master service operation its own completion event-args type. Each
 * class is an empty subclass of ServiceCompletedEventArgs and only fixes the generic result type,
 * so a handler typed on one of these classes reads its result as that wrapper. The mutating
 * operations split two ways: some report through returndbmlStatus, and others hand back the
 * entity's own wrapper. None of the classes adds a member, so all behaviour comes from the base.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    /// <summary>
    /// The Equipement spelling appears both in this class name and in its result type name.
    /// Renaming only one of them breaks compilation wherever the other is referenced.
    /// </summary>
    public class BPEquipementLinkGetByBPIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBPEquipementLink> { }

    public class BankBranchDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBankBranch> { }

    public class BankBranchEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBankBranch> { }

    public class BankBranchGetByBankIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBankBranch> { }

    public class BankBranchInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBankBranch> { }

    public class BankDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBank> { }

    public class BankEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBank> { }

    public class BankGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBank> { }

    public class BankInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBank> { }

    public class BusinessProcessGetByParentBPIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBusinessProcess> { }

    /// <summary>
    /// Commodity's Delete, Edit and Insert results are typed as returndbmlStatus, which holds a
    /// dbmlPKTable and a dbmlStatus but no commodity rows. The two commodity reads return
    /// returndbmlCommodity instead, so a handler that wants the row after an edit has to issue a
    /// separate read.
    /// </summary>
    public class CommodityDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class CommodityEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class CommodityGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlCommodity> { }

    public class CommodityGetByCommodityIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlCommodity> { }

    public class CommodityInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    /// <summary>
    /// Commodity rates follow the same split: their mutations yield only status and key, and their
    /// read by rate category yields returndbmlCommodityRate.
    /// </summary>
    public class CommodityRateDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class CommodityRateEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class CommodityRateGetByRateCategoryIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlCommodityRate> { }

    public class CommodityRateInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    /// <summary>
    /// This name combines Delete with GetBy. Unlike the commodity and rate deletes above, it is
    /// typed on returndbmlCommodityRebate rather than returndbmlStatus.
    /// </summary>
    public class CommodityRebateDeleteGetByCommodityRebateIdFPSIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlCommodityRebate> { }

    public class CommodityRebateEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlCommodityRebate> { }

    public class CommodityRebateGetByFPSIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlCommodityRebate> { }

    public class CommodityRebateInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlCommodityRebate> { }

    /// <summary>
    /// Equipment rate mutations return returndbmlStatus. The two reads, one keyed by equipment and
    /// one by rate id, both return returndbmlEquipementRate.
    /// </summary>
    public class EquipementRateDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class EquipementRateEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class EquipementRateGetByEquipementIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEquipementRate> { }

    public class EquipementRateGetByEquipementRateIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEquipementRate> { }

    public class EquipementRateInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    /// <summary>
    /// Every equipment tree operation, including delete, is typed on the entity wrapper
    /// returndbmlEquipementTree.
    /// </summary>
    public class EquipementTreeDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEquipementTree> { }

    public class EquipementTreeEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEquipementTree> { }

    public class EquipementTreeGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEquipementTree> { }

    public class EquipementTreeInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEquipementTree> { }

    /// <summary>
    /// EquipmentGroupsGetAll drops the extra e in its own name, yet it still carries
    /// returndbmlEquipementTree, the same result type as the tree operations above.
    /// </summary>
    public class EquipmentGroupsGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEquipementTree> { }

    /// <summary>
    /// Gas agency mutations return returndbmlStatus, while gas company mutations below return
    /// returndbmlGasCompany. The two groups report results differently even though they sit side by
    /// side.
    /// </summary>
    public class GasAgencyDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class GasAgencyEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class GasAgencyGetByGasCompanyIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGasAgency> { }

    public class GasAgencyInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class GasCompanyDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGasCompany> { }

    public class GasCompanyEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGasCompany> { }

    public class GasCompanyGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGasCompany> { }

    public class GasCompanyInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGasCompany> { }

    /// <summary>
    /// GodownGetAll is typed on returndbmlGodown, whose objdbmlGodown collection and objdbmlStatus
    /// are declared in the core data contracts.
    /// </summary>
    public class GodownGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlGodown> { }

    /// <summary>
    /// All five unit conversion operations, including delete, return returndbmlUOMConversion rather
    /// than a status-only result.
    /// </summary>
    public class UOMConversionDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOMConversion> { }

    public class UOMConversionEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOMConversion> { }

    public class UOMConversionGetByUOMConversionIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOMConversion> { }

    public class UOMConversionGetByUOMIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOMConversion> { }

    public class UOMConversionInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOMConversion> { }

    /// <summary>
    /// The unit operations likewise return returndbmlUOM for reads and mutations alike.
    /// </summary>
    public class UOMDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOM> { }

    public class UOMEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOM> { }

    public class UOMGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOM> { }

    public class UOMGetByUOMIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOM> { }

    public class UOMInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUOM> { }
}
