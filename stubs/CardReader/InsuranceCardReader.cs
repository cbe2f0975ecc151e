// Stand-in for the insurance card reader, a device at the workstation that reads the patient's
// insurance card. Here a card is a file: the reader reads each file that appears in the folder that
// the client setting InsuranceCardConfig.Reader names, the card's fields as XML as XmlSerializer
// writes CardInformation, removes the file and raises CardRead. A file it cannot read yet (still
// being written) is tried again MaxRetries times, every RetryInterval milliseconds.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enums;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Services;
using Common.Enums;

namespace CardReader
{
    public class InsuranceCardReader : IRuntimeService
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(CardInformation));
        private readonly IConfigService<BelvinixConfig> _configService;
        private readonly ILoggingService _loggingService;
        private InsuranceCardConfig _config;
        private SynchronizationContext _context;
        private FileSystemWatcher _watcher;

        public InsuranceCardReader(IConfigService<BelvinixConfig> configService, ILoggingService loggingService)
        {
            _configService = configService;
            _loggingService = loggingService;
        }

        /// <summary>
        /// Raised through the synchronization context that started the reader (the program's window
        /// thread, where the cards are listed), with a new guid for each read.
        /// </summary>
        public event EventHandler<CardReadEventArgs> CardRead;

        public RuntimeServiceType Type => RuntimeServiceType.CardReader;
        public string Name => "CardReaderService";

        /// <summary>
        /// Without a folder there is no reader, and nothing is read.
        /// </summary>
        public void Start()
        {
            _config = _configService.GetConfig().InsuranceCardConfig;
            if (string.IsNullOrEmpty(_config.Reader))
                return;
            _context = SynchronizationContext.Current ?? new SynchronizationContext();
            try
            {
                _watcher = new FileSystemWatcher(_config.Reader);
                _watcher.Created += OnCreated;
                _watcher.EnableRaisingEvents = true;
            }
            catch (Exception ex)
            {
                _loggingService.Log(ex, LogLevel.Error);
            }
        }

        public void Stop()
        {
            _watcher?.Dispose();
            _watcher = null;
        }

        public void Restart()
        {
            Stop();
            Start();
        }

        private async void OnCreated(object sender, FileSystemEventArgs e)
        {
            for (var retry = 0; ; retry++)
            {
                try
                {
                    CardInformation card;
                    using (var stream = new FileStream(e.FullPath, FileMode.Open, FileAccess.Read, FileShare.None))
                        card = (CardInformation)Serializer.Deserialize(stream);
                    File.Delete(e.FullPath);
                    card.Guid = Guid.NewGuid();
                    var read = new CardReadEventArgs(DateTime.Now, card);
                    _context.Post(state => CardRead?.Invoke(this, read), null);
                    return;
                }
                catch (Exception) when (retry < _config.MaxRetries)
                {
                    await Task.Delay(_config.RetryInterval);
                }
                catch (Exception ex)
                {
                    _loggingService.Log(ex, LogLevel.Error);
                    return;
                }
            }
        }
    }
}
