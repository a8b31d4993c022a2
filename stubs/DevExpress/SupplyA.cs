// Stand-in for DevExpress WPF 13.1: the server-mode source (DevExpress.Xpf.Core.ServerMode), its key and the rows
// a grid binds to (the stand-in queries nothing, so its rows stay empty).
namespace DevExpress.Xpf.Core.ServerMode
{
    public partial class WcfInstantFeedbackDataSource
    {
        public string KeyExpression { get; set; }

        public object Data
        {
            get { return new object[0]; }
        }
    }
}
