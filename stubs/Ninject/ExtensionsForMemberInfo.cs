// Stand-in for Ninject's reflection helper HasAttribute(MemberInfo, Type).
using System;
using System.Reflection;

namespace Ninject.Infrastructure.Language
{
    public static class ExtensionsForMemberInfo
    {
        public static bool HasAttribute(this MemberInfo member, Type type)
        {
            return Attribute.IsDefined(member, type, true);
        }
    }
}
