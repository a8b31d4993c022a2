// Replacement for the back-end WCF service: operations of the Organisation screens not answered yet. They move out of
// this file as they are implemented; the file goes once all of them are.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        public returndbmlBPWFElementLink BPWFElementLinkEdit(ObservableCollection<dbmlBPWFElementLink> objdbmlBPWFElementLinkList, int businessProcessId, int workFlowId, int userGroupId)
        {
            throw new NotSupportedException("BPWFElementLinkEdit is not served yet.");
        }

        public returndbmlBPWFElementLink BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(int businessProcessId, int workFlowId, int userGroupId)
        {
            throw new NotSupportedException("BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId is not served yet.");
        }

        public dbmlStatus DatabaseDailyBackup(string dbName, string path)
        {
            throw new NotSupportedException("DatabaseDailyBackup is not served yet.");
        }

        public dbmlStatus DaysConfigurationDelete(int daysConfigurationId)
        {
            throw new NotSupportedException("DaysConfigurationDelete is not served yet.");
        }

        public returndbmlDaysConfiguration DaysConfigurationEdit(dbmlDaysConfiguration objdbmlDaysConfiguration)
        {
            throw new NotSupportedException("DaysConfigurationEdit is not served yet.");
        }

        public returndbmlDaysConfiguration DaysConfigurationGetAll()
        {
            throw new NotSupportedException("DaysConfigurationGetAll is not served yet.");
        }

        public returndbmlDaysConfiguration DaysConfigurationInsert(dbmlDaysConfiguration objdbmlDaysConfiguration)
        {
            throw new NotSupportedException("DaysConfigurationInsert is not served yet.");
        }

        public returndbmlEmployee EmployeeDelete(int employeeId)
        {
            throw new NotSupportedException("EmployeeDelete is not served yet.");
        }

        public returndbmlEmployee EmployeeEdit(dbmlEmployee objdbmlEmployee)
        {
            throw new NotSupportedException("EmployeeEdit is not served yet.");
        }

        public returndbmlEmployee EmployeeGetAll()
        {
            throw new NotSupportedException("EmployeeGetAll is not served yet.");
        }

        public returndbmlEmployee EmployeeInsert(dbmlEmployee objdbmlEmployee)
        {
            throw new NotSupportedException("EmployeeInsert is not served yet.");
        }

        public returndbmlEscalationMatrix EscalationMatrixDelete(int escalationId)
        {
            throw new NotSupportedException("EscalationMatrixDelete is not served yet.");
        }

        public returndbmlEscalationMatrix EscalationMatrixEdit(dbmlEscalationMatrix objdbmlEscalationMatrix)
        {
            throw new NotSupportedException("EscalationMatrixEdit is not served yet.");
        }

        public returndbmlEscalationMatrix EscalationMatrixGetAll()
        {
            throw new NotSupportedException("EscalationMatrixGetAll is not served yet.");
        }

        public returndbmlEscalationMatrix EscalationMatrixInsert(dbmlEscalationMatrix objdbmlEscalationMatrix)
        {
            throw new NotSupportedException("EscalationMatrixInsert is not served yet.");
        }

        public returnAnonymusType GetSqlQueryGetbySelctQuery(string sqlQuery)
        {
            throw new NotSupportedException("GetSqlQueryGetbySelctQuery is not served yet.");
        }

        public dbmlStatus HolidayDelete(DateTime holidayDate)
        {
            throw new NotSupportedException("HolidayDelete is not served yet.");
        }

        public returndbmlHoliday HolidayEdit(dbmlHoliday objdbmlHoliday)
        {
            throw new NotSupportedException("HolidayEdit is not served yet.");
        }

        public returndbmlHoliday HolidayInsert(dbmlHoliday objdbmlHoliday)
        {
            throw new NotSupportedException("HolidayInsert is not served yet.");
        }

        public returndbmlHoliday HolidayViewGetByFinancialYear(string financialYear)
        {
            throw new NotSupportedException("HolidayViewGetByFinancialYear is not served yet.");
        }

        public returndbmlHoliday HolidayViewGetByYear(int year)
        {
            throw new NotSupportedException("HolidayViewGetByYear is not served yet.");
        }

        public returndbmlSqlQuery SqlQueryDelete(int sqlQueryId)
        {
            throw new NotSupportedException("SqlQueryDelete is not served yet.");
        }

        public returndbmlSqlQuery SqlQueryEdit(dbmlSqlQuery objdbmlSqlQuery)
        {
            throw new NotSupportedException("SqlQueryEdit is not served yet.");
        }

        public returndbmlSqlQuery SqlQueryGetBySqlQueryId(int sqlQueryId)
        {
            throw new NotSupportedException("SqlQueryGetBySqlQueryId is not served yet.");
        }

        public returndbmlSqlQuery SqlQueryGetQueryOption()
        {
            throw new NotSupportedException("SqlQueryGetQueryOption is not served yet.");
        }

        public returndbmlSqlQuery SqlQueryInsert(dbmlSqlQuery objdbmlSqlQuery)
        {
            throw new NotSupportedException("SqlQueryInsert is not served yet.");
        }

        public returndbmlUser UserEditPassword(int userId, string password, int updateId)
        {
            throw new NotSupportedException("UserEditPassword is not served yet.");
        }

        public returndbmlUser UserGetByUserGroupIdOfficeId(int userGroupId, int officeId)
        {
            throw new NotSupportedException("UserGetByUserGroupIdOfficeId is not served yet.");
        }

        public returndbmlUserGroup UserGroupDelete(int userGroupId)
        {
            throw new NotSupportedException("UserGroupDelete is not served yet.");
        }

        public returndbmlUserGroup UserGroupEdit(dbmlUserGroup objdbmlUserGroup)
        {
            throw new NotSupportedException("UserGroupEdit is not served yet.");
        }

        public returndbmlUserGroup UserGroupGetAll()
        {
            throw new NotSupportedException("UserGroupGetAll is not served yet.");
        }

        public returndbmlUserGroup UserGroupInsert(dbmlUserGroup objdbmlUserGroup)
        {
            throw new NotSupportedException("UserGroupInsert is not served yet.");
        }

        public returndbmlUser UserGroupLinkDelete(int userGroupId, int officeId, int userId)
        {
            throw new NotSupportedException("UserGroupLinkDelete is not served yet.");
        }

        public returndbmlUser UserGroupLinkInsert(int userGroupLinkId, int userGroupId, int officeId, int userId)
        {
            throw new NotSupportedException("UserGroupLinkInsert is not served yet.");
        }

        public returndbmlUserRights UserRightsEdit(ObservableCollection<dbmlUserRights> objdbmlUserRightsList, int businessProcessId, int workFlowId, int userGroupId)
        {
            throw new NotSupportedException("UserRightsEdit is not served yet.");
        }

        public returndbmlUserRights UserRightsGetByBPIdWorkFlowIdUserGroupId(int bpId, int workFlowId, int userGroupId)
        {
            throw new NotSupportedException("UserRightsGetByBPIdWorkFlowIdUserGroupId is not served yet.");
        }

        public returndbmlWorkFlow WorkFlowUserRightsGetByBusinessProcessIdUserGroupId(int businessProcessId, int userGroupId)
        {
            throw new NotSupportedException("WorkFlowUserRightsGetByBusinessProcessIdUserGroupId is not served yet.");
        }
    }
}
