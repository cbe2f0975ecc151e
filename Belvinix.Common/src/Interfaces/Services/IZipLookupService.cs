using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Services
{
    /// <summary>
    /// Fills the city of an address from a postal code.
    /// </summary>
    public interface IZipLookupService
    {
        /// <summary>
        /// Set city to element with given postal code
        /// </summary>
        void ApplyToAddress(string zip, IAddress address);
    }
}
