using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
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
