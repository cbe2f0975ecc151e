using System.Linq;
using Ninject;

namespace Belvinix.Common.Ninject
{
    public static class KernelExtensions
    {
        public static bool IsRegistered<T>(this IKernel kernel)
        {
            return kernel.GetBindings(typeof(T)).Any();
        }

        /// <summary>
        /// Binds TFrom to TTo unless TFrom is bound already; a singleton unless told otherwise.
        /// </summary>
        public static void RegisterTypeIfMissing<TFrom, TTo>(this IKernel kernel, bool singleton = true) where TTo : TFrom
        {
            if (kernel.IsRegistered<TFrom>())
                return;
            var binding = kernel.Bind<TFrom>().To<TTo>();
            if (singleton)
                binding.InSingletonScope();
        }
    }
}
