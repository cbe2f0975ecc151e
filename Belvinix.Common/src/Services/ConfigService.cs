using System;
using System.IO;
using System.Xml.Serialization;
using Belvinix.Common.Interfaces.Services;

namespace Belvinix.Common.Services
{
    /// <summary>
    /// Keeps one settings object as XML in the user's application data (Belvinix\{type name}.xml);
    /// each GetConfig reads it anew, and a missing file gives the defaults.
    /// </summary>
    public class ConfigService<TConfig> : IConfigService<TConfig> where TConfig : new()
    {
        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(TConfig));

        public string FilePath { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Belvinix", typeof(TConfig).Name + ".xml");

        public TConfig GetConfig()
        {
            if (!File.Exists(FilePath))
                return new TConfig();
            using (var stream = File.OpenRead(FilePath))
                return (TConfig)_serializer.Deserialize(stream);
        }

        public void SaveConfig(TConfig config)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (var stream = File.Create(FilePath))
                _serializer.Serialize(stream, config);
        }
    }
}
