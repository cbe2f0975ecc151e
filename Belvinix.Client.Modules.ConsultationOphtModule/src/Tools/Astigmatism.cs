/*
 * Holds an astigmatism as a decimal Value, parsed through DecimalTypeConverter, with an optional
 * integer Angle.
 */
#region

using System.ComponentModel;
using Belvinix.Client.Modules.ConsultationOphtModule.Converters;

#endregion

namespace Belvinix.Client.Modules.ConsultationOphtModule.Tools
{
    public class Astigmatism
    {
        [TypeConverter(typeof(DecimalTypeConverter))]
        public decimal Value { get; set; }

        public int? Angle { get; set; }
    }
}
