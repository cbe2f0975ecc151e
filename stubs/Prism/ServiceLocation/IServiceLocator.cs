// Stand-in for the service locator interface of Prism 5's era (namespace
// Microsoft.Practices.ServiceLocation); the served CommonServiceLocator package keeps it under
// another namespace, so this one only renames it.
namespace Microsoft.Practices.ServiceLocation
{
    public interface IServiceLocator : CommonServiceLocator.IServiceLocator
    {
    }
}
