/*
 * Exercises the master-data service end to end through the WCF agent: employees, users, role
 * groups and their links, role rights and element links, escalation rules, day settings, holidays,
 * password changes, backups and saved queries. Most calls go through ServiceFixture.Call, which
 * takes a lambda that hands the agent's callback to the asynchronous method and gives back the
 * completed-event args whose Result holds the service's reply. Each test inserts its own rows with
 * distinct codes or login ids and then reads them back by those keys, because several of the reads
 * use Single.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace MasterModule.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these tests never hit the
    /// shared service at the same time.
    /// </summary>
    [Collection("service")]
    public class OrganisationTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test gets its own
        /// agent.
        /// </summary>
        private readonly MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Inserts a user in group 1, starting today, with the given login id and an optional
        /// employee, and returns the stored row. The row is found in the list the insert returns.
        /// Single throws if that login id is missing or appears twice, so each caller passes a
        /// login id no other test uses.
        /// </summary>
        private dbmlUser InsertUser(string strLoginId, int? intEmployeeId)
        {
            dbmlUser row = new dbmlUser { UserName = "Ravi", LoginId = strLoginId, Password = "Pass@123", UserGroupId = 1, EmployeeId = intEmployeeId, StartDate = DateTime.Today };
            return ServiceFixture.Call<UserInsertCompletedEventArgs>(cb => Agent.UserInsert(row, cb)).Result.objdbmlUser.Single(u => u.LoginId == strLoginId);
        }

        [Fact]
        public void EmployeeInsertListEditDelete()
        {
            // Only the designation id is set on the new row. The assertion below expects the
            // service to fill in the designation's text when it stores the row.
            dbmlEmployee row = new dbmlEmployee { EmployeeCode = "E-EDIT", EmployeeName = "Asha", OfficeId = 1, DepartmentId = 1, DesignationId = 1, DbId = 1 };
            dbmlEmployee stored = ServiceFixture.Call<EmployeeInsertCompletedEventArgs>(cb => Agent.EmployeeInsert(row, cb)).Result.objdbmlEmployee.Single(e => e.EmployeeCode == "E-EDIT");
            Assert.Equal("District Supply Officer", stored.Designation);

            // The edit sends back the stored row, which carries its assigned EmployeeId, so the
            // service updates that row rather than adding a new one.
            stored.EmployeeName = "Asha Devi";
            ServiceFixture.Call<EmployeeEditCompletedEventArgs>(cb => Agent.EmployeeEdit(stored, cb));
            returndbmlEmployee listed = ServiceFixture.Call<EmployeeGetAllCompletedEventArgs>(cb => Agent.EmployeeGetAll(cb)).Result;
            Assert.Equal("Asha Devi", listed.objdbmlEmployee.Single(e => e.EmployeeId == stored.EmployeeId).EmployeeName);

            // The delete answers with the remaining employees, so the deleted id must be absent
            // from that list.
            returndbmlEmployee deleted = ServiceFixture.Call<EmployeeDeleteCompletedEventArgs>(cb => Agent.EmployeeDelete(stored.EmployeeId, cb)).Result;
            Assert.DoesNotContain(deleted.objdbmlEmployee, e => e.EmployeeId == stored.EmployeeId);
        }

        /// <summary>The user screen saves a new user, then an edit; the employee the user names cannot be deleted.</summary>
        [Fact]
        public void UserInsertEditAndItsEmployeeKept()
        {
            // The employee is created first so that the new user can point to it.
            dbmlEmployee employee = ServiceFixture.Call<EmployeeInsertCompletedEventArgs>(cb => Agent.EmployeeInsert(new dbmlEmployee { EmployeeCode = "E-USER", EmployeeName = "Mohan", OfficeId = 1 }, cb)).Result.objdbmlEmployee.Single(e => e.EmployeeCode == "E-USER");
            dbmlUser user = InsertUser("ravi.user", employee.EmployeeId);
            // The test expects the user code to be "U" followed by the user id padded to four
            // digits. For example, UserId 12 gives "U0012".
            Assert.Equal("U" + user.UserId.ToString("D4"), user.UserCode);

            user.MobileNo = "9876543210";
            returndbmlUser edited = ServiceFixture.Call<UserEditCompletedEventArgs>(cb => Agent.UserEdit(user, cb)).Result;
            Assert.Equal("9876543210", edited.objdbmlUser.Single(u => u.UserId == user.UserId).MobileNo);

            // The user still points to this employee, so the delete is expected to fail. The
            // failure shows up as the database's reference-constraint error text in the status,
            // not as a thrown exception.
            returndbmlEmployee refused = ServiceFixture.Call<EmployeeDeleteCompletedEventArgs>(cb => Agent.EmployeeDelete(employee.EmployeeId, cb)).Result;
            Assert.Contains("REFERENCE constraint", refused.objdbmlStatus.Status);
        }

        [Fact]
        public void RoleGroupsAndTheirUsersAtAnOffice()
        {
            // The child group names the parent as its parent, so deleting the parent must fail
            // with a reference-constraint status while the child exists.
            dbmlUserGroup parent = ServiceFixture.Call<UserGroupInsertCompletedEventArgs>(cb => Agent.UserGroupInsert(new dbmlUserGroup { GroupName = "District", LevelNo = 1 }, cb)).Result.objdbmlUserGroup.Single(g => g.GroupName == "District");
            dbmlUserGroup child = ServiceFixture.Call<UserGroupInsertCompletedEventArgs>(cb => Agent.UserGroupInsert(new dbmlUserGroup { GroupName = "Block", ParentUserGroupId = parent.UserGroupId, LevelNo = 2 }, cb)).Result.objdbmlUserGroup.Single(g => g.GroupName == "Block");
            Assert.Contains("REFERENCE constraint", ServiceFixture.Call<UserGroupDeleteCompletedEventArgs>(cb => Agent.UserGroupDelete(parent.UserGroupId, cb)).Result.objdbmlStatus.Status);

            // The link insert answers with the users linked under these arguments. The test
            // expects exactly one user, with id 1.
            returndbmlUser linked = ServiceFixture.Call<UserGroupLinkInsertCompletedEventArgs>(cb => Agent.UserGroupLinkInsert(0, child.UserGroupId, 7, 1, cb)).Result;
            Assert.Equal(1, linked.objdbmlUser.Single().UserId);
            // The same group asked with 8 instead of the 7 used for the link finds no users.
            Assert.Empty(ServiceFixture.Call<UserGetByUserGroupIdOfficeIdCompletedEventArgs>(cb => Agent.UserGetByUserGroupIdOfficeId(child.UserGroupId, 8, cb)).Result.objdbmlUser);

            // Removing the link with the same arguments leaves no users. After that the child
            // group can be deleted, and the delete's answer no longer lists it.
            Assert.Empty(ServiceFixture.Call<UserGroupLinkDeleteCompletedEventArgs>(cb => Agent.UserGroupLinkDelete(child.UserGroupId, 7, 1, cb)).Result.objdbmlUser);
            returndbmlUserGroup deleted = ServiceFixture.Call<UserGroupDeleteCompletedEventArgs>(cb => Agent.UserGroupDelete(child.UserGroupId, cb)).Result;
            Assert.DoesNotContain(deleted.objdbmlUserGroup, g => g.UserGroupId == child.UserGroupId);
        }

        /// <summary>Each save sends the whole ticked set of a group at a step; it replaces the stored set.</summary>
        [Fact]
        public void RoleRightsSaveReplacesTheSet()
        {
            // The first save ticks 121 and 122. The second save, for the same 40/3/1 key, ticks
            // only 124. Reading back gives just 124, which shows the save replaces the stored set
            // and does not add to it.
            ObservableCollection<dbmlUserRights> rights = new ObservableCollection<dbmlUserRights> { new dbmlUserRights { PropertyId = 121 }, new dbmlUserRights { PropertyId = 122 } };
            ServiceFixture.Call<UserRightsEditCompletedEventArgs>(cb => Agent.UserRightsEdit(rights, 40, 3, 1, cb));
            rights = new ObservableCollection<dbmlUserRights> { new dbmlUserRights { PropertyId = 124 } };
            ServiceFixture.Call<UserRightsEditCompletedEventArgs>(cb => Agent.UserRightsEdit(rights, 40, 3, 1, cb));
            returndbmlUserRights stored = ServiceFixture.Call<UserRightsGetByBPIdWorkFlowIdUserGroupIdCompletedEventArgs>(cb => Agent.UserRightsGetByBPIdWorkFlowIdUserGroupId(40, 3, 1, cb)).Result;
            Assert.Equal(124, stored.objdbmlUserRights.Single().PropertyId);

            // Element links are saved and read with the same key. Asking for workflow 4 instead of
            // 3 returns nothing, which shows the workflow id is part of the key.
            ObservableCollection<dbmlBPWFElementLink> elements = new ObservableCollection<dbmlBPWFElementLink> { new dbmlBPWFElementLink { ElementId = 9 } };
            ServiceFixture.Call<BPWFElementLinkEditCompletedEventArgs>(cb => Agent.BPWFElementLinkEdit(elements, 40, 3, 1, cb));
            returndbmlBPWFElementLink links = ServiceFixture.Call<BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupIdCompletedEventArgs>(cb => Agent.BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(40, 3, 1, cb)).Result;
            Assert.Equal(9, links.objdbmlBPWFElementLink.Single().ElementId);
            Assert.Empty(ServiceFixture.Call<BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupIdCompletedEventArgs>(cb => Agent.BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(40, 4, 1, cb)).Result.objdbmlBPWFElementLink);
        }

        /// <summary>Insert and edit answer the saved row first, as the view model appends it.</summary>
        [Fact]
        public void EscalationMatrixInsertEditDelete()
        {
            // NoOfDays is a string on this row, so the edit below compares "5" as text.
            dbmlEscalationMatrix row = new dbmlEscalationMatrix { BPId = 44, WorkflowId = 2, NoOfDays = "3", ActorId = 1, NotificationReceiverId = 1 };
            // First is used because the insert answers with the saved row at the head of its list.
            // EscalationId is given by the store, so it must come back above zero.
            dbmlEscalationMatrix stored = ServiceFixture.Call<EscalationMatrixInsertCompletedEventArgs>(cb => Agent.EscalationMatrixInsert(row, cb)).Result.objdbmlEscalationMatrix.First();
            Assert.True(stored.EscalationId > 0);

            stored.NoOfDays = "5";
            // The edit likewise answers with the changed row first, so its NoOfDays must already
            // read "5".
            Assert.Equal("5", ServiceFixture.Call<EscalationMatrixEditCompletedEventArgs>(cb => Agent.EscalationMatrixEdit(stored, cb)).Result.objdbmlEscalationMatrix.First().NoOfDays);
            Assert.Contains(ServiceFixture.Call<EscalationMatrixGetAllCompletedEventArgs>(cb => Agent.EscalationMatrixGetAll(cb)).Result.objdbmlEscalationMatrix, m => m.EscalationId == stored.EscalationId);

            // The delete answers with the remaining rules, and the deleted id must not be among
            // them.
            returndbmlEscalationMatrix deleted = ServiceFixture.Call<EscalationMatrixDeleteCompletedEventArgs>(cb => Agent.EscalationMatrixDelete(stored.EscalationId, cb)).Result;
            Assert.DoesNotContain(deleted.objdbmlEscalationMatrix, m => m.EscalationId == stored.EscalationId);
        }

        [Fact]
        public void DaysConfigurationInsertEditDelete()
        {
            // The insert answers with the list headed by the new row. Its Id is then used for both
            // the edit and the delete.
            dbmlDaysConfiguration stored = ServiceFixture.Call<DaysConfigurationInsertCompletedEventArgs>(cb => Agent.DaysConfigurationInsert(new dbmlDaysConfiguration { Description = "Ration card issue", Days = 15 }, cb)).Result.objDaysConfigurationList.First();
            stored.Days = 21;
            Assert.Equal(21, ServiceFixture.Call<DaysConfigurationUpdateCompletedEventArgs>(cb => Agent.DaysConfigurationEdit(stored, cb)).Result.objDaysConfigurationList.First().Days);

            // The delete reports success as StatusId 1 directly on the result. The GetAll that
            // follows confirms the row is gone.
            Assert.Equal(1, ServiceFixture.Call<DaysConfigurationDeleteCompletedEventArgs>(cb => Agent.DaysConfigurationDelete(stored.Id, cb)).Result.StatusId);
            Assert.DoesNotContain(ServiceFixture.Call<DaysConfigurationGetAllCompletedEventArgs>(cb => Agent.DaysConfigurationGetAll(cb)).Result.objDaysConfigurationList, d => d.Id == stored.Id);
        }

        /// <summary>The calendar year runs January to December, the financial year "2031-2032" April 2031 to March 2032.</summary>
        [Fact]
        public void HolidaysFilteredByYearAndFinancialYear()
        {
            // The two holidays fall in different calendar years but in the same financial year,
            // 2031-2032, which runs April to March.
            ServiceFixture.Call<HolidayInsertCompletedEventArgs>(cb => Agent.HolidayInsert(new dbmlHoliday { HolidayDate = new DateTime(2031, 1, 26), Description = "Republic Day" }, cb));
            ServiceFixture.Call<HolidayInsertCompletedEventArgs>(cb => Agent.HolidayInsert(new dbmlHoliday { HolidayDate = new DateTime(2032, 3, 10), Description = "Holi" }, cb));
            // A second holiday on a date that is already stored is expected to come back with
            // status 5 rather than being added.
            Assert.Equal(5, ServiceFixture.Call<HolidayInsertCompletedEventArgs>(cb => Agent.HolidayInsert(new dbmlHoliday { HolidayDate = new DateTime(2032, 3, 10), Description = "Again" }, cb)).Result.objdbmlStatus.StatusId);

            // Only 26 January 2031 falls in calendar year 2031. That date is a Sunday: 1 January
            // 2031 is a Wednesday, and adding 25 days moves four weekdays on.
            dbmlHolidayView republicDay = ServiceFixture.Call<HolidayViewGetByYearCompletedEventArgs>(cb => Agent.HolidayViewGetByYear(2031, cb)).Result.objdbmlHolidayViewList.Single();
            Assert.Equal("Sunday", republicDay.Week_Day);
            // The financial year 2031-2032 starts in April 2031, so 26 January 2031 falls outside
            // it and only 10 March 2032 remains.
            Assert.Equal("Holi", ServiceFixture.Call<HolidayViewGetByFinancialYearCompletedEventArgs>(cb => Agent.HolidayViewGetByFinancialYear("2031-2032", cb)).Result.objdbmlHolidayViewList.Single().Description);

            // The edit and the delete are both keyed by the holiday date alone, with no separate
            // id. Here the date picks the March holiday to rename and the January one to remove.
            ServiceFixture.Call<HolidayUpdateCompletedEventArgs>(cb => Agent.HolidayEdit(new dbmlHoliday { HolidayDate = new DateTime(2032, 3, 10), Description = "Holi Festival" }, cb));
            Assert.Equal(1, ServiceFixture.Call<HolidayDeleteCompletedEventArgs>(cb => Agent.HolidayDelete(new DateTime(2031, 1, 26), cb)).Result.StatusId);
            Assert.Equal("Holi Festival", ServiceFixture.Call<HolidayViewGetByYearCompletedEventArgs>(cb => Agent.HolidayViewGetByYear(2032, cb)).Result.objdbmlHolidayViewList.Single().Description);
            Assert.Empty(ServiceFixture.Call<HolidayViewGetByYearCompletedEventArgs>(cb => Agent.HolidayViewGetByYear(2031, cb)).Result.objdbmlHolidayViewList);
        }

        [Fact]
        public void PasswordChangedByTheUserHimself()
        {
            dbmlUser user = InsertUser("ravi.password", null);
            // The arguments are the user whose password changes, the old password, the new
            // password and the user making the change. Here the last one is the same user, and
            // StatusId 1 means the change was accepted.
            returndbmlUser changed = ServiceFixture.Call<UserEditPasswordCompletedEventArgs>(cb => Agent.UserEditPassword(user.UserId, "Pass@123", "New@4567", user.UserId, cb)).Result;
            Assert.Equal(1, changed.objdbmlStatus.StatusId);
            // The new password is checked by reading the user back from the full user list.
            Assert.Equal("New@4567", ServiceFixture.Call<UserGetAllCompletedEventArgs>(cb => Agent.UserGetAll(cb)).Result.objdbmlUser.Single(u => u.UserId == user.UserId).Password);
        }

        /// <summary>Another user's password, an unknown user, a wrong old password and an unchanged password are refused.</summary>
        [Fact]
        public void PasswordChangeRefused()
        {
            dbmlUser user = InsertUser("ravi.refused", null);
            // The four calls cover, in order: another user (1) acting, an unknown id 9999, a wrong
            // old password, and a new password equal to the old one. None may return StatusId 1.
            Assert.NotEqual(1, ServiceFixture.Call<UserEditPasswordCompletedEventArgs>(cb => Agent.UserEditPassword(user.UserId, "Pass@123", "New@4567", 1, cb)).Result.objdbmlStatus.StatusId);
            Assert.NotEqual(1, ServiceFixture.Call<UserEditPasswordCompletedEventArgs>(cb => Agent.UserEditPassword(9999, "Pass@123", "New@4567", 9999, cb)).Result.objdbmlStatus.StatusId);
            Assert.NotEqual(1, ServiceFixture.Call<UserEditPasswordCompletedEventArgs>(cb => Agent.UserEditPassword(user.UserId, "Wrong@999", "New@4567", user.UserId, cb)).Result.objdbmlStatus.StatusId);
            Assert.NotEqual(1, ServiceFixture.Call<UserEditPasswordCompletedEventArgs>(cb => Agent.UserEditPassword(user.UserId, "Pass@123", "Pass@123", user.UserId, cb)).Result.objdbmlStatus.StatusId);
        }

        [Fact]
        public void BackupFileWrittenInTheFolder()
        {
            // A fresh GUID in the folder name keeps separate runs from sharing or leaving behind
            // each other's files.
            string strFolder = Path.Combine(Path.GetTempPath(), "OrganisationBackup" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            try
            {
                // This call is synchronous and returns the status directly, without
                // ServiceFixture.Call.
                dbmlStatus status = Agent.DatabaseDailyBackup("SmartePDS", strFolder);
                Assert.Equal(1, status.StatusId);
                // Exactly one file with the database-name prefix and an .xml extension must
                // appear. Its text must contain the admin user's LoginId element.
                string strFile = Directory.GetFiles(strFolder, "SmartePDS_*.xml").Single();
                Assert.Contains("<LoginId>admin</LoginId>", File.ReadAllText(strFile));
                // A subfolder that was never created must make the backup fail instead of creating
                // the folder.
                Assert.NotEqual(1, Agent.DatabaseDailyBackup("SmartePDS", Path.Combine(strFolder, "missing")).StatusId);
            }
            finally
            {
                // The finally block removes the folder and everything in it, even when an
                // assertion above fails.
                Directory.Delete(strFolder, true);
            }
        }

        /// <summary>A saved query is run: the answer's fields, types and values are comma-separated.</summary>
        [Fact]
        public void SqlQuerySavedAndRun()
        {
            dbmlSqlQuery row = new dbmlSqlQuery { QueryOption = "Administrators", SQLQuery = "SELECT UserId, LoginId FROM User WHERE LoginId = 'admin'", UpdateId = 1 };
            // Last is used here because the new query is expected at the end of the returned list,
            // unlike the escalation insert, which puts the new row first.
            dbmlSqlQuery stored = ServiceFixture.Call<SqlQueryInsertCompletedEventArgs>(cb => Agent.SqlQueryInsert(row, cb)).Result.objdbmlSqlQuery.Last();
            Assert.Equal("Administrators", Agent.SqlQueryGetBySqlQueryId(stored.SqlQueryId).objdbmlSqlQuery.Single().QueryOption);

            // The answer carries the field names, their CLR type names and one comma-joined string
            // per row. For this query that is "UserId,LoginId", "System.Int32,System.String" and a
            // single row "1,admin".
            returnAnonymusType answer = ServiceFixture.Call<GetSqlQueryGetbySelctQueryCompletedEventArgs>(cb => Agent.GetSqlQueryGetbySelctQuery(stored.SQLQuery, cb)).Result;
            Assert.Equal("UserId,LoginId", answer.CommaSepratedFields);
            Assert.Equal("System.Int32,System.String", answer.CommaSepratedFieldsTypes);
            Assert.Equal("1,admin", answer.CommaSepratedValues.Single());
        }

        [Fact]
        public void QueryOtherThanSelectRefused()
        {
            // The DELETE statement must come back with a status other than 1. The check that
            // follows expects exactly one admin user still to exist, which shows the statement did
            // not run.
            returnAnonymusType answer = ServiceFixture.Call<GetSqlQueryGetbySelctQueryCompletedEventArgs>(cb => Agent.GetSqlQueryGetbySelctQuery("DELETE FROM User WHERE UserId IN (SELECT UserId FROM User)", cb)).Result;
            Assert.NotEqual(1, answer.objdbmlStatus.StatusId);
            Assert.Single(ServiceFixture.Call<UserGetAllCompletedEventArgs>(cb => Agent.UserGetAll(cb)).Result.objdbmlUser, u => u.LoginId == "admin");
        }
    }
}
