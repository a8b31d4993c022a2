/*
 * Declares the completed-event-args types for business-process workflow element links, days
 * configuration, employees, escalation matrices, holidays, stored SQL queries, users, user groups,
 * user rights and workflows. Each is an empty subclass of ServiceCompletedEventArgs<T>.
 * ServiceCall.Async creates it through its implicit parameterless constructor and completes it
 * with either the operation's result or the exception before raising the callback.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    public class BPWFElementLinkEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBPWFElementLink> { }

    public class BPWFElementLinkGetByBusinessProcessIdWorkFlowIdUserGroupIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBPWFElementLink> { }

    /// <summary>
    /// Days configuration delete carries a bare dbmlStatus, unlike the other days configuration
    /// args, which carry returndbmlDaysConfiguration. Only an operation returning dbmlStatus can be
    /// paired with it.
    /// </summary>
    public class DaysConfigurationDeleteCompletedEventArgs : ServiceCompletedEventArgs<dbmlStatus> { }

    public class DaysConfigurationGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDaysConfiguration> { }

    public class DaysConfigurationInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDaysConfiguration> { }

    public class DaysConfigurationUpdateCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDaysConfiguration> { }

    public class EmployeeDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEmployee> { }

    public class EmployeeEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEmployee> { }

    public class EmployeeGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEmployee> { }

    public class EmployeeInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEmployee> { }

    public class EscalationMatrixDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEscalationMatrix> { }

    public class EscalationMatrixEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEscalationMatrix> { }

    public class EscalationMatrixGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEscalationMatrix> { }

    public class EscalationMatrixInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEscalationMatrix> { }

    /// <summary>
    /// The select-query args carry returnAnonymusType, the type shared with the MIS report args.
    /// </summary>
    public class GetSqlQueryGetbySelctQueryCompletedEventArgs : ServiceCompletedEventArgs<returnAnonymusType> { }

    /// <summary>
    /// Holiday delete likewise carries dbmlStatus, while insert, update and the two view reads
    /// carry returndbmlHoliday.
    /// </summary>
    public class HolidayDeleteCompletedEventArgs : ServiceCompletedEventArgs<dbmlStatus> { }

    public class HolidayInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlHoliday> { }

    public class HolidayUpdateCompletedEventArgs : ServiceCompletedEventArgs<returndbmlHoliday> { }

    public class HolidayViewGetByFinancialYearCompletedEventArgs : ServiceCompletedEventArgs<returndbmlHoliday> { }

    public class HolidayViewGetByYearCompletedEventArgs : ServiceCompletedEventArgs<returndbmlHoliday> { }

    public class SqlQueryDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlSqlQuery> { }

    public class SqlQueryEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlSqlQuery> { }

    public class SqlQueryGetBySqlQueryIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlSqlQuery> { }

    public class SqlQueryGetQueryOptionCompletedEventArgs : ServiceCompletedEventArgs<returndbmlSqlQuery> { }

    public class SqlQueryInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlSqlQuery> { }

    public class UserEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUser> { }

    public class UserEditPasswordCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUser> { }

    public class UserGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUser> { }

    public class UserGetByUserGroupIdOfficeIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUser> { }

    public class UserGroupDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUserGroup> { }

    public class UserGroupEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUserGroup> { }

    public class UserGroupGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUserGroup> { }

    public class UserGroupInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUserGroup> { }

    /// <summary>
    /// The user-group link insert and delete report returndbmlUser rather than a user-group result,
    /// so their handlers read user data.
    /// </summary>
    public class UserGroupLinkDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUser> { }

    public class UserGroupLinkInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUser> { }

    public class UserInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUser> { }

    /// <summary>
    /// The user rights edit and read both carry returndbmlUserRights, so an edit's handler receives
    /// the same result shape as the read.
    /// </summary>
    public class UserRightsEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUserRights> { }

    public class UserRightsGetByBPIdWorkFlowIdUserGroupIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlUserRights> { }

    /// <summary>
    /// WorkFlowGetAll and the user-rights workflow read carry returndbmlWorkFlow, as do the args
    /// for WorkFlowGetByBPId.
    /// </summary>
    public class WorkFlowGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlWorkFlow> { }

    public class WorkFlowUserRightsGetByBusinessProcessIdUserGroupIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlWorkFlow> { }
}
