/*
 * Holds the AppointmentColorType instances: Undefined with a null value and six colours numbered 0
 * to 5. The Enumeration base receives the value and the display name.
 */
namespace Belvinix.Common.Enumerations
{
    public class AppointmentColorType : Enumeration
    {
        public static AppointmentColorType Undefined = new AppointmentColorType(null, "Undefined");
        public static AppointmentColorType Blue = new AppointmentColorType(0, "Blue");
        public static AppointmentColorType Red = new AppointmentColorType(1, "Red");
        public static AppointmentColorType Orange = new AppointmentColorType(2, "Orange");
        public static AppointmentColorType Green = new AppointmentColorType(3, "Green");
        public static AppointmentColorType Grey = new AppointmentColorType(4, "Grey");
        public static AppointmentColorType Purple = new AppointmentColorType(5, "Purple");

        /// <summary>
        /// The parameterless constructor leaves value and display name to the base default; every
        /// static instance above uses the private constructor instead.
        /// </summary>
        public AppointmentColorType()
        {
        }

        private AppointmentColorType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
