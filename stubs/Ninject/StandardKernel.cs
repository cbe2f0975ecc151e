// Stand-in for Ninject's StandardKernel: bindings by type and name (Rebind replaces them), constructor injection
// (the [Inject] constructor, else the one with the most resolvable parameters), implicit
// self-binding of concrete classes, transient or singleton scope, modules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Ninject.Modules;
using Ninject.Planning.Bindings;
using Ninject.Syntax;

namespace Ninject
{
    public class StandardKernel : IKernel
    {
        private readonly List<Binding> _bindings = new List<Binding>();

        public StandardKernel(params INinjectModule[] modules)
        {
            Bind<IKernel>().ToConstant(this);
            Load(modules);
        }

        public IBindingToSyntax<T> Bind<T>()
        {
            return new BindingBuilder<T>(AddBinding(typeof(T)));
        }

        public IBindingToSyntax<object> Bind(Type service)
        {
            return new BindingBuilder<object>(AddBinding(service));
        }

        public IBindingToSyntax<T> Rebind<T>()
        {
            Unbind<T>();
            return Bind<T>();
        }

        public void Unbind<T>()
        {
            lock (_bindings)
                _bindings.RemoveAll(b => b.Service == typeof(T));
        }

        public IEnumerable<IBinding> GetBindings(Type service)
        {
            return Matching(service, null);
        }

        /// <summary>
        /// Ninject refuses to load a second module with the name of one already loaded; this stub
        /// loads it again and adds its bindings a second time.
        /// </summary>
        public void Load(params INinjectModule[] modules)
        {
            foreach (var module in modules)
                module.OnLoad(this);
        }

        public T Get<T>()
        {
            return (T)Get(typeof(T), null);
        }

        public T TryGet<T>()
        {
            return CanResolve(typeof(T)) ? Get<T>() : default(T);
        }

        public object Get(Type service, string name)
        {
            var matches = Matching(service, name);
            if (matches.Count > 1)
                throw new ActivationException("More than one matching bindings are available for " + service + ".");
            if (matches.Count == 1)
                return matches[0].Activate(this);
            if (name == null && IsSelfBindable(service))
                return Create(service);
            throw new ActivationException("No matching bindings are available for " + service + (name == null ? "" : " named " + name) + ".");
        }

        public IEnumerable<object> GetAll(Type service)
        {
            return Matching(service, null).Select(b => b.Activate(this)).ToList();
        }

        /// <summary>
        /// Only constructor injection is done here; Ninject also injects the properties and methods
        /// marked with [Inject], which this stub leaves unset.
        /// </summary>
        internal object Create(Type implementation)
        {
            var constructors = implementation.GetConstructors();
            var constructor = constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectAttribute), false))
                ?? constructors.Where(c => c.GetParameters().All(p => CanResolve(p.ParameterType)))
                    .OrderByDescending(c => c.GetParameters().Length)
                    .FirstOrDefault();
            if (implementation.IsAbstract || constructor == null)
                throw new ActivationException("No constructor of " + implementation + " can be resolved.");

            var arguments = constructor.GetParameters().Select(p => Get(p.ParameterType, null)).ToArray();
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private Binding AddBinding(Type service)
        {
            var binding = new Binding(service) { Provider = kernel => kernel.Create(service) };
            lock (_bindings)
                _bindings.Add(binding);
            return binding;
        }

        private List<Binding> Matching(Type service, string name)
        {
            lock (_bindings)
                return _bindings.Where(b => b.Service == service && (name == null || b.Name == name)).ToList();
        }

        private bool CanResolve(Type service)
        {
            return Matching(service, null).Any() || IsSelfBindable(service);
        }

        private static bool IsSelfBindable(Type type)
        {
            return !type.IsInterface && !type.IsAbstract && !type.IsValueType && type != typeof(string) && !type.ContainsGenericParameters;
        }
    }
}
