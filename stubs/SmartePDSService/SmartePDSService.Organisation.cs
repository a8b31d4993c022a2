// Replacement for the back-end WCF service: the Organisation screens (employees, roles and their users, role rights,
// escalation matrix, days configuration, holidays, users and passwords, database backup, SQL queries).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Common.SmartePDSService;

namespace SmartePDSService
{
    public partial class SmartePDSService
    {
        /// <summary>A user's place in a user group at one office.</summary>
        public class UserGroupLink
        {
            public int UserGroupLinkId { get; set; }
            public int UserGroupId { get; set; }
            public int OfficeId { get; set; }
            public int UserId { get; set; }
        }

        private readonly Table<UserGroupLink> UserGroupLinks = new Table<UserGroupLink>("UserGroupLinkId");

        /// <summary>Holidays have no id: the date is the key.</summary>
        private readonly List<dbmlHoliday> Holiday = new List<dbmlHoliday>();

        #region Employee

        public returndbmlEmployee EmployeeGetAll()
        {
            foreach (dbmlEmployee objdbmlEmployeeRow in Employee.Rows)
            {
                dbmlDesignation objdbmlDesignationRow = Designation.Find(objdbmlEmployeeRow.DesignationId);
                objdbmlEmployeeRow.Designation = objdbmlDesignationRow == null ? null : objdbmlDesignationRow.DesignationName;
            }
            return new returndbmlEmployee { objdbmlStatus = Ok(), objdbmlEmployee = Employee.All() };
        }

        public returndbmlEmployee EmployeeInsert(dbmlEmployee objdbmlEmployee)
        {
            Employee.Insert(objdbmlEmployee);
            return EmployeeGetAll();
        }

        public returndbmlEmployee EmployeeEdit(dbmlEmployee objdbmlEmployee)
        {
            if (!Employee.Update(objdbmlEmployee))
            {
                return new returndbmlEmployee { objdbmlStatus = Fail("The employee no longer exists.") };
            }
            return EmployeeGetAll();
        }

        public returndbmlEmployee EmployeeDelete(int employeeId)
        {
            if (User.Rows.Any(u => u.EmployeeId == employeeId))
            {
                return new returndbmlEmployee { objdbmlStatus = Referenced("User") };
            }
            if (EscalationMatrix.Rows.Any(m => m.NotificationReceiverId == employeeId))
            {
                return new returndbmlEmployee { objdbmlStatus = Referenced("EscalationMatrix") };
            }
            if (!Employee.Delete(employeeId))
            {
                return new returndbmlEmployee { objdbmlStatus = Fail("The employee no longer exists.") };
            }
            return EmployeeGetAll();
        }

        #endregion

        #region User group (role) and its users

        public returndbmlUserGroup UserGroupGetAll()
        {
            return new returndbmlUserGroup { objdbmlStatus = Ok(), objdbmlUserGroup = List(UserGroup.Rows.OrderBy(g => g.LevelNo).ThenBy(g => g.SrNo)) };
        }

        public returndbmlUserGroup UserGroupInsert(dbmlUserGroup objdbmlUserGroup)
        {
            UserGroup.Insert(objdbmlUserGroup);
            return UserGroupGetAll();
        }

        public returndbmlUserGroup UserGroupEdit(dbmlUserGroup objdbmlUserGroup)
        {
            if (!UserGroup.Update(objdbmlUserGroup))
            {
                return new returndbmlUserGroup { objdbmlStatus = Fail("The user group no longer exists.") };
            }
            return UserGroupGetAll();
        }

        /// <summary>A group that child groups, users, links or rights still name is kept.</summary>
        public returndbmlUserGroup UserGroupDelete(int userGroupId)
        {
            string strTable = UserGroup.Rows.Any(g => g.ParentUserGroupId == userGroupId) ? "UserGroup"
                : User.Rows.Any(u => u.UserGroupId == userGroupId) ? "User"
                : UserGroupLinks.Rows.Any(l => l.UserGroupId == userGroupId) ? "UserGroupLink"
                : UserRights.Rows.Any(r => r.UserGroupId == userGroupId) ? "UserRights"
                : BPWFElementLink.Rows.Any(l => l.UserGroupId == userGroupId) ? "BPWFElementLink" : null;
            if (strTable != null)
            {
                return new returndbmlUserGroup { objdbmlStatus = Referenced(strTable) };
            }
            if (!UserGroup.Delete(userGroupId))
            {
                return new returndbmlUserGroup { objdbmlStatus = Fail("The user group no longer exists.") };
            }
            return UserGroupGetAll();
        }

