namespace Belvinix.Common.Enumerations
{
    /// <summary>
    /// Holds the InterventionType instances, with Undefined at a null value and three kinds
    /// numbered 0 to 2. The value and display name go to the Enumeration base.
    /// </summary>
    public class InterventionType : Enumeration
    {
        public static InterventionType Undefined = new InterventionType(null, "Undefined");
        public static InterventionType Operation = new InterventionType(0, "Operation");
        public static InterventionType LaserTreatment = new InterventionType(1, "LaserTreatment");
        public static InterventionType Injection = new InterventionType(2, "Injection");

        public InterventionType()
        {
        }

        private InterventionType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
