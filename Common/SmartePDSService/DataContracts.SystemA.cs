/*
 * Adds serialized members to three partial classes: flags and text for dbmlBusinessProcess, a
 * Hindi property name for dbmlProperties, and a name for dbmlWorkFlow. The setters use SetProperty
 * with the property name as a string. The [DataMember] marks take effect only if some declaration
 * of the class carries [DataContract], which C# applies to the whole partial class.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    public partial class dbmlBusinessProcess
    {
        /// <summary>
        /// IsTransaction has three states (true, false and null), and a test such as == true treats
        /// null the same as false.
        /// </summary>
        private bool? _IsTransaction;
        [DataMember]
        public bool? IsTransaction { get { return _IsTransaction; } set { SetProperty(ref _IsTransaction, value, "IsTransaction"); } }

        private string _LogicCode;
        [DataMember]
        public string LogicCode { get { return _LogicCode; } set { SetProperty(ref _LogicCode, value, "LogicCode"); } }

        private string _ToolTip;
        [DataMember]
        public string ToolTip { get { return _ToolTip; } set { SetProperty(ref _ToolTip, value, "ToolTip"); } }

        private string _URL;
        [DataMember]
        public string URL { get { return _URL; } set { SetProperty(ref _URL, value, "URL"); } }
    }

    public partial class dbmlProperties
    {
        private string _PropertyHindi;
        [DataMember]
        public string PropertyHindi { get { return _PropertyHindi; } set { SetProperty(ref _PropertyHindi, value, "PropertyHindi"); } }
    }

    public partial class dbmlWorkFlow
    {
        private string _WorkFlowName;
        [DataMember]
        public string WorkFlowName { get { return _WorkFlowName; } set { SetProperty(ref _WorkFlowName, value, "WorkFlowName"); } }
    }
}
