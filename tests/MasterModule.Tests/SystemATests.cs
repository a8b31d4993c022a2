/*
 * Exercises the master-data service end to end through MasterWCFagent: business processes, their
 * elements, properties, scheme categories, workflow steps and rights on those steps. Each agent
 * call is started inside a lambda given to ServiceFixture.Call with the matching completed-args
 * type, and the test reads Result, which holds the affected rows, a status, or both. The two
 * private helpers insert a row, assert StatusId 1 and pick the new row out of the answered list,
 * so later steps can use its generated id.
 */
using System.Linq;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace MasterModule.Tests
{
    /// <summary>
    /// xUnit runs test classes sharing the "service" collection one after another, not in parallel,
    /// so their inserts and deletes do not interleave.
    /// </summary>
    [Collection("service")]
    public class SystemATests
    {
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Inserts a process and returns the stored row with its generated BusinessProcessId; a
        /// null intParentId makes a top-level process, otherwise the row hangs under that parent.
        /// </summary>
        private dbmlBusinessProcess InsertBusinessProcess(string strName, int? intParentId)
        {
            dbmlBusinessProcess row = new dbmlBusinessProcess { BusinessProcessName = strName, ParentBusinessProcessId = intParentId, MenuTypeId = 104, ViewTitle = strName, TabTitle = strName, PageTitle = strName };
            returndbmlBusinessProcess inserted = ServiceFixture.Call<BusinessProcessInsertCompletedEventArgs>(cb => Agent.BusinessProcessInsert(row, cb)).Result;
            Assert.Equal(1, inserted.objdbmlStatus.StatusId);
            // The insert answers a list of processes, not just the new row, so the row is found
            // again by name; Single throws when no row or several rows carry the name, so each
            // caller passes its own name.
            return inserted.objdbmlBusinessProcess.Single(b => b.BusinessProcessName == strName);
        }

        /// <summary>
        /// Same pattern for a workflow step under process intBPId; intSequence is the value the
        /// step listing orders by.
        /// </summary>
        private dbmlWorkFlow InsertWorkFlow(int intBPId, string strName, int intSequence)
        {
            dbmlWorkFlow row = new dbmlWorkFlow { BPId = intBPId, WorkFlowName = strName, Sequence = intSequence };
            returndbmlWorkFlow inserted = ServiceFixture.Call<WorkFlowInsertCompletedEventArgs>(cb => Agent.WorkFlowInsert(row, cb)).Result;
            Assert.Equal(1, inserted.objdbmlStatus.StatusId);
            return inserted.objdbmlWorkFlow.Single(w => w.WorkFlowName == strName);
        }

        /// <summary>BusinessProcessView: a child process is added, edited, and its parent cannot go while it stands.</summary>
        [Fact]
        public void BusinessProcessWithChildRefusesDelete()
        {
            dbmlBusinessProcess parent = InsertBusinessProcess("Ration Cards", null);
            dbmlBusinessProcess child = InsertBusinessProcess("New Ration Card", parent.BusinessProcessId);

            child.TabTitle = "New Card";
            // Edit sends back the whole row, with the id taken from the insert, and answers the
            // process list, from which the edited row is picked by id.
            returndbmlBusinessProcess edited = ServiceFixture.Call<BusinessProcessEditCompletedEventArgs>(cb => Agent.BusinessProcessEdit(child, cb)).Result;
            Assert.Equal("New Card", edited.objdbmlBusinessProcess.Single(b => b.BusinessProcessId == child.BusinessProcessId).TabTitle);
            returndbmlBusinessProcess lookup = ServiceFixture.Call<BusinessProcessGetAllCompletedEventArgs>(cb => Agent.BusinessProcessGetAllForLookUp(cb)).Result;
            Assert.Contains(lookup.objdbmlBusinessProcess, b => b.BusinessProcessId == parent.BusinessProcessId);

            // While the child still references the parent, the delete answers a status whose text
            // holds the REFERENCE constraint message instead of removing the row.
            returndbmlBusinessProcess refused = ServiceFixture.Call<BusinessProcessDeleteCompletedEventArgs>(cb => Agent.BusinessProcessDelete(parent.BusinessProcessId, cb)).Result;
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);

            // The child has to go first; its answer is not checked, but the parent delete below
            // succeeds only if this one did.
            ServiceFixture.Call<BusinessProcessDeleteCompletedEventArgs>(cb => Agent.BusinessProcessDelete(child.BusinessProcessId, cb));
            returndbmlBusinessProcess deleted = ServiceFixture.Call<BusinessProcessDeleteCompletedEventArgs>(cb => Agent.BusinessProcessDelete(parent.BusinessProcessId, cb)).Result;
            Assert.Equal(1, deleted.objdbmlStatus.StatusId);
            Assert.DoesNotContain(deleted.objdbmlBusinessProcess, b => b.BusinessProcessId == parent.BusinessProcessId);
        }

        /// <summary>ElementView: the insert answers the new id, elements list by process, a parent element cannot go.</summary>
        [Fact]
        public void ElementInsertListsByProcessAndParentRefusesDelete()
        {
            int intBPId = InsertBusinessProcess("Element Process", null).BusinessProcessId;
            dbmlBPElement parent = new dbmlBPElement { BusinessProcessId = intBPId, ElementName = "Header" };
            // The element insert answers only a key, in objPKTable.PKTableId; it is written back
            // into parent so the child can name it as ParentBPElementId.
            parent.BPElementId = ServiceFixture.Call<BPElementInsertCompletedEventArgs>(cb => Agent.BPElementInsert(parent, cb)).Result.objPKTable.PKTableId;
            dbmlBPElement child = new dbmlBPElement { BusinessProcessId = intBPId, ElementName = "Card No", ParentBPElementId = parent.BPElementId };
            ServiceFixture.Call<BPElementInsertCompletedEventArgs>(cb => Agent.BPElementInsert(child, cb));

            returndbmlBPElement listed = ServiceFixture.Call<BPElementGetByBPIdCompletedEventArgs>(cb => Agent.BPElementGetByBPId(intBPId, cb)).Result;
            // Assert.Equal on sequences also compares order, so the listing must return the parent
            // element before the child.
            Assert.Equal(new[] { "Header", "Card No" }, listed.objdbmlBPElement.Select(e => e.ElementName));

            returndbmlStatus refused = ServiceFixture.Call<BPElementDeleteCompletedEventArgs>(cb => Agent.BPElementDelete(parent.BPElementId, cb)).Result;
            // This delete answers only a status; the child element still references the parent, so
            // the REFERENCE constraint message is expected.
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);
        }

        /// <summary>PropertyView: an inserted property lists in the grid and under its type; an edit is kept.</summary>
        [Fact]
        public void PropertyInsertListsByType()
        {
            dbmlProperties row = new dbmlProperties { PropertyTypeId = 61, PropertyType = "Gender", Property = "Female", PropertyHindi = "महिला" };
            returndbmlProperties inserted = ServiceFixture.Call<PropertiesInsertCompletedEventArgs>(cb => Agent.PropertiesInsert(row, cb)).Result;
            // The insert answers the list of properties; the stored row carries the generated
            // PropertyId that Edit and Delete need.
            dbmlProperties stored = inserted.objdbmlProperties.Single(p => p.Property == "Female");

            stored.Property = "Woman";
            ServiceFixture.Call<PropertiesEditCompletedEventArgs>(cb => Agent.PropertiesEdit(stored, cb));
            // Reading by type 61 after the edit shows the edit was kept; the expected list holds
            // only "Woman", so no other property of that type may exist, and PropertyHindi must
            // come through the edit unchanged.
            returndbmlProperties byType = ServiceFixture.Call<PropertiesGetByPropertyTypeIdCompletedEventArgs>(cb => Agent.PropertiesGetByPropertyTypeId(61, cb)).Result;
            Assert.Equal(new[] { "Woman" }, byType.objdbmlProperties.Select(p => p.Property));
            Assert.Equal("महिला", byType.objdbmlProperties[0].PropertyHindi);

            returndbmlProperties deleted = ServiceFixture.Call<PropertiesDeleteCompletedEventArgs>(cb => Agent.PropertiesDelete(stored.PropertyId, cb)).Result;
            Assert.DoesNotContain(deleted.objdbmlProperties, p => p.PropertyId == stored.PropertyId);
        }

        /// <summary>SchemeCategoryView: the categories and the scheme category properties (type 57).</summary>
        [Fact]
        public void SchemeCategoriesAndTheirProperties()
        {
            // Reads only: both assertions rely on rows already in the database, a category named
            // BPL and properties under type 57 whose PropertyType reads SchemeCategory.
            returndbmlSchemeCategory categories = ServiceFixture.Call<SchemeCategoryGetAllCompletedEventArgs>(cb => Agent.SchemeCategoryGetAll(cb)).Result;
            Assert.Contains(categories.objdbmlSchemeCategory, c => c.SchemeCategory == "BPL");
            returndbmlProperties properties = ServiceFixture.Call<PropertiesGetByPropertyTypeIdCompletedEventArgs>(cb => Agent.PropertiesGetByPropertyTypeId(57, cb)).Result;
            Assert.True(properties.objdbmlProperties.All(p => p.PropertyType == "SchemeCategory"));
        }

        /// <summary>SecurityParameterView: rights granted to a step list by process and step; revoked, they no longer list.</summary>
        [Fact]
        public void RightsGrantedThenListedThenRevoked()
        {
            int intBPId = InsertBusinessProcess("Rights Process", null).BusinessProcessId;
            dbmlWorkFlow step = InsertWorkFlow(intBPId, "Verification", 1);
            // The "Add" right is looked up by type name and property text instead of a fixed id;
            // Single fails if "Security" holds no such property or more than one.
            int intAddId = ServiceFixture.Call<PropertiesGetByPropertyTypeCompletedEventArgs>(cb => Agent.PropertiesGetByPropertyType("Security", cb)).Result.objdbmlProperties.Single(p => p.Property == "Add").PropertyId;

            // The first argument is passed as 0. The grant answers, nested in
            // objreturndbmlWorkFlow, the steps of the process that hold rights, and exactly this
            // one step is expected.
            returndbmlProperties granted = ServiceFixture.Call<RightsPropertiesInsertCompletedEventArgs>(cb => Agent.RightsPropertiesInsert(0, intBPId, step.WorkFlowId, intAddId, cb)).Result;
            Assert.Equal(new[] { step.WorkFlowId }, granted.objreturndbmlWorkFlow.objdbmlWorkFlow.Select(w => w.WorkFlowId));
            returndbmlProperties listed = ServiceFixture.Call<RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompletedEventArgs>(cb => Agent.RightsPropertiesGetByBusinessProcessIdWorkFlowId(intBPId, step.WorkFlowId, cb)).Result;
            Assert.Equal(new[] { intAddId }, listed.objdbmlProperties.Select(p => p.PropertyId));

            // With a right granted on it the step cannot be deleted, so the refusal is checked
            // before the revoke, which must leave no rights on the step.
            returndbmlWorkFlow refused = ServiceFixture.Call<WorkFlowDeleteCompletedEventArgs>(cb => Agent.WorkFlowDelete(step.WorkFlowId, cb)).Result;
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);

            returndbmlProperties revoked = ServiceFixture.Call<RightsPropertiesDeleteCompletedEventArgs>(cb => Agent.RightsPropertiesDelete(intBPId, step.WorkFlowId, intAddId, cb)).Result;
            Assert.Empty(revoked.objdbmlProperties);
        }

        /// <summary>WorkFlowView: a process's steps list in sequence; an edit is kept and a delete removes the step.</summary>
        [Fact]
        public void WorkFlowsListBySequenceEditAndDelete()
        {
            int intBPId = InsertBusinessProcess("Flow Process", null).BusinessProcessId;
            dbmlWorkFlow approval = InsertWorkFlow(intBPId, "Approval", 2);
            // Approval is inserted before Entry but with the higher sequence, so getting Entry
            // then Approval back shows the listing orders by Sequence, not by insertion.
            InsertWorkFlow(intBPId, "Entry", 1);

            returndbmlWorkFlow listed = ServiceFixture.Call<WorkFlowGetByBPIdCompletedEventArgs>(cb => Agent.WorkFlowGetByBPId(intBPId, cb)).Result;
            Assert.Equal(new[] { "Entry", "Approval" }, listed.objdbmlWorkFlow.Select(w => w.WorkFlowName));

            approval.WorkFlowName = "Final Approval";
            returndbmlWorkFlow edited = ServiceFixture.Call<WorkFlowEditCompletedEventArgs>(cb => Agent.WorkFlowEdit(approval, cb)).Result;
            Assert.Contains(edited.objdbmlWorkFlow, w => w.WorkFlowName == "Final Approval");

            // Delete answers the steps left for the process, only Entry; the last check reads
            // every step across processes and expects this process's rows among them.
            returndbmlWorkFlow deleted = ServiceFixture.Call<WorkFlowDeleteCompletedEventArgs>(cb => Agent.WorkFlowDelete(approval.WorkFlowId, cb)).Result;
            Assert.Equal(new[] { "Entry" }, deleted.objdbmlWorkFlow.Select(w => w.WorkFlowName));
            Assert.Contains(ServiceFixture.Call<WorkFlowGetAllCompletedEventArgs>(cb => Agent.WorkFlowGetAll(cb)).Result.objdbmlWorkFlow, w => w.BPId == intBPId);
        }
    }
}
