using System;

using Belvinix.Client.Libs.DeviceOpht.Enums;

namespace Belvinix.Client.Libs.DeviceOpht.Attributes
{
    /// <summary>
    ///     Protocol Attribute
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class ProtocolAttribute : Attribute
    {
        #region // Constructors and Destructors

        /// <summary>
        ///     .ctor
        /// </summary>
        public ProtocolAttribute()
        {
        }

        /// <summary>
        ///     .ctor
        /// </summary>
        /// <param name="compatibleWith">Manufacturer</param>
        /// <param name="name">Name</param>
        public ProtocolAttribute(Manufacturer compatibleWith, string name)
        {
            // The parameterless constructor leaves Name null and CompatibleWith at its first
            // member.
            CompatibleWith = compatibleWith;
            Name = name;
        }

        #endregion

        #region // Properties

        /// <summary>
        ///     Gets or sets Manufacturer.
        /// </summary>
        public Manufacturer CompatibleWith { get; set; }

        /// <summary>
        ///     Gets or sets name.
        /// </summary>
        public string Name { get; set; }

        #endregion
    }
}
