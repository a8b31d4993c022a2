namespace Common.ServiceAgent.CommonWCFAgent
{
    /// <summary>Agent for the service's shared operations; the module's screens create it but call none yet.</summary>
    public partial class CommonWCFAgent
    {
    }
}