        /// <summary>The users linked to the group at the office.</summary>
        public returndbmlUser UserGetByUserGroupIdOfficeId(int userGroupId, int officeId)
        {
            var linked = UserGroupLinks.Rows.Where(l => l.UserGroupId == userGroupId && l.OfficeId == officeId).Select(l => l.UserId).ToList();
            return new returndbmlUser { objdbmlStatus = Ok(), objdbmlUser = User.Where(u => linked.Contains(u.UserId)) };
        }

        public returndbmlUser UserGroupLinkInsert(int userGroupLinkId, int userGroupId, int officeId, int userId)
        {
            if (UserGroup.Find(userGroupId) == null || User.Find(userId) == null)
            {
                return new returndbmlUser { objdbmlStatus = Fail("The user group or the user no longer exists.") };
            }
            if (!UserGroupLinks.Rows.Any(l => l.UserGroupId == userGroupId && l.OfficeId == officeId && l.UserId == userId))
            {
                UserGroupLinks.Insert(new UserGroupLink { UserGroupId = userGroupId, OfficeId = officeId, UserId = userId });
            }
            return UserGetByUserGroupIdOfficeId(userGroupId, officeId);
        }

        public returndbmlUser UserGroupLinkDelete(int userGroupId, int officeId, int userId)
        {
            foreach (UserGroupLink objLink in UserGroupLinks.Where(l => l.UserGroupId == userGroupId && l.OfficeId == officeId && l.UserId == userId))
            {
                UserGroupLinks.Delete(objLink.UserGroupLinkId);
            }
            return UserGetByUserGroupIdOfficeId(userGroupId, officeId);
        }

        #endregion

        #region User

        /// <summary>A new user gets a code from its id, e.g. U0007.</summary>
        public returndbmlUser UserInsert(dbmlUser objdbmlUser)
        {
            int intUserId = User.Insert(objdbmlUser);
            if (string.IsNullOrEmpty(objdbmlUser.UserCode))
            {
                objdbmlUser.UserCode = "U" + intUserId.ToString("D4");
            }
            return UserGetAll();
        }

        public returndbmlUser UserEdit(dbmlUser objdbmlUser)
        {
            if (!User.Update(objdbmlUser))
            {
                return new returndbmlUser { objdbmlStatus = Fail("The user no longer exists.") };
            }
            return UserGetAll();
        }

        /// <summary>
        /// The signed-in user changes his own password: the change is refused for another user than the one
        /// asking, for an unknown user, for a current password that does not match, and for a password that
        /// is empty or the same as the old one.
        /// </summary>
        public returndbmlUser UserEditPassword(int userId, string oldPassword, string password, int updateId)
        {
            dbmlUser objdbmlUserRow = User.Find(userId);
            if (objdbmlUserRow == null)
            {
                return new returndbmlUser { objdbmlStatus = Fail("The user does not exist.") };
            }
            if (updateId != userId)
            {
                return new returndbmlUser { objdbmlStatus = Fail("Only the user himself can change his password.") };
            }
            if (oldPassword != objdbmlUserRow.Password)
            {
                return new returndbmlUser { objdbmlStatus = Fail("The old password is not correct.") };
            }
            if (string.IsNullOrEmpty(password))
            {
                return new returndbmlUser { objdbmlStatus = Fail("The new password is empty.") };
            }
            if (password == objdbmlUserRow.Password)
            {
                return new returndbmlUser { objdbmlStatus = Fail("The new password is the same as the old one.") };
            }
            objdbmlUserRow.Password = password;
            objdbmlUserRow.UpdateId = updateId;
            objdbmlUserRow.UpdateDate = DateTime.Now;
            return new returndbmlUser { objdbmlStatus = Ok(), objdbmlUser = List(new[] { objdbmlUserRow }) };
        }

        #endregion

        #region Role rights

