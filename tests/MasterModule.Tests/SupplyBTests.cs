/*
 * Tests equipment, supply-process links, distribution-matrix schemes and receipt jumpings through
 * MasterWCFagent against the collection's shared service host. Equipment forms a tree: a row with
 * parent id 0 is a top-level group, and items point to a group. InsertEquipement creates each tree
 * row and fails the test at once if the insert is not reported as a success. Each test builds its
 * rows, reads them back, edits them, and deletes children before parents. A parent delete
 * attempted while rows still name it is expected to be refused with a "REFERENCE constraint"
 * message.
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
    [Collection("service")]
    public class SupplyBTests
    {
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Returns the stored row, including its new EquipementId, which later inserts use as a
        /// parent id.
        /// </summary>
        private dbmlEquipementTree InsertEquipement(string strName, int intParentId)
        {
            // The code is set to the name. A parent id of 0 makes the row a top-level group.
            dbmlEquipementTree row = new dbmlEquipementTree { EquipementName = strName, EquipementCode = strName, ParentEquipementId = intParentId, UpdateId = 1 };
            returndbmlEquipementTree inserted = ServiceFixture.Call<EquipementTreeInsertCompletedEventArgs>(cb => Agent.EquipementTreeInsert(row, cb)).Result;
            // Asserting here makes a failed insert fail at the insert instead of at a later
            // lookup.
            Assert.Equal(1, inserted.objdbmlStatus.StatusId);
            // The test treats the first row of the insert reply as the row just inserted.
            return inserted.objdbmlEquipementTree.First();
        }

        /// <summary>EquipmentView: a group, an item under it, a dated rate of the item, then the deletes bottom up.</summary>
        [Fact]
        public void EquipmentTreeAndRates()
        {
            dbmlEquipementTree group = InsertEquipement("Weighing Machines", 0);
            dbmlEquipementTree item = InsertEquipement("Platform Scale", group.EquipementId);
            returndbmlEquipementTree tree = ServiceFixture.Call<EquipementTreeGetAllCompletedEventArgs>(cb => Agent.EquipementTreeGetAll(cb)).Result;
            Assert.Contains(tree.objdbmlEquipementTree, t => t.EquipementId == item.EquipementId && t.ParentEquipementId == group.EquipementId);
            // The reply carries two lists, the tree rows and the equipment rows, and the item must
            // appear in both.
            Assert.Contains(tree.objdbmlEquipement, t => t.EquipementId == item.EquipementId);

            item.EquipementName = "Platform Scale 500 kg";
            returndbmlEquipementTree edited = ServiceFixture.Call<EquipementTreeEditCompletedEventArgs>(cb => Agent.EquipementTreeEdit(item, cb)).Result;
            // The edit reply's first row carries the new name.
            Assert.Equal("Platform Scale 500 kg", edited.objdbmlEquipementTree.First().EquipementName);

            dbmlEquipementRate rate = new dbmlEquipementRate { EquipementId = item.EquipementId, WefDate = new DateTime(2024, 4, 1), Rate = 150m };
            returndbmlStatus inserted = ServiceFixture.Call<EquipementRateInsertCompletedEventArgs>(cb => Agent.EquipementRateInsert(rate, cb)).Result;
            // Copying the key from objPKTable into the rate makes the edit target the stored row.
            rate.EquipementRateId = inserted.objPKTable.PKTableId;
            rate.Rate = 175m;
            Assert.Equal(1, ServiceFixture.Call<EquipementRateEditCompletedEventArgs>(cb => Agent.EquipementRateEdit(rate, cb)).Result.objdbmlStatus.StatusId);
            // This call is synchronous. Single holds because the item has only this one rate,
            // whose value is 175 after the edit.
            Assert.Equal(175m, Agent.EquipementRateGetByEquipmentId(item.EquipementId).objdbmlEquipementRate.Single().Rate);
            // Rates are listed per equipment, so the group shows none of its item's rates.
            Assert.Empty(Agent.EquipementRateGetByEquipmentId(group.EquipementId).objdbmlEquipementRate);

            // The order is rate, then item, then group, because each row would be refused while
            // the next one still names it.
            Assert.Equal(1, ServiceFixture.Call<EquipementRateDeleteCompletedEventArgs>(cb => Agent.EquipementRateDelete(rate.EquipementRateId, cb)).Result.objdbmlStatus.StatusId);
            Assert.Equal(1, ServiceFixture.Call<EquipementTreeDeleteCompletedEventArgs>(cb => Agent.EquipementTreeDelete(item.EquipementId, cb)).Result.objdbmlStatus.StatusId);
            returndbmlEquipementTree left = ServiceFixture.Call<EquipementTreeDeleteCompletedEventArgs>(cb => Agent.EquipementTreeDelete(group.EquipementId, cb)).Result;
            Assert.DoesNotContain(left.objdbmlEquipementTree, t => t.EquipementId == group.EquipementId);
        }

        /// <summary>An equipment with a child item or a rate is refused with the message the view model shows, and still lists.</summary>
        [Fact]
        public void EquipmentDeleteRefusedWhileChildOrRateNamesIt()
        {
            dbmlEquipementTree group = InsertEquipement("Measures", 0);
            dbmlEquipementTree item = InsertEquipement("Litre Measure", group.EquipementId);
            // The reply is not checked; the rate only has to exist for the refusals below.
            ServiceFixture.Call<EquipementRateInsertCompletedEventArgs>(cb => Agent.EquipementRateInsert(new dbmlEquipementRate { EquipementId = item.EquipementId, WefDate = DateTime.Today, Rate = 20m }, cb));

            // The group is refused because the item names it as parent. The item is refused
            // because the rate names it.
            foreach (int intEquipementId in new[] { group.EquipementId, item.EquipementId })
            {
                returndbmlEquipementTree refused = ServiceFixture.Call<EquipementTreeDeleteCompletedEventArgs>(cb => Agent.EquipementTreeDelete(intEquipementId, cb)).Result;
                Assert.NotEqual(1, refused.objdbmlStatus.StatusId);
                Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);
            }
            returndbmlEquipementTree tree = ServiceFixture.Call<EquipementTreeGetAllCompletedEventArgs>(cb => Agent.EquipementTreeGetAll(cb)).Result;
            // The refused delete left the group listed.
            Assert.Contains(tree.objdbmlEquipementTree, t => t.EquipementId == group.EquipementId);
        }

        /// <summary>EquipmentBPLinkView: the supply processes, the equipment groups, a link made, listed, refused to a delete of its equipment, removed.</summary>
        [Fact]
        public void EquipmentLinkedToSupplyProcessAndUnlinked()
        {
            // The processes are the children of the parent id given by CommonHardCodeFunctions.
            returndbmlBusinessProcess processes = ServiceFixture.Call<BusinessProcessGetByParentBPIdCompletedEventArgs>(cb => Agent.BusinessProcessGetByParentBPId(CommonHardCodeFunctions.GetParentBPId(), cb)).Result;
            // Exactly one child process must have this view name.
            dbmlBusinessProcess process = processes.objdbmlBusinessProcess.Single(b => b.ViewName == "DistributionMatrixView");
            Assert.DoesNotContain(processes.objdbmlBusinessProcess, b => b.ViewName == "DepartmentView");

            dbmlEquipementTree group = InsertEquipement("Biometric Devices", 0);
            // The item's parent is another new group, "Printers", created inline.
            dbmlEquipementTree item = InsertEquipement("Laser Printer", InsertEquipement("Printers", 0).EquipementId);
            returndbmlEquipementTree groups = ServiceFixture.Call<EquipmentGroupsGetAllCompletedEventArgs>(cb => Agent.EquipmentGroupsGetAll(cb)).Result;
            Assert.Contains(groups.objdbmlEquipementTree, t => t.EquipementId == group.EquipementId);
            // The group list shows top-level rows only, so the child item is absent.
            Assert.DoesNotContain(groups.objdbmlEquipementTree, t => t.EquipementId == item.EquipementId);

            // The link insert is synchronous and returns a status.
            returndbmlStatus linked = Agent.BPEquipementLinkInsert(new dbmlBPEquipementLinkView { BPId = process.BusinessProcessId, EquipementId = group.EquipementId });
            Assert.Equal(1, linked.objdbmlStatus.StatusId);
            returndbmlBPEquipementLink links = ServiceFixture.Call<BPEquipementLinkGetByBPIdCompletedEventArgs>(cb => Agent.BPEquipementLinkGetByBPId(process.BusinessProcessId, cb)).Result;
            Assert.Contains(links.objdbmlBPEquipementLink, l => l.EquipementId == group.EquipementId);

            returndbmlEquipementTree refused = ServiceFixture.Call<EquipementTreeDeleteCompletedEventArgs>(cb => Agent.EquipementTreeDelete(group.EquipementId, cb)).Result;
            // The link names the group, so the group cannot be deleted.
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);

            // A link is identified by its process id and equipment id together.
            Assert.Equal(1, Agent.BPEquipementLinkDelete(process.BusinessProcessId, group.EquipementId).objdbmlStatus.StatusId);
            links = ServiceFixture.Call<BPEquipementLinkGetByBPIdCompletedEventArgs>(cb => Agent.BPEquipementLinkGetByBPId(process.BusinessProcessId, cb)).Result;
            Assert.DoesNotContain(links.objdbmlBPEquipementLink, l => l.EquipementId == group.EquipementId);
            // Deleting a link that no longer exists is not reported as a success.
            Assert.NotEqual(1, Agent.BPEquipementLinkDelete(process.BusinessProcessId, group.EquipementId).objdbmlStatus.StatusId);
        }

        /// <summary>DistributionMatrixView: a scheme given a category, its category changed, then deleted, after which it no longer lists.</summary>
        [Fact]
        public void DistributionMatrixInsertEditDelete()
        {
            // Any scheme category will do; the test uses the first one.
            dbmlSchemeCategory category = ServiceFixture.Call<SchemeCategoryGetAllCompletedEventArgs>(cb => Agent.SchemeCategoryGetAll(cb)).Result.objdbmlSchemeCategory.First();
            dbmlDistributionMatrix row = new dbmlDistributionMatrix { Scheme = "Annapurna", SchemeCategoryId = category.SchemeCategoryId, UpdateId = 1 };
            returndbmlDistributionMatrix inserted = ServiceFixture.Call<DistributionMatrixInsertCompletedEventArgs>(cb => Agent.DistributionMatrixInsert(row, cb)).Result;
            // The insert reply lists schemes, so the new row is found by its scheme name.
            dbmlDistributionMatrix stored = inserted.objdbmlDistributionMatrix.Single(m => m.Scheme == "Annapurna");

            // Adding 1 gives a different category id, for example 3 becomes 4, and the edit reply
            // must show it.
            stored.SchemeCategoryId = category.SchemeCategoryId + 1;
            returndbmlDistributionMatrix edited = ServiceFixture.Call<DistributionMatrixEditCompletedEventArgs>(cb => Agent.DistributionMatrixEdit(stored, cb)).Result;
            Assert.Equal(category.SchemeCategoryId + 1, edited.objdbmlDistributionMatrix.Single(m => m.DistributionMatrixId == stored.DistributionMatrixId).SchemeCategoryId);

            // The delete reply is not checked; the list fetched afterwards shows the result.
            ServiceFixture.Call<DistributionMatrixDeleteCompletedEventArgs>(cb => Agent.DistributionMatrixDelete(stored.DistributionMatrixId, cb));
            returndbmlDistributionMatrix listed = ServiceFixture.Call<DistributionMatrixGetAllCompletedEventArgs>(cb => Agent.DistributionMatrixGetAll(cb)).Result;
            Assert.DoesNotContain(listed.objdbmlDistributionMatrix, m => m.DistributionMatrixId == stored.DistributionMatrixId);
        }

        /// <summary>WMReceiptJumpingView: a godown's receipt jumping saved with its receipts, found by the search, edited, deleted with its receipts.</summary>
        [Fact]
        public void ReceiptJumpingSaveSearchEditDelete()
        {
            // One header with two receipt details is sent as a single document. The header has no
            // id until it is inserted.
            returndbmlWMReceiptJumping document = new returndbmlWMReceiptJumping
            {
                objdbmlWMReceiptJumping = new ObservableCollection<dbmlWMReceiptJumping> { new dbmlWMReceiptJumping { JumpingDate = DateTime.Today, GodownCode = "GD-07", CreateId = 1, UpdateId = 1 } },
                objdbmlWMReceiptJumpingDetail = new ObservableCollection<dbmlWMReceiptJumpingDetail> { new dbmlWMReceiptJumpingDetail { ReceiptNo = "R-101" }, new dbmlWMReceiptJumpingDetail { ReceiptNo = "R-102" } }
            };
            // The insert is synchronous, and the header's key comes back in objPKTable.
            int intWMReceiptJumpingId = Agent.WMReceiptJumpingInsert(document).objPKTable.PKTableId;
            returndbmlWMReceiptJumping found = ServiceFixture.Call<WMReceiptJumpingGetAllCompletedEventArgs>(cb => Agent.WMReceiptJumpingGetAll(cb)).Result;
            Assert.Equal("GD-07", found.objdbmlWMReceiptJumping.Single(j => j.WMReceiptJumpingId == intWMReceiptJumpingId).GodownCode);
            // Details are tied to their header by WMReceiptJumpingId, so two must carry the new
            // id.
            Assert.Equal(2, found.objdbmlWMReceiptJumpingDetail.Count(d => d.WMReceiptJumpingId == intWMReceiptJumpingId));

            // Setting the stored id makes the edit target this header. Removing R-102 leaves R-101
            // as the only detail.
            document.objdbmlWMReceiptJumping[0].WMReceiptJumpingId = intWMReceiptJumpingId;
            document.objdbmlWMReceiptJumpingDetail.RemoveAt(1);
            Assert.Equal(1, Agent.WMReceiptJumpingEdit(document).objdbmlStatus.StatusId);
            found = ServiceFixture.Call<WMReceiptJumpingGetAllCompletedEventArgs>(cb => Agent.WMReceiptJumpingGetAll(cb)).Result;
            // After the edit, exactly R-101 is stored for the header, so the edit replaced the
            // detail list.
            Assert.Equal("R-101", found.objdbmlWMReceiptJumpingDetail.Single(d => d.WMReceiptJumpingId == intWMReceiptJumpingId).ReceiptNo);

            Assert.Equal(1, Agent.WMReceiptJumpingDelete(intWMReceiptJumpingId).objdbmlStatus.StatusId);
            found = ServiceFixture.Call<WMReceiptJumpingGetAllCompletedEventArgs>(cb => Agent.WMReceiptJumpingGetAll(cb)).Result;
            Assert.DoesNotContain(found.objdbmlWMReceiptJumping, j => j.WMReceiptJumpingId == intWMReceiptJumpingId);
            // Deleting the header also removed its details.
            Assert.DoesNotContain(found.objdbmlWMReceiptJumpingDetail, d => d.WMReceiptJumpingId == intWMReceiptJumpingId);
        }
    }
}
