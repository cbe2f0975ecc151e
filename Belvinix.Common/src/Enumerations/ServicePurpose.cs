/*
 * Holds the ServicePurpose instances: None carries the null value in place of Undefined, then
 * Injection at 0 and Drop at 1.
 */
namespace Belvinix.Common.Enumerations
{
    public class ServicePurpose : Enumeration
    {
        public static ServicePurpose None = new ServicePurpose(null, "None");
        public static ServicePurpose Injection = new ServicePurpose(0, "Injection");
        public static ServicePurpose Drop = new ServicePurpose(1, "Drop");

        private ServicePurpose(int? value, string displayName)
            : base(value, displayName)
        {
        }
        public ServicePurpose() { }
    }
}
