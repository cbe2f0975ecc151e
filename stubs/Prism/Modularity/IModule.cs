// Stand-in for Prism's module contracts. IModuleInitializer/IModuleManager are only named as
// bindings so far; the shell adds what it calls.
namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleInitializer
    {
    }

    public class ModuleInitializer : IModuleInitializer
    {
    }

    public interface IModuleManager
    {
    }

    public class ModuleManager : IModuleManager
    {
    }
}