        /// <summary>The steps of the process at which the group holds a right.</summary>
        public returndbmlWorkFlow WorkFlowUserRightsGetByBusinessProcessIdUserGroupId(int businessProcessId, int userGroupId)
        {
            var granted = UserRights.Rows.Where(r => r.BusinessProcessId == businessProcessId && r.UserGroupId == userGroupId).Select(r => r.WorkFlowId).ToList();
            return new returndbmlWorkFlow { objdbmlStatus = Ok(), objdbmlWorkFlow = List(WorkFlow.Rows.Where(w => w.BPId == businessProcessId && granted.Contains(w.WorkFlowId)).OrderBy(w => w.Sequence)) };
        }

        public returndbmlUserRights UserRightsGetByBPIdWorkFlowIdUserGroupId(int bpId, int workFlowId, int userGroupId)
        {
            return new returndbmlUserRights { objdbmlStatus = Ok(), objdbmlUserRights = UserRights.Where(r => r.BusinessProcessId == bpId && r.WorkFlowId == workFlowId && r.UserGroupId == userGroupId) };
        }

        /// <summary>The list is the group's whole set of rights at that step: it replaces what was stored.</summary>
        public returndbmlUserRights UserRightsEdit(ObservableCollection<dbmlUserRights> objdbmlUserRightsList, int businessProcessId, int workFlowId, int userGroupId)
        {
            foreach (dbmlUserRights objdbmlUserRightsRow in UserRightsGetByBPIdWorkFlowIdUserGroupId(businessProcessId, workFlowId, userGroupId).objdbmlUserRights)
            {
                UserRights.Delete(objdbmlUserRightsRow.UserRightsId);
            }
            foreach (dbmlUserRights objdbmlUserRightsRow in objdbmlUserRightsList ?? new ObservableCollection<dbmlUserRights>())
            {
                objdbmlUserRightsRow.BusinessProcessId = businessProcessId;
                objdbmlUserRightsRow.WorkFlowId = workFlowId;
                objdbmlUserRightsRow.UserGroupId = userGroupId;
                UserRights.Insert(objdbmlUserRightsRow);
            }
            return UserRightsGetByBPIdWorkFlowIdUserGroupId(businessProcessId, workFlowId, userGroupId);
        }

        public returndbmlBPWFElementLink BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(int businessProcessId, int workFlowId, int userGroupId)
        {
            return new returndbmlBPWFElementLink { objdbmlStatus = Ok(), objdbmlBPWFElementLink = BPWFElementLink.Where(l => l.BusinessProcessId == businessProcessId && l.WorkflowId == workFlowId && l.UserGroupId == userGroupId) };
        }

        /// <summary>The list is the group's whole set of elements at that step: it replaces what was stored.</summary>
        public returndbmlBPWFElementLink BPWFElementLinkEdit(ObservableCollection<dbmlBPWFElementLink> objdbmlBPWFElementLinkList, int businessProcessId, int workFlowId, int userGroupId)
        {
            foreach (dbmlBPWFElementLink objdbmlBPWFElementLinkRow in BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(businessProcessId, workFlowId, userGroupId).objdbmlBPWFElementLink)
            {
                BPWFElementLink.Delete(objdbmlBPWFElementLinkRow.BPWFElementLinkId);
            }
            foreach (dbmlBPWFElementLink objdbmlBPWFElementLinkRow in objdbmlBPWFElementLinkList ?? new ObservableCollection<dbmlBPWFElementLink>())
            {
                objdbmlBPWFElementLinkRow.BusinessProcessId = businessProcessId;
                objdbmlBPWFElementLinkRow.WorkflowId = workFlowId;
                objdbmlBPWFElementLinkRow.UserGroupId = userGroupId;
                BPWFElementLink.Insert(objdbmlBPWFElementLinkRow);
            }
            return BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupId(businessProcessId, workFlowId, userGroupId);
        }

        #endregion

        #region Escalation matrix

        public returndbmlEscalationMatrix EscalationMatrixGetAll()
        {
            return new returndbmlEscalationMatrix { objdbmlStatus = Ok(), objdbmlEscalationMatrix = List(EscalationMatrix.Rows.OrderBy(m => m.BPId).ThenBy(m => m.SrNo)) };
        }

