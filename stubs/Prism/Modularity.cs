// Stand-in for Prism 4's Microsoft.Practices.Prism.Modularity: the module contract the shell calls.
namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}
