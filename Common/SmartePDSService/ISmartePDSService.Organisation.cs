/*
 * Declares the WCF service contract behind the organisation operations that the client agent
 * calls. Each method carries [OperationContract], so it is exposed as an operation of the service,
 * and its parameters and return value are what cross the wire. Most operations answer a wrapper
 * type for their entity. DatabaseDailyBackup, DaysConfigurationDelete and HolidayDelete answer a
 * bare dbmlStatus, and GetSqlQueryGetbySelctQuery answers returnAnonymusType. Every operation is
 * declared with a direct return value; the callback style exists only in the client agent.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        /// <summary>
        /// Without [OperationContract], a method of this interface would still compile but would
        /// not be exposed as a service operation.
        /// </summary>
        [OperationContract]
        returndbmlBPWFElementLink BPWFElementLinkEdit(ObservableCollection<dbmlBPWFElementLink> objdbmlBPWFElementLinkList, int businessProcessId, int workFlowId, int userGroupId);

        [OperationContract]
        returndbmlBPWFElementLink BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(int businessProcessId, int workFlowId, int userGroupId);

        [OperationContract]
        dbmlStatus DatabaseDailyBackup(string dbName, string path);

        /// <summary>
        /// Answers only a status, not the remaining rows, unlike EmployeeDelete or UserGroupDelete,
        /// which answer their wrapper type.
        /// </summary>
        [OperationContract]
        dbmlStatus DaysConfigurationDelete(int daysConfigurationId);

        [OperationContract]
        returndbmlDaysConfiguration DaysConfigurationEdit(dbmlDaysConfiguration objdbmlDaysConfiguration);

        [OperationContract]
        returndbmlDaysConfiguration DaysConfigurationGetAll();

        [OperationContract]
        returndbmlDaysConfiguration DaysConfigurationInsert(dbmlDaysConfiguration objdbmlDaysConfiguration);

        [OperationContract]
        returndbmlEmployee EmployeeDelete(int employeeId);

        [OperationContract]
        returndbmlEmployee EmployeeEdit(dbmlEmployee objdbmlEmployee);

        [OperationContract]
        returndbmlEmployee EmployeeGetAll();

        [OperationContract]
        returndbmlEmployee EmployeeInsert(dbmlEmployee objdbmlEmployee);

        [OperationContract]
        returndbmlEscalationMatrix EscalationMatrixDelete(int escalationId);

        [OperationContract]
        returndbmlEscalationMatrix EscalationMatrixEdit(dbmlEscalationMatrix objdbmlEscalationMatrix);

        [OperationContract]
        returndbmlEscalationMatrix EscalationMatrixGetAll();

        [OperationContract]
        returndbmlEscalationMatrix EscalationMatrixInsert(dbmlEscalationMatrix objdbmlEscalationMatrix);

        /// <summary>
        /// The only operation here that answers returnAnonymusType.
        /// </summary>
        [OperationContract]
        returnAnonymusType GetSqlQueryGetbySelctQuery(string sqlQuery);

        [OperationContract]
        dbmlStatus HolidayDelete(DateTime holidayDate);

        [OperationContract]
        returndbmlHoliday HolidayEdit(dbmlHoliday objdbmlHoliday);

        [OperationContract]
        returndbmlHoliday HolidayInsert(dbmlHoliday objdbmlHoliday);

        [OperationContract]
        returndbmlHoliday HolidayViewGetByFinancialYear(string financialYear);

        [OperationContract]
        returndbmlHoliday HolidayViewGetByYear(int year);

        [OperationContract]
        returndbmlSqlQuery SqlQueryDelete(int sqlQueryId);

        [OperationContract]
        returndbmlSqlQuery SqlQueryEdit(dbmlSqlQuery objdbmlSqlQuery);

        [OperationContract]
        returndbmlSqlQuery SqlQueryGetBySqlQueryId(int sqlQueryId);

        [OperationContract]
        returndbmlSqlQuery SqlQueryGetQueryOption();

        [OperationContract]
        returndbmlSqlQuery SqlQueryInsert(dbmlSqlQuery objdbmlSqlQuery);

        [OperationContract]
        returndbmlUser UserEdit(dbmlUser objdbmlUser);

        [OperationContract]
        returndbmlUser UserEditPassword(int userId, string oldPassword, string password, int updateId);

        [OperationContract]
        returndbmlUser UserGetAll();

        [OperationContract]
        returndbmlUser UserGetByUserGroupIdOfficeId(int userGroupId, int officeId);

        [OperationContract]
        returndbmlUserGroup UserGroupDelete(int userGroupId);

        [OperationContract]
        returndbmlUserGroup UserGroupEdit(dbmlUserGroup objdbmlUserGroup);

        [OperationContract]
        returndbmlUserGroup UserGroupGetAll();

        [OperationContract]
        returndbmlUserGroup UserGroupInsert(dbmlUserGroup objdbmlUserGroup);

        /// <summary>
        /// UserInsert, UserGroupLinkDelete and UserGroupLinkInsert all answer returndbmlUser rather
        /// than a link type.
        /// </summary>
        [OperationContract]
        returndbmlUser UserInsert(dbmlUser objdbmlUser);

        [OperationContract]
        returndbmlUser UserGroupLinkDelete(int userGroupId, int officeId, int userId);

        [OperationContract]
        returndbmlUser UserGroupLinkInsert(int userGroupLinkId, int userGroupId, int officeId, int userId);

        /// <summary>
        /// The ObservableCollection is a parameter of the operation, so its items are part of the
        /// request message.
        /// </summary>
        [OperationContract]
        returndbmlUserRights UserRightsEdit(ObservableCollection<dbmlUserRights> objdbmlUserRightsList, int businessProcessId, int workFlowId, int userGroupId);

        [OperationContract]
        returndbmlUserRights UserRightsGetByBPIdWorkFlowIdUserGroupId(int bpId, int workFlowId, int userGroupId);

        [OperationContract]
        returndbmlWorkFlow WorkFlowGetAll();

        [OperationContract]
        returndbmlWorkFlow WorkFlowUserRightsGetByBusinessProcessIdUserGroupId(int businessProcessId, int userGroupId);
    }
}