        /// <summary>Insert and edit answer the saved row alone: the view model adds the first row of the answer.</summary>
        public returndbmlEscalationMatrix EscalationMatrixInsert(dbmlEscalationMatrix objdbmlEscalationMatrix)
        {
            EscalationMatrix.Insert(objdbmlEscalationMatrix);
            return new returndbmlEscalationMatrix { objdbmlStatus = Ok(), objdbmlEscalationMatrix = List(new[] { objdbmlEscalationMatrix }) };
        }

        public returndbmlEscalationMatrix EscalationMatrixEdit(dbmlEscalationMatrix objdbmlEscalationMatrix)
        {
            if (!EscalationMatrix.Update(objdbmlEscalationMatrix))
            {
                return new returndbmlEscalationMatrix { objdbmlStatus = Fail("The escalation no longer exists.") };
            }
            return new returndbmlEscalationMatrix { objdbmlStatus = Ok(), objdbmlEscalationMatrix = List(new[] { objdbmlEscalationMatrix }) };
        }

        public returndbmlEscalationMatrix EscalationMatrixDelete(int escalationId)
        {
            if (!EscalationMatrix.Delete(escalationId))
            {
                return new returndbmlEscalationMatrix { objdbmlStatus = Fail("The escalation no longer exists.") };
            }
            return EscalationMatrixGetAll();
        }

        #endregion

        #region Days configuration

        public returndbmlDaysConfiguration DaysConfigurationGetAll()
        {
            return new returndbmlDaysConfiguration { objdbmlStatus = Ok(), objDaysConfigurationList = DaysConfiguration.All() };
        }

        /// <summary>Insert and edit answer the saved row alone: the view model adds the first row of the answer.</summary>
        public returndbmlDaysConfiguration DaysConfigurationInsert(dbmlDaysConfiguration objdbmlDaysConfiguration)
        {
            DaysConfiguration.Insert(objdbmlDaysConfiguration);
            return new returndbmlDaysConfiguration { objdbmlStatus = Ok(), objDaysConfigurationList = List(new[] { objdbmlDaysConfiguration }) };
        }

        public returndbmlDaysConfiguration DaysConfigurationEdit(dbmlDaysConfiguration objdbmlDaysConfiguration)
        {
            if (!DaysConfiguration.Update(objdbmlDaysConfiguration))
            {
                return new returndbmlDaysConfiguration { objdbmlStatus = Fail("The days configuration no longer exists.") };
            }
            return new returndbmlDaysConfiguration { objdbmlStatus = Ok(), objDaysConfigurationList = List(new[] { objdbmlDaysConfiguration }) };
        }

        public dbmlStatus DaysConfigurationDelete(int daysConfigurationId)
        {
            return DaysConfiguration.Delete(daysConfigurationId) ? Ok() : Fail("The days configuration no longer exists.");
        }

        #endregion

        #region Holiday

        /// <summary>The holidays from the first day to the day before the last one, with their week days.</summary>
        private returndbmlHoliday HolidayViewBetween(DateTime dtFrom, DateTime dtTo)
        {
            return new returndbmlHoliday
            {
                objdbmlStatus = Ok(),
                objdbmlHolidayViewList = List(Holiday.Where(h => h.HolidayDate.Date >= dtFrom && h.HolidayDate.Date < dtTo).OrderBy(h => h.HolidayDate)
                    .Select(h => new dbmlHolidayView { HolidayDate = h.HolidayDate, Description = h.Description, Week_Day = h.HolidayDate.DayOfWeek.ToString() }))
            };
        }

        public returndbmlHoliday HolidayViewGetByYear(int year)
        {
            return HolidayViewBetween(new DateTime(year, 1, 1), new DateTime(year + 1, 1, 1));
        }

        /// <summary>"2023-2024" is the financial year from 1 April 2023 to 31 March 2024.</summary>
        public returndbmlHoliday HolidayViewGetByFinancialYear(string financialYear)
        {
            int intStartYear;
            if (financialYear == null || !int.TryParse(financialYear.Split('-')[0].Trim(), out intStartYear) || intStartYear < 1 || intStartYear > 9998)
            {
                return new returndbmlHoliday { objdbmlStatus = Fail("The financial year \"" + financialYear + "\" is not of the form 2023-2024.") };
            }
            return HolidayViewBetween(new DateTime(intStartYear, 4, 1), new DateTime(intStartYear + 1, 4, 1));
        }

