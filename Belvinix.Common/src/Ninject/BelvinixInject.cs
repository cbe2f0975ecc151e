using Ninject;

namespace Belvinix.Common.Ninject
{
    /// <summary>
    /// The one kernel of the program, for the code that is not built by the kernel itself.
    /// Initialize replaces it (the bootstrapper, and tests).
    /// </summary>
    public static class BelvinixInject
    {
        public static IKernel Kernel { get; private set; } = new StandardKernel();

        public static void Initialize(IKernel kernel)
        {
            Kernel = kernel;
        }

        public static T Get<T>()
        {
            return Kernel.Get<T>();
        }

        /// <summary>
        /// The default of T when T is neither bound nor a concrete class.
        /// </summary>
        public static T TryGet<T>()
        {
            return Kernel.TryGet<T>();
        }
    }
}
