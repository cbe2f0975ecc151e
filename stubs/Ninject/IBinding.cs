// Stand-in for Ninject's binding: which service, under which name, created how and kept how long.
using System;

namespace Ninject.Planning.Bindings
{
    public interface IBinding
    {
        Type Service { get; }

        string Name { get; }
    }

    public class Binding : IBinding
    {
        private object _instance;

        public Binding(Type service)
        {
            Service = service;
        }

        public Type Service { get; }

        public string Name { get; set; }

        public bool IsSingleton { get; set; }

        public Func<StandardKernel, object> Provider { get; set; }

        public object Activate(StandardKernel kernel)
        {
            if (!IsSingleton)
                return Provider(kernel);
            lock (this)
                return _instance ?? (_instance = Provider(kernel));
        }
    }
}