        /// <summary>A second holiday on the same date answers status 5, which the view model shows as information.</summary>
        public returndbmlHoliday HolidayInsert(dbmlHoliday objdbmlHoliday)
        {
            if (Holiday.Any(h => h.HolidayDate.Date == objdbmlHoliday.HolidayDate.Date))
            {
                return new returndbmlHoliday { objdbmlStatus = new dbmlStatus { StatusId = 5, Status = "A holiday already stands on " + objdbmlHoliday.HolidayDate.ToString("dd-MM-yyyy") + "." } };
            }
            Holiday.Add(objdbmlHoliday);
            return HolidayViewGetByYear(objdbmlHoliday.HolidayDate.Year);
        }

        public returndbmlHoliday HolidayEdit(dbmlHoliday objdbmlHoliday)
        {
            dbmlHoliday objdbmlHolidayRow = Holiday.FirstOrDefault(h => h.HolidayDate.Date == objdbmlHoliday.HolidayDate.Date);
            if (objdbmlHolidayRow == null)
            {
                return new returndbmlHoliday { objdbmlStatus = Fail("No holiday stands on that date.") };
            }
            objdbmlHolidayRow.Description = objdbmlHoliday.Description;
            return HolidayViewGetByYear(objdbmlHoliday.HolidayDate.Year);
        }

        public dbmlStatus HolidayDelete(DateTime holidayDate)
        {
            return Holiday.RemoveAll(h => h.HolidayDate.Date == holidayDate.Date) > 0 ? Ok() : Fail("No holiday stands on that date.");
        }

        #endregion

        #region SQL query

        public returndbmlSqlQuery SqlQueryGetQueryOption()
        {
            return new returndbmlSqlQuery { objdbmlStatus = Ok(), objdbmlSqlQuery = SqlQuery.All() };
        }

        public returndbmlSqlQuery SqlQueryGetBySqlQueryId(int sqlQueryId)
        {
            return new returndbmlSqlQuery { objdbmlStatus = Ok(), objdbmlSqlQuery = SqlQuery.Where(q => q.SqlQueryId == sqlQueryId) };
        }

        /// <summary>The answer lists the saved queries, the new one last.</summary>
        public returndbmlSqlQuery SqlQueryInsert(dbmlSqlQuery objdbmlSqlQuery)
        {
            SqlQuery.Insert(objdbmlSqlQuery);
            return SqlQueryGetQueryOption();
        }

        public returndbmlSqlQuery SqlQueryEdit(dbmlSqlQuery objdbmlSqlQuery)
        {
            if (!SqlQuery.Update(objdbmlSqlQuery))
            {
                return new returndbmlSqlQuery { objdbmlStatus = Fail("The query no longer exists.") };
            }
            return SqlQueryGetQueryOption();
        }

        public returndbmlSqlQuery SqlQueryDelete(int sqlQueryId)
        {
            if (!SqlQuery.Delete(sqlQueryId))
            {
                return new returndbmlSqlQuery { objdbmlStatus = Fail("The query no longer exists.") };
            }
            return SqlQueryGetQueryOption();
        }

