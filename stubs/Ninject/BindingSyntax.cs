// Stand-in for Ninject's fluent binding syntax (Bind<T>().To<TImpl>().Named(..).InSingletonScope()).
using System;
using Ninject.Planning.Bindings;

namespace Ninject.Syntax
{
    public interface IBindingToSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T;

        IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation);

        IBindingWhenInNamedWithOrOnSyntax<T> ToSelf();

        IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value);
    }

    public interface IBindingWhenInNamedWithOrOnSyntax<T>
    {
        IBindingWhenInNamedWithOrOnSyntax<T> Named(string name);

        IBindingWhenInNamedWithOrOnSyntax<T> InSingletonScope();
    }

    internal class BindingBuilder<T> : IBindingToSyntax<T>, IBindingWhenInNamedWithOrOnSyntax<T>
    {
        private readonly Binding _binding;

        public BindingBuilder(Binding binding)
        {
            _binding = binding;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> To<TImplementation>() where TImplementation : T
        {
            return To(typeof(TImplementation));
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation)
        {
            _binding.Provider = kernel => kernel.Create(implementation);
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToSelf()
        {
            return To(_binding.Service);
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value)
        {
            _binding.Provider = kernel => value;
            return this;
        }

        /// <summary>
        /// Unlike Ninject, whose Named returns a syntax that no longer offers InSingletonScope,
        /// this builder returns itself, so name and scope may be set in either order.
        /// </summary>
        public IBindingWhenInNamedWithOrOnSyntax<T> Named(string name)
        {
            _binding.Name = name;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> InSingletonScope()
        {
            _binding.IsSingleton = true;
            return this;
        }
    }
}
