using System;

using Belvinix.Client.Libs.DeviceOpht.Enums;
using Belvinix.Common.Enumerations;

namespace Belvinix.Client.Libs.DeviceOpht.Attributes
{
    /// <summary>
    ///     D.e.v.i.c.e. Attribute
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class DeviceAttribute : Attribute
    {
        #region // Constructors and Destructors

        /// <summary>
        ///     .ctor
        /// </summary>
        public DeviceAttribute()
        {
        }

        /// <summary>
        ///     .ctor
        /// </summary>
        /// <param name="manufacturer">Manufacturer</param>
        /// <param name="model">Model</param>
        /// <param name="type">Type</param>
        public DeviceAttribute(Manufacturer manufacturer, string model, DeviceType type)
        {
            // The parameterless constructor leaves Model null and the enum properties at their
            // first member.
            Manufacturer = manufacturer;
            Model = model;
            Type = type;
        }

        #endregion

        #region // Properties

        /// <summary>
        ///     Get or sets manufacturer.
        /// </summary>
        public Manufacturer Manufacturer { get; set; }

        /// <summary>
        ///     Get or sets the model.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        ///     Get or sets device type.
        /// </summary>
        public DeviceType Type { get; set; }

        #endregion
    }
}
