/*
 * The base class's public GetInstance and GetAllInstances calls end in the two overrides below.
 * The Bootstrapper registers this adapter as IServiceLocator for Prism.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Ninject;
using IServiceLocator = Microsoft.Practices.ServiceLocation.IServiceLocator;

namespace Belvinix.Common.Ninject
{
    /// <summary>
    /// Serves Prism's service locator requests from the kernel.
    /// </summary>
    public class NinjectServiceLocatorAdapter : ServiceLocatorImplBase, IServiceLocator
    {
        private readonly IKernel _kernel;

        public NinjectServiceLocatorAdapter(IKernel kernel)
        {
            _kernel = kernel;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            // The key is passed on to Ninject as the binding name.
            return _kernel.Get(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            // Returns every binding of the type that the kernel can activate.
            return _kernel.GetAll(serviceType);
        }
    }
}
