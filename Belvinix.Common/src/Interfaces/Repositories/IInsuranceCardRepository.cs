using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using System;
using System.Collections.Generic;

namespace Belvinix.Common.Interfaces.Repositories
{
    /// <summary>
    /// Keeps insurance card readings in memory, keyed by a guid, apart from the database
    /// repositories. This is why it does not derive from IRepository and has no Save.
    /// </summary>
    public interface IInsuranceCardRepository
    {
        /// <summary>
        /// Summary for the CardInfAvailable event
        /// </summary>
        event EventHandler CardInformationChanged;

        /// <summary>
        /// Get the cached cards
        /// </summary>
        IEnumerable<ICardInformation> GetCachedCards();

        /// <summary>
        /// Removes the cardinformation in cache with the given guid.
        /// </summary>
        /// <param name="guid">The guid of the insurance card Application </param>
        void RemoveInformation(Guid guid);

        /// <summary>
        /// Clears the whole cache.
        /// </summary>
        void Clear();
    }
}
