/*
 * Computes display values from two readings, each made of a radius (R1mm, R2mm), a power (R1dpt,
 * R2dpt) and an angle. Every derived property is recalculated on each read from the settable
 * inputs, so nothing is cached. LineScale and Rotation give drawing values, the two brushes colour
 * each axis, and PositiveAst and NegativeAst express the power difference in plus and minus form.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Media;
using Belvinix.Client.Modules.ConsultationOphtModule.Converters;

#endregion

namespace Belvinix.Client.Modules.ConsultationOphtModule.Tools
{
    public class KeratometryValue
    {
        public double LineScale
        {
            get
            {
                var diff = R1dpt - R2dpt;
                // The power difference is divided by 3 and clamped to the range 0.1 to 1; for
                // example 44 and 42.5 give 1.5 / 3 = 0.5. A null power makes the difference null,
                // which is read as 0 and yields 0.1.
                return Math.Min(Math.Max((double)Math.Abs(diff ?? 0) / 3d, .1), 1);
            }
        }

        /// <summary>
        /// Negates Angle1 and treats null as 0; for example an angle of 30 gives -30.
        /// </summary>
        public int Rotation => -(Angle1 ?? 0);

        public int? Angle1 { get; set; }
        public int? Angle2 { get; set; }

        [TypeConverter(typeof(DecimalTypeConverter))]
        public decimal? R1mm { get; set; }

        [TypeConverter(typeof(DecimalTypeConverter))]
        public decimal? R2mm { get; set; }

        [TypeConverter(typeof(DecimalTypeConverter))]
        public decimal? R1dpt { get; set; }

        [TypeConverter(typeof(DecimalTypeConverter))]
        public decimal? R2dpt { get; set; }

        public SolidColorBrush Axis1Color => R1mm < R2mm && R1mm != null && R2mm != null ? new SolidColorBrush(Colors.Green) : new SolidColorBrush(Colors.Red);

        public SolidColorBrush Axis2Color => R1mm >= R2mm && R1mm != null && R2mm != null ? new SolidColorBrush(Colors.Green) : new SolidColorBrush(Colors.Red);


        public Astigmatism PositiveAst
        {
            get
            {
                var diff = R1dpt - R2dpt;
                return new Astigmatism
                {
                    Value = Math.Abs(diff ?? 0m),
                    Angle = R1dpt >= R2dpt && R1dpt != null && R2dpt != null ? Angle1 : Angle2
                };
            }
        }


        public Astigmatism NegativeAst
        {
            get
            {
                var diff = R1dpt - R2dpt;
                return new Astigmatism
                {
                    Value = -Math.Abs(diff ?? 0m),
                    Angle = R1dpt >= R2dpt && R1dpt != null && R2dpt != null ? Angle2 : Angle1
                };
            }
        }
    }
}
