// Replacement for the back-end WCF service: the operations of the SupplyB screens (equipment tree and rates,
// equipment links to business processes, distribution matrix, receipt jumping).
using System.Collections.Generic;
using System.Linq;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        /// <summary>One equipment linked to one business process.</summary>
        public class BPEquipementLinkRow
        {
            public int BPEquipementLinkId { get; set; }
            public int BPId { get; set; }
            public int EquipementId { get; set; }
        }

        private readonly Table<BPEquipementLinkRow> BPEquipementLink = new Table<BPEquipementLinkRow>("BPEquipementLinkId");
        private readonly Table<dbmlDistributionMatrix> DistributionMatrix = new Table<dbmlDistributionMatrix>("DistributionMatrixId");
        private readonly Table<dbmlWMReceiptJumping> WMReceiptJumping = new Table<dbmlWMReceiptJumping>("WMReceiptJumpingId");
        private readonly Table<dbmlWMReceiptJumpingDetail> WMReceiptJumpingDetail = new Table<dbmlWMReceiptJumpingDetail>("WMReceiptJumpingDetailId");

        #region Equipment tree

        /// <summary>The answer of the tree operations: the given tree rows and every equipment of the tree.</summary>
        private returndbmlEquipementTree EquipementTreeAnswer(IEnumerable<dbmlEquipementTree> rows)
        {
            return new returndbmlEquipementTree
            {
                objdbmlStatus = Ok(),
                objdbmlEquipementTree = List(rows),
                objdbmlEquipement = List(EquipementTree.Rows.Select(t => new dbmlEquipement { EquipementId = t.EquipementId }))
            };
        }

        public returndbmlEquipementTree EquipementTreeGetAll()
        {
            return EquipementTreeAnswer(EquipementTree.Rows);
        }

        /// <summary>The root rows of the tree: the groups the equipment hangs under.</summary>
        public returndbmlEquipementTree EquipmentGroupsGetAll()
        {
            return EquipementTreeAnswer(EquipementTree.Rows.Where(t => t.ParentEquipementId == 0));
        }

        /// <summary>Answers the stored row first, as the view model takes its new id from there.</summary>
        public returndbmlEquipementTree EquipementTreeInsert(dbmlEquipementTree objdbmlEquipementTree)
        {
            EquipementTree.Insert(objdbmlEquipementTree);
            return EquipementTreeAnswer(new[] { objdbmlEquipementTree });
        }

        public returndbmlEquipementTree EquipementTreeEdit(dbmlEquipementTree objdbmlEquipementTree)
        {
            if (!EquipementTree.Update(objdbmlEquipementTree))
            {
                return new returndbmlEquipementTree { objdbmlStatus = Fail("The equipment no longer exists.") };
            }
            return EquipementTreeAnswer(new[] { objdbmlEquipementTree });
        }

        public returndbmlEquipementTree EquipementTreeDelete(int equipementId)
        {
            if (EquipementTree.Rows.Any(t => t.ParentEquipementId == equipementId))
            {
                return new returndbmlEquipementTree { objdbmlStatus = Referenced("EquipementTree") };
            }
            if (EquipementRate.Rows.Any(r => r.EquipementId == equipementId))
            {
                return new returndbmlEquipementTree { objdbmlStatus = Referenced("EquipementRate") };
            }
            if (BPEquipementLink.Rows.Any(l => l.EquipementId == equipementId))
            {
                return new returndbmlEquipementTree { objdbmlStatus = Referenced("BPEquipementLink") };
            }
            if (!EquipementTree.Delete(equipementId))
            {
                return new returndbmlEquipementTree { objdbmlStatus = Fail("The equipment no longer exists.") };
            }
            return EquipementTreeGetAll();
        }

        #endregion

        #region Equipment rates

        public returndbmlEquipementRate EquipementRateGetByEquipmentId(int equipmentId)
        {
            return new returndbmlEquipementRate { objdbmlStatus = Ok(), objdbmlEquipementRate = EquipementRate.Where(r => r.EquipementId == equipmentId) };
        }

        /// <summary>Answers the new rate's id in objPKTable.</summary>
        public returndbmlStatus EquipementRateInsert(dbmlEquipementRate objdbmlEquipementRate)
        {
            int intEquipementRateId = EquipementRate.Insert(objdbmlEquipementRate);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intEquipementRateId } };
        }

        public returndbmlStatus EquipementRateEdit(dbmlEquipementRate objdbmlEquipementRate)
        {
            if (!EquipementRate.Update(objdbmlEquipementRate))
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The rate no longer exists.") };
            }
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        public returndbmlStatus EquipementRateDelete(int equipementRateId)
        {
            if (!EquipementRate.Delete(equipementRateId))
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The rate no longer exists.") };
            }
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region Equipment links to business processes

        /// <summary>The business processes under the given one, at any depth.</summary>
        public returndbmlBusinessProcess BusinessProcessGetByParentBPId(int parentBPId)
        {
            List<dbmlBusinessProcess> found = new List<dbmlBusinessProcess>();
            List<int> parentIds = new List<int> { parentBPId };
            while (parentIds.Count > 0)
            {
                List<dbmlBusinessProcess> children = BusinessProcess.Rows.Where(b => b.ParentBusinessProcessId != null && parentIds.Contains(b.ParentBusinessProcessId.Value)).ToList();
                found.AddRange(children);
                parentIds = children.Select(b => b.BusinessProcessId).ToList();
            }
            return new returndbmlBusinessProcess { objdbmlStatus = Ok(), objdbmlBusinessProcess = List(found.OrderBy(b => b.BPSrNo)) };
        }

        public returndbmlBPEquipementLink BPEquipementLinkGetByBPId(int bpId)
        {
            return new returndbmlBPEquipementLink
            {
                objdbmlStatus = Ok(),
                objdbmlBPEquipementLink = List(BPEquipementLink.Rows.Where(l => l.BPId == bpId).Select(l => new dbmlBPEquipementLink { EquipementId = l.EquipementId }))
            };
        }

        public returndbmlStatus BPEquipementLinkInsert(dbmlBPEquipementLinkView objdbmlBPEquipementLinkView)
        {
            int intBPEquipementLinkId = BPEquipementLink.Insert(new BPEquipementLinkRow { BPId = objdbmlBPEquipementLinkView.BPId, EquipementId = objdbmlBPEquipementLinkView.EquipementId });
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intBPEquipementLinkId } };
        }

        public returndbmlStatus BPEquipementLinkDelete(int businessProcessId, int equipementId)
        {
            List<BPEquipementLinkRow> links = BPEquipementLink.Rows.Where(l => l.BPId == businessProcessId && l.EquipementId == equipementId).ToList();
            if (links.Count == 0)
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The link no longer exists.") };
            }
            foreach (BPEquipementLinkRow link in links)
            {
                BPEquipementLink.Delete(link.BPEquipementLinkId);
            }
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        #endregion

        #region Distribution matrix

        public returndbmlDistributionMatrix DistributionMatrixGetAll()
        {
            return new returndbmlDistributionMatrix { objdbmlStatus = Ok(), objdbmlDistributionMatrix = DistributionMatrix.All() };
        }

        public returndbmlDistributionMatrix DistributionMatrixInsert(dbmlDistributionMatrix objdbmlDistributionMatrix)
        {
            DistributionMatrix.Insert(objdbmlDistributionMatrix);
            return DistributionMatrixGetAll();
        }

        public returndbmlDistributionMatrix DistributionMatrixEdit(dbmlDistributionMatrix objdbmlDistributionMatrix)
        {
            if (!DistributionMatrix.Update(objdbmlDistributionMatrix))
            {
                return new returndbmlDistributionMatrix { objdbmlStatus = Fail("The distribution matrix row no longer exists.") };
            }
            return DistributionMatrixGetAll();
        }

        public returndbmlDistributionMatrix DistributionMatrixDelete(int distributionMatrixId)
        {
            if (!DistributionMatrix.Delete(distributionMatrixId))
            {
                return new returndbmlDistributionMatrix { objdbmlStatus = Fail("The distribution matrix row no longer exists.") };
            }
            return DistributionMatrixGetAll();
        }

        #endregion

        #region Receipt jumping

        /// <summary>Every receipt jumping with the receipts of each.</summary>
        public returndbmlWMReceiptJumping WMReceiptJumpingGetAll()
        {
            return new returndbmlWMReceiptJumping { objdbmlStatus = Ok(), objdbmlWMReceiptJumping = WMReceiptJumping.All(), objdbmlWMReceiptJumpingDetail = WMReceiptJumpingDetail.All() };
        }

        /// <summary>Stores the first header of the given and its receipts; answers the header's new id in objPKTable.</summary>
        public returndbmlStatus WMReceiptJumpingInsert(returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping)
        {
            int intWMReceiptJumpingId = WMReceiptJumping.Insert(objreturndbmlWMReceiptJumping.objdbmlWMReceiptJumping.First());
            InsertWMReceiptJumpingDetails(intWMReceiptJumpingId, objreturndbmlWMReceiptJumping);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = intWMReceiptJumpingId } };
        }

        /// <summary>Replaces the header and the whole set of its receipts.</summary>
        public returndbmlStatus WMReceiptJumpingEdit(returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping)
        {
            dbmlWMReceiptJumping header = objreturndbmlWMReceiptJumping.objdbmlWMReceiptJumping.First();
            if (!WMReceiptJumping.Update(header))
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The receipt jumping no longer exists.") };
            }
            DeleteWMReceiptJumpingDetails(header.WMReceiptJumpingId);
            InsertWMReceiptJumpingDetails(header.WMReceiptJumpingId, objreturndbmlWMReceiptJumping);
            return new returndbmlStatus { objdbmlStatus = Ok(), objPKTable = new dbmlPKTable { PKTableId = header.WMReceiptJumpingId } };
        }

        public returndbmlStatus WMReceiptJumpingDelete(int wmReceiptJumpingId)
        {
            if (!WMReceiptJumping.Delete(wmReceiptJumpingId))
            {
                return new returndbmlStatus { objdbmlStatus = Fail("The receipt jumping no longer exists.") };
            }
            DeleteWMReceiptJumpingDetails(wmReceiptJumpingId);
            return new returndbmlStatus { objdbmlStatus = Ok() };
        }

        private void InsertWMReceiptJumpingDetails(int intWMReceiptJumpingId, returndbmlWMReceiptJumping objreturndbmlWMReceiptJumping)
        {
            if (objreturndbmlWMReceiptJumping.objdbmlWMReceiptJumpingDetail == null)
            {
                return;
            }
            foreach (dbmlWMReceiptJumpingDetail detail in objreturndbmlWMReceiptJumping.objdbmlWMReceiptJumpingDetail)
            {
                detail.WMReceiptJumpingId = intWMReceiptJumpingId;
                WMReceiptJumpingDetail.Insert(detail);
            }
        }

        private void DeleteWMReceiptJumpingDetails(int intWMReceiptJumpingId)
        {
            foreach (dbmlWMReceiptJumpingDetail detail in WMReceiptJumpingDetail.Where(d => d.WMReceiptJumpingId == intWMReceiptJumpingId))
            {
                WMReceiptJumpingDetail.Delete(detail.WMReceiptJumpingDetailId);
            }
        }

        #endregion
    }
}
