using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Config;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.Repositories
{
    /// <summary>
    /// Interface for the cache repository of the application, saving all static frequency caches and entities needed throughout the application.
    /// </summary>
    public interface ICacheRepository: IDisposable
    {
        #region Cache translation

        /// <summary>
        /// Gets or sets the last used culture of the application.
        /// </summary>
        string LastUsedCulture { get; set; }

        #endregion

        #region Cache users

        /// <summary>
        /// Gets or sets all the users laoded in the system.
        /// </summary>
        IEnumerable<IUser> AllUsers { get; set; }

        /// <summary>
        /// Gets or sets all the user ids of currently selected staff members in the agenda.
        /// </summary>
        int[] AgendaStaffMemberSelection { get; set; }

        /// <summary>
        /// Gets or sets the last datetime, the agenda was opened maximized or primary.
        /// </summary>
        DateTime? AgendaLastSelectedDate { get; set; }
        #endregion

        #region Cache accounting

        /// <summary>
        /// Gets or sets all invoice blocks.
        /// </summary>
        IEnumerable<IInvoiceBlock> UserInvoiceBlocks { get; set; }

        /// <summary>
        /// Gets or sets all invoice favourites.
        /// </summary>
        IEnumerable<IInvoiceFavourite> UserFavourites { get; set; }

        /// <summary>
        /// Gets or sets all drugs.
        /// </summary>
        IEnumerable<IService> Drugs { get; set; }

        /// <summary>
        /// Gets or sets all consumables.
        /// </summary>
        IEnumerable<IService> Consumables { get; set; }

        /// <summary>
        /// Gets all the custom services already cached.
        /// </summary>
        IEnumerable<IService> CustomServices { get; set; }

        /// <summary>
        /// Gets or sets all user pinned suggestions.
        /// </summary>
        IEnumerable<IPinnedService> PinnedServices { get; set; }

        /// <summary>
        /// Gets or sets all frequency suggestion.
        /// </summary>
        IEnumerable<IService> FrequentSuggestions { get; set; }

        /// <summary>
        /// Gets or sets all favourite suggestions for services.
        /// </summary>
        IEnumerable<IService> FavouriteSuggestions { get; set; }

        /// <summary>
        /// Gets or sets all pinned suggestions for services.
        /// </summary>
        IEnumerable<IService> PinnnedSuggestions { get; set; }

        /// <summary>
        /// Gets or sets all the accounting settings.
        /// </summary>
        IAccountingSetting AccountingSetting { get; set; }

        #endregion

        #region Cache PSM

        /// <summary>
        /// Gets or sets the PSM server.
        /// </summary>
        string PsmServer { get; set; }

        /// <summary>
        /// Gets or sets the site of the PSM.
        /// </summary>
        string PsmSite { get; set; }

        /// <summary>
        /// Gets or sets the computer name of the PSM.
        /// </summary>
        string PsmMachine { get; set; }

        #endregion

        #region Cache ServerSettings
        /// <summary>
        /// Gets or sets the Servers Config.
        /// </summary>
        BelvinixServerConfig ServerConfig { get; set; }
        #endregion

        #region Cache OcullusXML
        /// <summary>
        /// Caches the state of the last file upload so the next upload dialog can start from it.
        /// LastFileCategory is nullable because no category may have been chosen yet, so readers
        /// must handle null before using it as an id.
        /// </summary>
        int? LastFileCategory { get; set; }
        /// <summary>
        /// The comment typed for the current or last upload, kept across dialog openings.
        /// </summary>
        string UploadComment { get; set; }
        /// <summary>
        /// The folder the last file was taken from, so a file picker can reopen there.
        /// </summary>
        string LastFolder { get; set; }
        /// <summary>
        /// Comments used on earlier uploads, offered again as choices. The setter replaces the
        /// whole list, and the list can be changed in place by any holder of it.
        /// </summary>
        List<string> LastFileComments { get; set; }
        #endregion Cache OcullusXML


        /// <summary>
        /// Fills the cached collections for the given user, such as invoice blocks, favourites,
        /// pinned services and suggestions. Call it after login and before reading user-scoped
        /// members, or they may still be empty or belong to another user.
        /// </summary>
        Task BuildCache(int userId);
        /// <summary>
        /// Refreshes the cache without taking a user id, so it works for whichever user the cache
        /// was last built for.
        /// </summary>
        Task UpdateCache();
    }
}
