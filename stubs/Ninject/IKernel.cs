// Stand-in for Ninject's IKernel: the members of the kernel that Belvinix calls.
using System;
using System.Collections.Generic;
using Ninject.Modules;
using Ninject.Planning.Bindings;
using Ninject.Syntax;

namespace Ninject
{
    public interface IKernel
    {
        IBindingToSyntax<T> Bind<T>();

        IBindingToSyntax<object> Bind(Type service);

        IBindingToSyntax<T> Rebind<T>();

        void Unbind<T>();

        IEnumerable<IBinding> GetBindings(Type service);

        void Load(params INinjectModule[] modules);

        T Get<T>();

        T TryGet<T>();

        object Get(Type service, string name);

        IEnumerable<object> GetAll(Type service);
    }
}
