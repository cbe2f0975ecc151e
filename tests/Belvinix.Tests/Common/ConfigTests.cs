/*
 * Round-trips the client and server configurations through XmlSerializer and checks that the
 * serial device settings and the agenda hours survive.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Xml.Serialization;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Agenda;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Config.Device;
using Xunit;

namespace Belvinix.Tests.Common
{
    public class ConfigTests
    {
        /// <summary>
        /// Serializes to a string and reads it back as a new object, so the asserts see only what
        /// the XML carried.
        /// </summary>
        private static T RoundTrip<T>(T config)
        {
            var serializer = new XmlSerializer(typeof(T));
            var writer = new StringWriter();
            serializer.Serialize(writer, config);
            return (T)serializer.Deserialize(new StringReader(writer.ToString()));
        }

        [Fact]
        public void TheClientConfigKeepsItsDevicesThroughXml()
        {
            var config = new BelvinixConfig { ServerAddress = "localhost" };
            config.OphtDeviceConfig.SerialSettings.Add(new SerialSetting { PortNumber = 3, BaudRate = 9600, Parity = Parity.Even, Encoding = Encoding.ASCII, AppendCr = true });

            var read = RoundTrip(config);

            var setting = Assert.Single(read.OphtDeviceConfig.SerialSettings);
            Assert.Equal("localhost", read.ServerAddress);
            // The encoding is compared by its WebName, not by instance, since the read value is a
            // different object.
            Assert.Equal(Encoding.ASCII.WebName, setting.Encoding.WebName);
            Assert.Equal(Parity.Even, setting.Parity);
            Assert.True(setting.AppendCr);
        }

        [Fact]
        public void TheServerConfigKeepsTheAgendaHoursThroughXml()
        {
            // XmlSerializer has no built-in form for TimeSpan, so this checks the agenda hours
            // still come back intact, including the 30 minutes.
            var config = new BelvinixServerConfig { AgendaConfig = new AgendaConfig { StartTime = TimeSpan.FromHours(7), EndTime = new TimeSpan(19, 30, 0), Interval = 10 } };

            var agenda = RoundTrip(config).AgendaConfig;

            Assert.Equal(TimeSpan.FromHours(7), agenda.StartTime);
            Assert.Equal(new TimeSpan(19, 30, 0), agenda.EndTime);
            Assert.Equal(10, agenda.Interval);
        }
    }
}
