// Replacement for the back-end WCF service: operations of the SupplyB screens not answered yet. They move out of
// this file as they are implemented; the file goes once all of them are.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        public returndbmlStatus BPEquipementLinkDelete(int businessProcessId, int equipementId)
        {
            throw new NotSupportedException("BPEquipementLinkDelete is not served yet.");
        }

        public returndbmlBPEquipementLink BPEquipementLinkGetByBPId(int bpId)
        {
            throw new NotSupportedException("BPEquipementLinkGetByBPId is not served yet.");
        }

        public returndbmlStatus BPEquipementLinkInsert(dbmlBPEquipementLinkView objdbmlBPEquipementLinkView)
        {
            throw new NotSupportedException("BPEquipementLinkInsert is not served yet.");
        }

        public returndbmlBusinessProcess BusinessProcessGetByParentBPId(int parentBPId)
        {
            throw new NotSupportedException("BusinessProcessGetByParentBPId is not served yet.");
        }

        public returndbmlStatus EquipementRateDelete(int equipementRateId)
        {
            throw new NotSupportedException("EquipementRateDelete is not served yet.");
        }

        public returndbmlStatus EquipementRateEdit(dbmlEquipementRate objdbmlEquipementRate)
        {
            throw new NotSupportedException("EquipementRateEdit is not served yet.");
        }

        public returndbmlEquipementRate EquipementRateGetByEquipmentId(int equipmentId)
        {
            throw new NotSupportedException("EquipementRateGetByEquipmentId is not served yet.");
        }

        public returndbmlStatus EquipementRateInsert(dbmlEquipementRate objdbmlEquipementRate)
        {
            throw new NotSupportedException("EquipementRateInsert is not served yet.");
        }

        public returndbmlEquipementTree EquipementTreeDelete(int equipementId)
        {
            throw new NotSupportedException("EquipementTreeDelete is not served yet.");
        }

        public returndbmlEquipementTree EquipementTreeEdit(dbmlEquipementTree objdbmlEquipementTree)
        {
            throw new NotSupportedException("EquipementTreeEdit is not served yet.");
        }

        public returndbmlEquipementTree EquipementTreeGetAll()
        {
            throw new NotSupportedException("EquipementTreeGetAll is not served yet.");
        }

        public returndbmlEquipementTree EquipementTreeInsert(dbmlEquipementTree objdbmlEquipementTree)
        {
            throw new NotSupportedException("EquipementTreeInsert is not served yet.");
        }

        public returndbmlEquipementTree EquipmentGroupsGetAll()
        {
            throw new NotSupportedException("EquipmentGroupsGetAll is not served yet.");
        }
    }
}
