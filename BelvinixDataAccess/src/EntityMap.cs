using System;
using System.Linq;
using Belvinix.Common.Data.Entities;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// Which entity class stands behind an entity interface, for the repositories and the entity
    /// factory.
    /// </summary>
    public static class EntityMap
    {
        private static readonly Type[] Classes = typeof(Entity).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(Entity))).ToArray();

        /// <summary>
        /// An entity class maps to itself. An interface maps to the most general class that
        /// implements it, so IUser gives User, whose set also holds the staff and the doctors.
        /// </summary>
        public static Type Of(Type type)
        {
            return type.IsInterface
                ? Classes.Single(c => type.IsAssignableFrom(c) && !type.IsAssignableFrom(c.BaseType))
                : type;
        }
    }
}
