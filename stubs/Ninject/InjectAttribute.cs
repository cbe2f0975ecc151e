// Stand-in for Ninject's InjectAttribute: marks the constructor the kernel must use.
using System;

namespace Ninject
{
    [AttributeUsage(AttributeTargets.Constructor)]
    public class InjectAttribute : Attribute
    {
    }
}
