using System.Linq;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace MasterModule.Tests
{
    [Collection("service")]
    public class DepartmentDesignationTests
    {
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        [Fact]
        public void DepartmentInsertListEditDelete()
        {
            dbmlDepartment row = new dbmlDepartment { DepartmentCode = "FIN", DepartmentName = "Finance", DbId = 1, UpdateId = 1 };
            returndbmlDepartment inserted = ServiceFixture.Call<DepartmentInsertCompletedEventArgs>(cb => Agent.DepartmentInsert(row, cb)).Result;
            Assert.Equal(1, inserted.objdbmlStatus.StatusId);
            dbmlDepartment stored = inserted.objdbmlDepartment.Single(d => d.DepartmentCode == "FIN");
            Assert.True(stored.DepartmentId > 0);

            stored.DepartmentName = "Finance and Accounts";
            ServiceFixture.Call<DepartmentEditCompletedEventArgs>(cb => Agent.DepartmentEdit(stored, cb));
            returndbmlDepartment listed = ServiceFixture.Call<DepartmentGetAllCompletedEventArgs>(cb => Agent.DepartmentGetAll(cb)).Result;
            Assert.Equal("Finance and Accounts", listed.objdbmlDepartment.Single(d => d.DepartmentId == stored.DepartmentId).DepartmentName);

            returndbmlDepartment deleted = ServiceFixture.Call<DepartmentDeleteCompletedEventArgs>(cb => Agent.DepartmentDelete(stored.DepartmentId, cb)).Result;
            Assert.Equal(1, deleted.objdbmlStatus.StatusId);
            Assert.DoesNotContain(deleted.objdbmlDepartment, d => d.DepartmentId == stored.DepartmentId);
        }
    }
}
