/*
 * Runs the department and designation master calls through MasterWCFagent from start to finish.
 * Each test inserts a row, finds it in the list the answer carries, edits it and deletes it, and
 * checks the status or the list after each step. ServiceFixture.Call hands back the completed
 * event args of each callback-style agent call, so a test reads Result or Error right after the
 * call. Two tests cover failure: an edit of an absent row, and a call that errors out. A last
 * theory checks the Verhoeff check-digit validator in commonStatic.
 */
using System.Linq;
using System.Reflection;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace MasterModule.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection run one after another, so these calls never overlap with
    /// those of other classes in the "service" collection.
    /// </summary>
    [Collection("service")]
    public class DepartmentDesignationTests
    {
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        [Fact]
        public void DepartmentInsertListEditDelete()
        {
            dbmlDepartment row = new dbmlDepartment { DepartmentCode = "FIN", DepartmentName = "Finance", DbId = 1, UpdateId = 1 };
            // A StatusId of 1 is read as success throughout these tests, and the insert answer
            // carries the department list along with the status.
            returndbmlDepartment inserted = ServiceFixture.Call<DepartmentInsertCompletedEventArgs>(cb => Agent.DepartmentInsert(row, cb)).Result;
            Assert.Equal(1, inserted.objdbmlStatus.StatusId);
            // The service gives the id, so the new row is found by its code. Single throws if
            // another department also has the code FIN.
            dbmlDepartment stored = inserted.objdbmlDepartment.Single(d => d.DepartmentCode == "FIN");
            Assert.True(stored.DepartmentId > 0);

            stored.DepartmentName = "Finance and Accounts";
            // The edit's own answer is not checked here. GetAll shows whether the change was
            // stored under the same id.
            ServiceFixture.Call<DepartmentEditCompletedEventArgs>(cb => Agent.DepartmentEdit(stored, cb));
            returndbmlDepartment listed = ServiceFixture.Call<DepartmentGetAllCompletedEventArgs>(cb => Agent.DepartmentGetAll(cb)).Result;
            Assert.Equal("Finance and Accounts", listed.objdbmlDepartment.Single(d => d.DepartmentId == stored.DepartmentId).DepartmentName);

            returndbmlDepartment deleted = ServiceFixture.Call<DepartmentDeleteCompletedEventArgs>(cb => Agent.DepartmentDelete(stored.DepartmentId, cb)).Result;
            Assert.Equal(1, deleted.objdbmlStatus.StatusId);
            // The delete answer carries the list left after the delete, which must no longer hold
            // the id.
            Assert.DoesNotContain(deleted.objdbmlDepartment, d => d.DepartmentId == stored.DepartmentId);
        }

        [Fact]
        public void DesignationInsertListEditDelete()
        {
            dbmlDesignation row = new dbmlDesignation { DesignationCode = "AFSO", DesignationName = "Assistant Food Supply Officer", DbId = 1, UpdateId = 1 };
            returndbmlDesignation inserted = ServiceFixture.Call<DesignationInsertCompletedEventArgs>(cb => Agent.DesignationInsert(row, cb)).Result;
            dbmlDesignation stored = inserted.objdbmlDesignation.Single(d => d.DesignationCode == "AFSO");
            // Checks that the insert answer holds more than the new row: the designation with the
            // hard-coded id from CommonHardCodeFunctions is listed too.
            Assert.Contains(inserted.objdbmlDesignation, d => d.DesignationId == CommonHardCodeFunctions.GetDesignationId());

            stored.DesignationName = "Area Food Supply Officer";
            returndbmlDesignation edited = ServiceFixture.Call<DesignationEditCompletedEventArgs>(cb => Agent.DesignationEdit(stored, cb)).Result;
            Assert.Equal("Area Food Supply Officer", edited.objdbmlDesignation.Single(d => d.DesignationId == stored.DesignationId).DesignationName);

            returndbmlDesignation deleted = ServiceFixture.Call<DesignationDeleteCompletedEventArgs>(cb => Agent.DesignationDelete(stored.DesignationId, cb)).Result;
            Assert.DoesNotContain(deleted.objdbmlDesignation, d => d.DesignationId == stored.DesignationId);
        }

        /// <summary>An edit of a row that is gone answers with a failed status, which the callback shows.</summary>
        [Fact]
        public void EditOfMissingRowAnswersFailedStatus()
        {
            // Id 9999 is taken to be one that no test stores, so the edit has no row to replace.
            dbmlDepartment missing = new dbmlDepartment { DepartmentId = 9999, DepartmentCode = "X", DepartmentName = "X" };
            returndbmlDepartment answer = ServiceFixture.Call<DepartmentEditCompletedEventArgs>(cb => Agent.DepartmentEdit(missing, cb)).Result;
            Assert.NotEqual(1, answer.objdbmlStatus.StatusId);
            // A failed status still carries a message, so the callback has text to show.
            Assert.False(string.IsNullOrEmpty(answer.objdbmlStatus.Status));
        }

        /// <summary>A call the service cannot complete reaches the callback with its error; reading Result throws.</summary>
        [Fact]
        public void FailedCallReachesCallbackWithError()
        {
            // A null row makes the call fail. The error comes back in the event args instead of
            // being thrown at the call.
            DepartmentInsertCompletedEventArgs args = ServiceFixture.Call<DepartmentInsertCompletedEventArgs>(cb => Agent.DepartmentInsert(null, cb));
            Assert.NotNull(args.Error);
            // The Result getter of completed event args raises the stored error, wrapped in a
            // TargetInvocationException, whenever Error is set.
            Assert.Throws<TargetInvocationException>(() => args.Result);
        }

        /// <summary>
        /// Verhoeff catches every single-digit error, so changing the last digit from 2 to 3 makes
        /// a valid number fail. A letter or an empty string fails too.
        /// </summary>
        [Theory]
        [InlineData("987654321012", true)]
        [InlineData("987654321013", false)]
        [InlineData("98765432101A", false)]
        [InlineData("", false)]
        public void VerhoeffCheckDigit(string number, bool valid)
        {
            Assert.Equal(valid, commonStatic.VerhoeffAlgorithm.validateVerhoeff(number));
        }
    }
}