        private static readonly Regex SelectQuery = new Regex(@"^\s*SELECT\s+(?<fields>.+?)\s+FROM\s+(?<table>\w+)(\s+WHERE\s+(?<where>.+?))?\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Runs "SELECT fields|* FROM table [WHERE filter]" over one of the service's tables, the filter in the
        /// syntax of DataTable.Select. The answer carries the field names and types and one line of values per
        /// row, all comma-separated ("NULL" for no value), as the view model splits them; no rows gives no lines.
        /// Types the view model cannot convert back travel as System.String. Anything else is refused.
        /// </summary>
        public returnAnonymusType GetSqlQueryGetbySelctQuery(string sqlQuery)
        {
            Match objMatch = SelectQuery.Match(sqlQuery ?? string.Empty);
            if (!objMatch.Success)
            {
                return new returnAnonymusType { objdbmlStatus = Fail("Only a query of the form SELECT fields FROM table [WHERE filter] is allowed.") };
            }
            DataTable objDataTable = TablesDataSet("Query").Tables.Cast<DataTable>().FirstOrDefault(t => string.Equals(t.TableName, objMatch.Groups["table"].Value, StringComparison.OrdinalIgnoreCase));
            if (objDataTable == null)
            {
                return new returnAnonymusType { objdbmlStatus = Fail("There is no table " + objMatch.Groups["table"].Value + ".") };
            }
            List<DataColumn> columns = new List<DataColumn>();
            foreach (string strField in objMatch.Groups["fields"].Value.Split(',').Select(f => f.Trim()))
            {
                if (strField == "*")
                {
                    columns.AddRange(objDataTable.Columns.Cast<DataColumn>());
                }
                else if (objDataTable.Columns.Contains(strField))
                {
                    columns.Add(objDataTable.Columns[strField]);
                }
                else
                {
                    return new returnAnonymusType { objdbmlStatus = Fail("The table " + objDataTable.TableName + " has no field " + strField + ".") };
                }
            }
            DataRow[] rows;
            try
            {
                rows = objDataTable.Select(objMatch.Groups["where"].Success ? objMatch.Groups["where"].Value : string.Empty);
            }
            catch (Exception ex)
            {
                return new returnAnonymusType { objdbmlStatus = Fail("The filter cannot be run: " + ex.Message) };
            }
            string[] ConvertedTypes = { "System.Decimal", "System.DateTime", "System.Byte", "System.Int32" };
            return new returnAnonymusType
            {
                objdbmlStatus = Ok(),
                CommaSepratedFields = string.Join(",", columns.Select(c => c.ColumnName)),
                CommaSepratedFieldsTypes = string.Join(",", columns.Select(c => ConvertedTypes.Contains(c.DataType.FullName) ? c.DataType.FullName : "System.String")),
                CommaSepratedValues = rows.Length == 0 ? null : List(rows.Select(r => string.Join(",", columns.Select(c => QueryValue(r[c])))))
            };
        }

        /// <summary>A value as the view model reads it back; a comma inside a text would split it, so it becomes a space.</summary>
        private static string QueryValue(object value)
        {
            if (value == DBNull.Value)
            {
                return "NULL";
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture).Replace(',', ' ');
        }

        #endregion

        #region Database backup

        /// <summary>Writes every table, with its schema, to "dbName_yyyyMMdd_HHmmss.xml" in the given folder.</summary>
        public dbmlStatus DatabaseDailyBackup(string dbName, string path)
        {
            if (string.IsNullOrWhiteSpace(dbName) || dbName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return Fail("The database name \"" + dbName + "\" cannot name a file.");
            }
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
            {
                return Fail("The folder \"" + path + "\" does not exist.");
            }
            string strFile = Path.Combine(path, dbName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xml");
            try
            {
                TablesDataSet(dbName).WriteXml(strFile, XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                return Fail("The backup could not be written: " + ex.Message);
            }
            return new dbmlStatus { StatusId = (int)Common.StatusList.OK, Status = "Backup of " + dbName + " written to " + strFile + "." };
        }

        /// <summary>Every table of the service (each Table or List field), one column per plain property of its rows.</summary>
        private DataSet TablesDataSet(string strDataSetName)
        {
            DataSet objDataSet = new DataSet(strDataSetName);
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).OrderBy(f => f.Name))
            {
                Type type = field.FieldType;
                if (!type.IsGenericType || (type.GetGenericTypeDefinition() != typeof(Table<>) && type.GetGenericTypeDefinition() != typeof(List<>)))
                {
                    continue;
                }
                object value = field.GetValue(this);
                IEnumerable rows = type.GetGenericTypeDefinition() == typeof(Table<>) ? (IEnumerable)type.GetProperty("Rows").GetValue(value, null) : (IEnumerable)value;
                PropertyInfo[] properties = type.GetGenericArguments()[0].GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.GetIndexParameters().Length == 0 && IsPlain(Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType)).ToArray();
                DataTable objDataTable = objDataSet.Tables.Add(field.Name);
                foreach (PropertyInfo property in properties)
                {
                    objDataTable.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
                }
                foreach (object row in rows)
                {
                    objDataTable.Rows.Add(properties.Select(p => p.GetValue(row, null) ?? DBNull.Value).ToArray());
                }
            }
            return objDataSet;
        }

        private static bool IsPlain(Type type)
        {
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }

        #endregion
    }
}
