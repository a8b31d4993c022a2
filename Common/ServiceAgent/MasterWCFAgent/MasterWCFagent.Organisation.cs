/*
 * Lets callers reach the back-end operations for employees, user groups and their links, user
 * rights, escalation matrix, days configuration, holidays, users, SQL queries and database backup
 * through one typed agent. Each member of IMasterWCFagent is implemented in MasterWCFagent by
 * giving ServiceCall a lambda that names one service operation and fixes its arguments. Most
 * members take a callback and return void, so the result reaches the caller only through the
 * completed event args handed to that callback. DatabaseDailyBackup and SqlQueryGetBySqlQueryId go
 * through ServiceCall.Sync and return the service's answer directly. No method here keeps state,
 * checks its arguments or changes the answer.
 */
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial interface IMasterWCFagent
    {
        /// <summary>
        /// The three int ids follow the list in the order businessProcessId, workFlowId,
        /// userGroupId, the same order the matching get method takes. Because all three are int,
        /// arguments passed in the wrong order still compile.
        /// </summary>
        void BPWFElementLinkEdit(ObservableCollection<dbmlBPWFElementLink> objdbmlBPWFElementLinkList, int businessProcessId, int workFlowId, int userGroupId, EventHandler<BPWFElementLinkEditCompletedEventArgs> callback);
        void BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(int businessProcessId, int workFlowId, int userGroupId, EventHandler<BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupIdCompletedEventArgs> callback);
        /// <summary>
        /// One of the two members here with no callback: it hands back the dbmlStatus itself, so
        /// the caller waits until the answer is there.
        /// </summary>
        dbmlStatus DatabaseDailyBackup(string dbName, string path);
        void DaysConfigurationDelete(int daysConfigurationId, EventHandler<DaysConfigurationDeleteCompletedEventArgs> callback);
        /// <summary>
        /// The callback type is DaysConfigurationUpdateCompletedEventArgs rather than an Edit-named
        /// type, so a handler for this method must be declared with that type.
        /// </summary>
        void DaysConfigurationEdit(dbmlDaysConfiguration objdbmlDaysConfiguration, EventHandler<DaysConfigurationUpdateCompletedEventArgs> callback);
        void DaysConfigurationGetAll(EventHandler<DaysConfigurationGetAllCompletedEventArgs> callback);
        void DaysConfigurationInsert(dbmlDaysConfiguration objdbmlDaysConfiguration, EventHandler<DaysConfigurationInsertCompletedEventArgs> callback);
        void EmployeeDelete(int employeeId, EventHandler<EmployeeDeleteCompletedEventArgs> callback);
        void EmployeeEdit(dbmlEmployee objdbmlEmployee, EventHandler<EmployeeEditCompletedEventArgs> callback);
        void EmployeeGetAll(EventHandler<EmployeeGetAllCompletedEventArgs> callback);
        void EmployeeInsert(dbmlEmployee objdbmlEmployee, EventHandler<EmployeeInsertCompletedEventArgs> callback);
        void EscalationMatrixDelete(int escalationId, EventHandler<EscalationMatrixDeleteCompletedEventArgs> callback);
        void EscalationMatrixEdit(dbmlEscalationMatrix objdbmlEscalationMatrix, EventHandler<EscalationMatrixEditCompletedEventArgs> callback);
        void EscalationMatrixGetAll(EventHandler<EscalationMatrixGetAllCompletedEventArgs> callback);
        void EscalationMatrixInsert(dbmlEscalationMatrix objdbmlEscalationMatrix, EventHandler<EscalationMatrixInsertCompletedEventArgs> callback);
        /// <summary>
        /// The query text is passed on as given, and nothing on this side checks or changes it.
        /// </summary>
        void GetSqlQueryGetbySelctQuery(string sqlQuery, EventHandler<GetSqlQueryGetbySelctQueryCompletedEventArgs> callback);
        /// <summary>
        /// A holiday is named here by its date alone, with no id.
        /// </summary>
        void HolidayDelete(DateTime holidayDate, EventHandler<HolidayDeleteCompletedEventArgs> callback);
        /// <summary>
        /// As with DaysConfigurationEdit, the callback type is HolidayUpdateCompletedEventArgs, not
        /// an Edit-named type.
        /// </summary>
        void HolidayEdit(dbmlHoliday objdbmlHoliday, EventHandler<HolidayUpdateCompletedEventArgs> callback);
        void HolidayInsert(dbmlHoliday objdbmlHoliday, EventHandler<HolidayInsertCompletedEventArgs> callback);
        void HolidayViewGetByFinancialYear(string financialYear, EventHandler<HolidayViewGetByFinancialYearCompletedEventArgs> callback);
        void HolidayViewGetByYear(int year, EventHandler<HolidayViewGetByYearCompletedEventArgs> callback);
        void SqlQueryDelete(int sqlQueryId, EventHandler<SqlQueryDeleteCompletedEventArgs> callback);
        void SqlQueryEdit(dbmlSqlQuery objdbmlSqlQuery, EventHandler<SqlQueryEditCompletedEventArgs> callback);
        /// <summary>
        /// Unlike the other SqlQuery members, this one is synchronous and returns the
        /// returndbmlSqlQuery wrapper, status and list together, as its value.
        /// </summary>
        returndbmlSqlQuery SqlQueryGetBySqlQueryId(int sqlQueryId);
        void SqlQueryGetQueryOption(EventHandler<SqlQueryGetQueryOptionCompletedEventArgs> callback);
        void SqlQueryInsert(dbmlSqlQuery objdbmlSqlQuery, EventHandler<SqlQueryInsertCompletedEventArgs> callback);
        void UserEdit(dbmlUser objdbmlUser, EventHandler<UserEditCompletedEventArgs> callback);
        /// <summary>
        /// userId and updateId are both int, so swapping them compiles. Both passwords are passed
        /// on unchanged, and nothing here compares them.
        /// </summary>
        void UserEditPassword(int userId, string oldPassword, string password, int updateId, EventHandler<UserEditPasswordCompletedEventArgs> callback);
        void UserGetAll(EventHandler<UserGetAllCompletedEventArgs> callback);
        void UserGetByUserGroupIdOfficeId(int userGroupId, int officeId, EventHandler<UserGetByUserGroupIdOfficeIdCompletedEventArgs> callback);
        void UserGroupDelete(int userGroupId, EventHandler<UserGroupDeleteCompletedEventArgs> callback);
        void UserGroupEdit(dbmlUserGroup objdbmlUserGroup, EventHandler<UserGroupEditCompletedEventArgs> callback);
        void UserGroupGetAll(EventHandler<UserGroupGetAllCompletedEventArgs> callback);
        void UserGroupInsert(dbmlUserGroup objdbmlUserGroup, EventHandler<UserGroupInsertCompletedEventArgs> callback);
        void UserGroupLinkDelete(int userGroupId, int officeId, int userId, EventHandler<UserGroupLinkDeleteCompletedEventArgs> callback);
        /// <summary>
        /// The insert takes a userGroupLinkId ahead of the three ids that the delete uses alone.
        /// All four are int, so the argument order is not checked by the compiler.
        /// </summary>
        void UserGroupLinkInsert(int userGroupLinkId, int userGroupId, int officeId, int userId, EventHandler<UserGroupLinkInsertCompletedEventArgs> callback);
        void UserInsert(dbmlUser objdbmlUser, EventHandler<UserInsertCompletedEventArgs> callback);
        /// <summary>
        /// Same shape as BPWFElementLinkEdit: a list followed by the three ids in the same order.
        /// </summary>
        void UserRightsEdit(ObservableCollection<dbmlUserRights> objdbmlUserRightsList, int businessProcessId, int workFlowId, int userGroupId, EventHandler<UserRightsEditCompletedEventArgs> callback);
        void UserRightsGetByBPIdWorkFlowIdUserGroupId(int bpId, int workFlowId, int userGroupId, EventHandler<UserRightsGetByBPIdWorkFlowIdUserGroupIdCompletedEventArgs> callback);
        void WorkFlowGetAll(EventHandler<WorkFlowGetAllCompletedEventArgs> callback);
        void WorkFlowUserRightsGetByBusinessProcessIdUserGroupId(int businessProcessId, int userGroupId, EventHandler<WorkFlowUserRightsGetByBusinessProcessIdUserGroupIdCompletedEventArgs> callback);
    }

    public partial class MasterWCFagent : IMasterWCFagent
    {
        /// <summary>
        /// Every method below follows one pattern. The lambda given to ServiceCall names the
        /// service operation and closes over this method's parameters. The callback is passed on
        /// untouched, so the completed event args reach the caller's own handler.
        /// </summary>
        public void BPWFElementLinkEdit(ObservableCollection<dbmlBPWFElementLink> objdbmlBPWFElementLinkList, int businessProcessId, int workFlowId, int userGroupId, EventHandler<BPWFElementLinkEditCompletedEventArgs> callback)
        {
            // The lambda holds a reference to the caller's collection, and this method makes no
            // copy of it.
            ServiceCall.Async(service => service.BPWFElementLinkEdit(objdbmlBPWFElementLinkList, businessProcessId, workFlowId, userGroupId), callback);
        }

        /// <summary>
        /// Takes the three ids in the same order as BPWFElementLinkEdit, so both calls can be fed
        /// from the same variables.
        /// </summary>
        public void BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(int businessProcessId, int workFlowId, int userGroupId, EventHandler<BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupIdCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(businessProcessId, workFlowId, userGroupId), callback);
        }

        public dbmlStatus DatabaseDailyBackup(string dbName, string path)
        {
            // ServiceCall.Sync yields the operation's own result, so the dbmlStatus comes back as
            // the return value instead of in event args. dbName and path are passed on unchecked;
            // whether they name a usable file or folder is left to the service.
            return ServiceCall.Sync(service => service.DatabaseDailyBackup(dbName, path));
        }

        public void DaysConfigurationDelete(int daysConfigurationId, EventHandler<DaysConfigurationDeleteCompletedEventArgs> callback)
        {
            // The service operation answers a bare dbmlStatus, unlike DaysConfigurationInsert,
            // Edit and GetAll, which answer a returndbmlDaysConfiguration wrapper.
            ServiceCall.Async(service => service.DaysConfigurationDelete(daysConfigurationId), callback);
        }

        public void DaysConfigurationEdit(dbmlDaysConfiguration objdbmlDaysConfiguration, EventHandler<DaysConfigurationUpdateCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DaysConfigurationEdit(objdbmlDaysConfiguration), callback);
        }

        public void DaysConfigurationGetAll(EventHandler<DaysConfigurationGetAllCompletedEventArgs> callback)
        {
            // Takes no filter, so every call asks the service for the whole set.
            ServiceCall.Async(service => service.DaysConfigurationGetAll(), callback);
        }

        public void DaysConfigurationInsert(dbmlDaysConfiguration objdbmlDaysConfiguration, EventHandler<DaysConfigurationInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.DaysConfigurationInsert(objdbmlDaysConfiguration), callback);
        }

        public void EmployeeDelete(int employeeId, EventHandler<EmployeeDeleteCompletedEventArgs> callback)
        {
            // Only the id crosses to the service. Any rows that still refer to the employee are
            // the service's concern, not this agent's.
            ServiceCall.Async(service => service.EmployeeDelete(employeeId), callback);
        }

        public void EmployeeEdit(dbmlEmployee objdbmlEmployee, EventHandler<EmployeeEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EmployeeEdit(objdbmlEmployee), callback);
        }

        public void EmployeeGetAll(EventHandler<EmployeeGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EmployeeGetAll(), callback);
        }

        public void EmployeeInsert(dbmlEmployee objdbmlEmployee, EventHandler<EmployeeInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EmployeeInsert(objdbmlEmployee), callback);
        }

        public void EscalationMatrixDelete(int escalationId, EventHandler<EscalationMatrixDeleteCompletedEventArgs> callback)
        {
            // Like EmployeeDelete, the escalation is named by its id alone.
            ServiceCall.Async(service => service.EscalationMatrixDelete(escalationId), callback);
        }

        public void EscalationMatrixEdit(dbmlEscalationMatrix objdbmlEscalationMatrix, EventHandler<EscalationMatrixEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EscalationMatrixEdit(objdbmlEscalationMatrix), callback);
        }

        public void EscalationMatrixGetAll(EventHandler<EscalationMatrixGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EscalationMatrixGetAll(), callback);
        }

        public void EscalationMatrixInsert(dbmlEscalationMatrix objdbmlEscalationMatrix, EventHandler<EscalationMatrixInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.EscalationMatrixInsert(objdbmlEscalationMatrix), callback);
        }

        public void GetSqlQueryGetbySelctQuery(string sqlQuery, EventHandler<GetSqlQueryGetbySelctQueryCompletedEventArgs> callback)
        {
            // The service declares returnAnonymusType for this operation, the one answer here not
            // tied to a single dbml type. The callback's event args carry whatever that wrapper
            // holds.
            ServiceCall.Async(service => service.GetSqlQueryGetbySelctQuery(sqlQuery), callback);
        }

        public void HolidayDelete(DateTime holidayDate, EventHandler<HolidayDeleteCompletedEventArgs> callback)
        {
            // The service answers a bare dbmlStatus for this delete, as it does for
            // DaysConfigurationDelete.
            ServiceCall.Async(service => service.HolidayDelete(holidayDate), callback);
        }

        public void HolidayEdit(dbmlHoliday objdbmlHoliday, EventHandler<HolidayUpdateCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.HolidayEdit(objdbmlHoliday), callback);
        }

        public void HolidayInsert(dbmlHoliday objdbmlHoliday, EventHandler<HolidayInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.HolidayInsert(objdbmlHoliday), callback);
        }

        public void HolidayViewGetByFinancialYear(string financialYear, EventHandler<HolidayViewGetByFinancialYearCompletedEventArgs> callback)
        {
            // The financial year travels as an unparsed string. Its format is checked, if at all,
            // by the service, whereas HolidayViewGetByYear takes a plain int year.
            ServiceCall.Async(service => service.HolidayViewGetByFinancialYear(financialYear), callback);
        }

        public void HolidayViewGetByYear(int year, EventHandler<HolidayViewGetByYearCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.HolidayViewGetByYear(year), callback);
        }

        public void SqlQueryDelete(int sqlQueryId, EventHandler<SqlQueryDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.SqlQueryDelete(sqlQueryId), callback);
        }

        public void SqlQueryEdit(dbmlSqlQuery objdbmlSqlQuery, EventHandler<SqlQueryEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.SqlQueryEdit(objdbmlSqlQuery), callback);
        }

        public returndbmlSqlQuery SqlQueryGetBySqlQueryId(int sqlQueryId)
        {
            // The second synchronous member: the caller blocks until the returndbmlSqlQuery is
            // back.
            return ServiceCall.Sync(service => service.SqlQueryGetBySqlQueryId(sqlQueryId));
        }

        public void SqlQueryGetQueryOption(EventHandler<SqlQueryGetQueryOptionCompletedEventArgs> callback)
        {
            // Takes no arguments; the service operation of the same name decides what the answer
            // holds.
            ServiceCall.Async(service => service.SqlQueryGetQueryOption(), callback);
        }

        public void SqlQueryInsert(dbmlSqlQuery objdbmlSqlQuery, EventHandler<SqlQueryInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.SqlQueryInsert(objdbmlSqlQuery), callback);
        }

        public void UserEdit(dbmlUser objdbmlUser, EventHandler<UserEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UserEdit(objdbmlUser), callback);
        }

        public void UserEditPassword(int userId, string oldPassword, string password, int updateId, EventHandler<UserEditPasswordCompletedEventArgs> callback)
        {
            // Passes both passwords and both ids exactly in the order received. Any refusal comes
            // back in the callback's event args, not as a return value.
            ServiceCall.Async(service => service.UserEditPassword(userId, oldPassword, password, updateId), callback);
        }

        public void UserGetAll(EventHandler<UserGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UserGetAll(), callback);
        }

        public void UserGetByUserGroupIdOfficeId(int userGroupId, int officeId, EventHandler<UserGetByUserGroupIdOfficeIdCompletedEventArgs> callback)
        {
            // The user group id comes first and the office id second, both int.
            ServiceCall.Async(service => service.UserGetByUserGroupIdOfficeId(userGroupId, officeId), callback);
        }

        public void UserGroupDelete(int userGroupId, EventHandler<UserGroupDeleteCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UserGroupDelete(userGroupId), callback);
        }

        public void UserGroupEdit(dbmlUserGroup objdbmlUserGroup, EventHandler<UserGroupEditCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UserGroupEdit(objdbmlUserGroup), callback);
        }

        public void UserGroupGetAll(EventHandler<UserGroupGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UserGroupGetAll(), callback);
        }

        public void UserGroupInsert(dbmlUserGroup objdbmlUserGroup, EventHandler<UserGroupInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UserGroupInsert(objdbmlUserGroup), callback);
        }

        public void UserGroupLinkDelete(int userGroupId, int officeId, int userId, EventHandler<UserGroupLinkDeleteCompletedEventArgs> callback)
        {
            // The link to delete is named by the user group, office and user ids, with no link id.
            ServiceCall.Async(service => service.UserGroupLinkDelete(userGroupId, officeId, userId), callback);
        }

        public void UserGroupLinkInsert(int userGroupLinkId, int userGroupId, int officeId, int userId, EventHandler<UserGroupLinkInsertCompletedEventArgs> callback)
        {
            // userGroupLinkId is forwarded as given along with the other three ids.
            ServiceCall.Async(service => service.UserGroupLinkInsert(userGroupLinkId, userGroupId, officeId, userId), callback);
        }

        public void UserInsert(dbmlUser objdbmlUser, EventHandler<UserInsertCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.UserInsert(objdbmlUser), callback);
        }

        public void UserRightsEdit(ObservableCollection<dbmlUserRights> objdbmlUserRightsList, int businessProcessId, int workFlowId, int userGroupId, EventHandler<UserRightsEditCompletedEventArgs> callback)
        {
            // Like BPWFElementLinkEdit, the lambda closes over the caller's collection without
            // copying it.
            ServiceCall.Async(service => service.UserRightsEdit(objdbmlUserRightsList, businessProcessId, workFlowId, userGroupId), callback);
        }

        public void UserRightsGetByBPIdWorkFlowIdUserGroupId(int bpId, int workFlowId, int userGroupId, EventHandler<UserRightsGetByBPIdWorkFlowIdUserGroupIdCompletedEventArgs> callback)
        {
            // The first id is named bpId here but sits in the same position as businessProcessId
            // in UserRightsEdit.
            ServiceCall.Async(service => service.UserRightsGetByBPIdWorkFlowIdUserGroupId(bpId, workFlowId, userGroupId), callback);
        }

        public void WorkFlowGetAll(EventHandler<WorkFlowGetAllCompletedEventArgs> callback)
        {
            ServiceCall.Async(service => service.WorkFlowGetAll(), callback);
        }

        public void WorkFlowUserRightsGetByBusinessProcessIdUserGroupId(int businessProcessId, int userGroupId, EventHandler<WorkFlowUserRightsGetByBusinessProcessIdUserGroupIdCompletedEventArgs> callback)
        {
            // Takes a business process and a user group but no work flow id. Its answer is a work
            // flow wrapper rather than a user rights one.
            ServiceCall.Async(service => service.WorkFlowUserRightsGetByBusinessProcessIdUserGroupId(businessProcessId, userGroupId), callback);
        }
    }
}
