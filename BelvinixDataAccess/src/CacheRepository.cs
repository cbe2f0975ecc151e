/*
 * Keeps two kinds of state behind one object. Server-side lists and settings are held only in
 * memory and filled by BuildCache. Workstation values are held in one LocalValues instance, which
 * the constructor reads from the XML file or starts empty. Each setter of a local value changes
 * that instance and at once rewrites the whole file through SaveLocal. BuildCache stores the user
 * id that UpdateCache reuses, so UpdateCache needs an earlier BuildCache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Belvinix.Common.Config;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// The values the screens share. The users, the signed-in user's accounting lists and the
    /// server configuration come from the repositories when the cache is built. The values of this
    /// workstation (culture, PSM, agenda selection, last upload) are kept in a local XML file, so
    /// they are there before login; each change is written at once.
    /// </summary>
    public class CacheRepository : ICacheRepository
    {
        /// <summary>
        /// One serializer for LocalValues, shared by reading and writing; XmlSerializer needs a
        /// public type with public read-write properties, which LocalValues has.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(LocalValues));

        private readonly IUserRepository _userRepository;
        private readonly IAccountingRepository _accountingRepository;
        private readonly ISettingsRepository _settingsRepository;
        private readonly string _localFile;
        /// <summary>
        /// The one in-memory copy that all local properties read and write; the constructor always
        /// sets it.
        /// </summary>
        private readonly LocalValues _local;
        /// <summary>
        /// Null until BuildCache runs.
        /// </summary>
        private int? _userId;

        /// <summary>
        /// Per Windows user: the file lies in a Belvinix folder under the user's local application
        /// data folder.
        /// </summary>
        public CacheRepository(IUserRepository userRepository, IAccountingRepository accountingRepository, ISettingsRepository settingsRepository)
            : this(userRepository, accountingRepository, settingsRepository,
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Belvinix", "LocalCache.xml"))
        {
        }

        public CacheRepository(IUserRepository userRepository, IAccountingRepository accountingRepository, ISettingsRepository settingsRepository, string localFile)
        {
            _userRepository = userRepository;
            _accountingRepository = accountingRepository;
            _settingsRepository = settingsRepository;
            _localFile = localFile;
            // A missing file gives defaults and is written only at the first change. A file that
            // can't be read as LocalValues makes Deserialize throw, and the constructor fails with
            // it.
            if (!File.Exists(localFile))
                _local = new LocalValues();
            else
                using (var reader = File.OpenRead(localFile))
                    _local = (LocalValues)Serializer.Deserialize(reader);
        }

        /// <summary>
        /// The values kept in the local file.
        /// </summary>
        public class LocalValues
        {
            public string LastUsedCulture { get; set; }
            /// <summary>
            /// Defaults to an empty array and an empty list, so a new workstation gets no nulls;
            /// values missing from an older file keep these defaults.
            /// </summary>
            public int[] AgendaStaffMemberSelection { get; set; } = new int[0];
            public DateTime? AgendaLastSelectedDate { get; set; }
            public string PsmServer { get; set; }
            public string PsmSite { get; set; }
            public string PsmMachine { get; set; }
            public int? LastFileCategory { get; set; }
            public string UploadComment { get; set; }
            public string LastFolder { get; set; }
            public List<string> LastFileComments { get; set; } = new List<string>();
        }

        public string LastUsedCulture
        {
            get { return _local.LastUsedCulture; }
            // Every setter writes the whole file at once, so several changes in a row each cost a
            // file write.
            set { _local.LastUsedCulture = value; SaveLocal(); }
        }

        /// <summary>
        /// Filled by BuildCache; null before the first build.
        /// </summary>
        public IEnumerable<IUser> AllUsers { get; set; }

        public int[] AgendaStaffMemberSelection
        {
            get { return _local.AgendaStaffMemberSelection; }
            set { _local.AgendaStaffMemberSelection = value; SaveLocal(); }
        }

        public DateTime? AgendaLastSelectedDate
        {
            get { return _local.AgendaLastSelectedDate; }
            set { _local.AgendaLastSelectedDate = value; SaveLocal(); }
        }

        /// <summary>
        /// These lists and settings live only in memory and are replaced as a whole on each build.
        /// </summary>
        public IEnumerable<IInvoiceBlock> UserInvoiceBlocks { get; set; }
        public IEnumerable<IInvoiceFavourite> UserFavourites { get; set; }
        public IEnumerable<IService> Drugs { get; set; }
        public IEnumerable<IService> Consumables { get; set; }
        public IEnumerable<IService> CustomServices { get; set; }
        public IEnumerable<IPinnedService> PinnedServices { get; set; }
        public IEnumerable<IService> FrequentSuggestions { get; set; }
        public IEnumerable<IService> FavouriteSuggestions { get; set; }
        public IEnumerable<IService> PinnnedSuggestions { get; set; }
        public IAccountingSetting AccountingSetting { get; set; }

        public string PsmServer
        {
            get { return _local.PsmServer; }
            set { _local.PsmServer = value; SaveLocal(); }
        }

        public string PsmSite
        {
            get { return _local.PsmSite; }
            set { _local.PsmSite = value; SaveLocal(); }
        }

        public string PsmMachine
        {
            get { return _local.PsmMachine; }
            set { _local.PsmMachine = value; SaveLocal(); }
        }

        public BelvinixServerConfig ServerConfig { get; set; }

        public int? LastFileCategory
        {
            get { return _local.LastFileCategory; }
            set { _local.LastFileCategory = value; SaveLocal(); }
        }

        public string UploadComment
        {
            get { return _local.UploadComment; }
            set { _local.UploadComment = value; SaveLocal(); }
        }

        public string LastFolder
        {
            get { return _local.LastFolder; }
            set { _local.LastFolder = value; SaveLocal(); }
        }

        /// <summary>
        /// The getter hands out the live list; adding to it changes the cache but not the file
        /// until a setter or Dispose writes it.
        /// </summary>
        public List<string> LastFileComments
        {
            get { return _local.LastFileComments; }
            set { _local.LastFileComments = value; SaveLocal(); }
        }

        /// <summary>
        /// The accounting setting is the user's own biller setting, else the practice's default.
        /// The repositories are recycled afterwards, so the next build reads everything fresh.
        /// </summary>
        public async Task BuildCache(int userId)
        {
            // Stored first, so UpdateCache can rebuild for the same user.
            _userId = userId;
            // Loaded before the accounting setting, which is taken from it.
            ServerConfig = await _settingsRepository.GetServerConfig();
            AccountingSetting = ServerConfig.AccountingConfig.SettingFor(userId);
            AllUsers = await _userRepository.GetAllUsers();
            // The calls run one after another. If one fails, the properties set before it already
            // hold new values, and the repositories are not recycled.
            UserInvoiceBlocks = await _accountingRepository.GetInvoiceBlocksForUser(userId);
            UserFavourites = await _accountingRepository.GetFavouritesForUser(userId);
            Drugs = await _accountingRepository.GetDrugs();
            Consumables = await _accountingRepository.GetConsumables();
            CustomServices = await _accountingRepository.GetCustomServices();
            PinnedServices = await _accountingRepository.GetPinnedServicesForUser(userId);
            FrequentSuggestions = await _accountingRepository.GetFrequentSuggestionsForUser(userId);
            FavouriteSuggestions = await _accountingRepository.GetFavouriteSuggestionsForUser(userId);
            PinnnedSuggestions = await _accountingRepository.GetPinnedSuggestionsForUser(userId);
            _settingsRepository.Recycle();
            _userRepository.Recycle();
            _accountingRepository.Recycle();
        }

        public Task UpdateCache()
        {
            // Throws when BuildCache has never run, as _userId then has no value.
            return BuildCache(_userId.Value);
        }

        /// <summary>
        /// Writes the local values once more, for the list of upload comments changed in place.
        /// </summary>
        public void Dispose()
        {
            SaveLocal();
        }

        private void SaveLocal()
        {
            // CreateDirectory does nothing when the folder exists, and File.Create truncates an
            // existing file, so the file holds only the current values.
            Directory.CreateDirectory(Path.GetDirectoryName(_localFile));
            using (var writer = File.Create(_localFile))
                Serializer.Serialize(writer, _local);
        }
    }
}
