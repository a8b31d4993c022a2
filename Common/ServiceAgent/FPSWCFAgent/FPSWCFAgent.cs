namespace Common.ServiceAgent.FPSWCFAgent
{
    /// <summary>Agent for the fair price shop operations; the module's screens create it but call none yet.</summary>
    public partial class FPSWCFAgent
    {
    }
}
