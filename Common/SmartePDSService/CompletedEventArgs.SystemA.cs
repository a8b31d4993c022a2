/*
 * Declares completion event-args types for the workflow delete, edit and insert operations, each
 * fixing returndbmlWorkFlow as the result a handler reads.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    public class WorkFlowDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlWorkFlow> { }

    public class WorkFlowEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlWorkFlow> { }

    public class WorkFlowInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlWorkFlow> { }
}
