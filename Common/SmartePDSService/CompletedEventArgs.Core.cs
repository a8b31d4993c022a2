/*
 * Declares completed-event-args types, each an empty subclass of ServiceCompletedEventArgs<T>
 * whose type argument is the service result it carries. The compiler-supplied parameterless
 * constructor satisfies the new() constraint in ServiceCall.Async. That method creates the args on
 * the worker thread and fills them through Complete with either the result or the exception.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    public class BPElementGetByBPIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBPElement> { }

    /// <summary>
    /// The master agent's BusinessProcessGetAllForLookUp takes these args, so that service
    /// operation's result must be returndbmlBusinessProcess.
    /// </summary>
    public class BusinessProcessGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBusinessProcess> { }

    public class DepartmentDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDepartment> { }

    public class DepartmentEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDepartment> { }

    public class DepartmentGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDepartment> { }

    public class DepartmentInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDepartment> { }

    public class DesignationDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDesignation> { }

    public class DesignationEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDesignation> { }

    public class DesignationGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDesignation> { }

    public class DesignationInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDesignation> { }

    /// <summary>
    /// Fits only an operation returning returndbmlStatus, the same type the agent's synchronous
    /// DocumentDocumentTypeLinkingDelete returns directly.
    /// </summary>
    public class DocumentDocumentTypeLinkingDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class MastersCollectionGetByBusinessProcessIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlMastersCollection> { }

    public class OfficeGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlOffice> { }

    public class PropertiesGetByPropertyTypeCompletedEventArgs : ServiceCompletedEventArgs<returndbmlProperties> { }

    public class PropertiesGetByPropertyTypeIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlProperties> { }

    public class RightsPropertiesGetByBusinessProcessIdWorkFlowIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlProperties> { }

    public class SchemeCategoryGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlSchemeCategory> { }

    public class WorkFlowGetByBPIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlWorkFlow> { }
}
