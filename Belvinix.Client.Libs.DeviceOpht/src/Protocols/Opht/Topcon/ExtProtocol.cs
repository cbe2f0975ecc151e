/*
 * Reads objective refraction and keratometry values for two eyes out of text received from a
 * device, and it sends nothing. Parse runs four per-type parsers over the same text and keeps the
 * non-null results. The glasses and subjective parsers always return null, so at most an objective
 * and a keratometry entry come back. Format checks for exactly one non-null message and hands it
 * to a per-type formatter, and each of these throws NotSupportedException.
 * GetDefaultProtocolSettings supplies the serial line settings, and the two behavior properties
 * create a new instance on each access.
 */
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Behaviors;
using Belvinix.Client.Libs.DeviceOpht.Enums;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Client.Libs.DeviceOpht.Message.Opht;
using Belvinix.Common.Classes;
using Belvinix.Common.Config.Device;
using Belvinix.Common.Extensions;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Enums;

namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon
{
    [Protocol(Name = "EXT", CompatibleWith = Manufacturer.Topcon)]
    public class ExtProtocol : IProtocol
    {
        public ILoggingService LoggingService { get; set; }

        public ExtProtocol()
        {
            LoggingService = BelvinixInject.Get<ILoggingService>();
        }

        /// <summary>
        /// Takes the Name of the class's ProtocolAttribute, here "EXT"; First throws if the
        /// attribute is absent.
        /// </summary>
        public string DisplayName => GetType().GetCustomAttributes(false).OfType<ProtocolAttribute>().First().Name;

        public Type Type => GetType();

        public ISendBehavior SendBehavior => new DefaultSendBehavior();

        public IReceiveBehavior ReceiveBehavior => new EnqAckReceiveBehavior();

        public IEnumerable<DeviceData> Parse(string data)
        {
            try
            {
                // All four parsers run while the list is built, Where drops the null results and
                // ToList fixes the filtered set.
                IEnumerable<DeviceData> messages = new List<DeviceData>
                {
                    ParseGlasses(data),
                    ParseObjective(data),
                    ParseSubjective(data),
                    ParseKeratometry(data)
                }.Where(x => x != null);

                return messages.ToList();
            }
            catch (Exception ex)
            {
                LoggingService.Log(ex, LogLevel.Error);
                // A parser exception yields null rather than an empty list, so callers see both.
                return null;
            }
        }

        public string Format(params DeviceData[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            // An empty array is rejected here too, as its length is 0.
            if (data.Length != 1)
            {
                throw new InvalidOperationException("The Topcon New Protocol can only handle one message at the time.");
            }

            var message = data.Single();
            if (message == null)
            {
                throw new InvalidOperationException("Topcon New Protocol: Can't format null.");
            }
            if (message is ObjectiveMessage)
            {
                var objectiveMessage = message as ObjectiveMessage;
                return FormatObjective(objectiveMessage);
            }
            if (message is SubjectiveMessage)
            {
                var subjectiveMessage = message as SubjectiveMessage;
                return FormatSubjective(subjectiveMessage);
            }
            if (message is GlassesMessage)
            {
                var glassMessage = message as GlassesMessage;
                return FormatGlasses(glassMessage);
            }
            if (message is KeratometryMessage)
            {
                var keratometryMessage = message as KeratometryMessage;
                return FormatKeratometry(keratometryMessage);
            }

            // Only DeviceData types other than the four above reach this line.
            throw new InvalidOperationException($"{message.GetType().Name} is not supported by the Topcon New Protocol.");
        }

        public SerialSetting GetDefaultProtocolSettings()
        {
            // Only these line settings are set, and the other SerialSetting members keep whatever
            // its constructor gives them.
            return new SerialSetting
            {
                BaudRate = 2400,
                DataBits = 7,
                Encoding = Encoding.ASCII,
                Handshake = Handshake.RequestToSendXOnXOff,
                Parity = Parity.Even,
                StopBits = StopBits.Two
            };
        }

        #region Glasses

        /// <summary>
        /// Every formatter throws, so Format ends in an exception even after its checks pass.
        /// </summary>
        private string FormatGlasses(GlassesMessage message)
        {
            throw new NotSupportedException("Topcon EXT prototocol is receive only.");
        }

        private GlassesMessage ParseGlasses(string data)
        {
            return null;
        }

        #endregion

        #region Objective

        private string FormatObjective(ObjectiveMessage message)
        {
            throw new NotSupportedException("Topcon EXT prototocol is receive only.");
        }

        private ObjectiveMessage ParseObjective(string data)
        {
            decimal pd = 0;
            var objectiveMessage = new ObjectiveMessage();
            // The header pattern has underscore-separated date digits, two word characters, a
            // time, four digits and two decimal fields, and it only decides whether the distance
            // is looked for.
            var headerRegex = new Regex(@"\d{4}_\d{2}_\d{2} \w{2} \d{2}:\d{2} \d{4} \d{2}[.]\d \d{2}[.]\d{2}");
            var pdRegex = new Regex(@" \d\d[.]\d ");
            var reValues = new Regex("[\\-+ ][ \\d]{2}[.][\\d]{2}.[ \\d]{2}[.]\\d{2}[ \\d]{2}\\d");
            var success = false;
            var matches = headerRegex.Matches(data);
            if (matches.Count > 0)
            {
                // The distance is the first " dd.d " run anywhere in the text, not only in the
                // header, e.g. " 64.5 " trims to 64.5.
                success = decimal.TryParse(pdRegex.Match(data).Value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out pd);
            }
            if (success)
            {
                objectiveMessage.PupillaryDistance = pd;
            }
            else
            {
                // Without a header or a parsable distance the value falls back to 73.
                objectiveMessage.PupillaryDistance = 73;
            }
            // The first value match fills OD and the second fills OS, and later matches are
            // ignored.
            var matches2 = reValues.Matches(data);
            if (matches2.Count > 0)
            {
                // The match is 15 characters, sign included (a blank sign is a space): fields of 6,
                // 6 and 3 characters, e.g. "- 1.25- 0.50 90" gives sphere -1.25, cylinder -0.50,
                // axis 90.
                var odString = matches2[0].Value;
                decimal sphere;
                // Removing spaces joins sign and digits, so "- 1.25" parses as -1.25 and a blank
                // sign gives a positive value; a failed TryParse leaves 0.
                decimal.TryParse(odString.Substring(0, 6).Replace(" ", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out sphere);
                decimal cylinder;
                decimal.TryParse(odString.Substring(6, 6).Replace(" ", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out cylinder);
                int axis;
                int.TryParse(odString.Substring(12, 3).Replace(" ", ""), out axis);
                objectiveMessage.OD = new ObjectiveValue { Sphere = sphere, Cylinder = cylinder, Axis = axis };
            }
            if (matches2.Count > 1)
            {
                // Same offsets as for OD, applied to the second match.
                var osString = matches2[1].Value;
                decimal sphere;
                decimal cylinder;
                decimal.TryParse(osString.Substring(0, 6).Replace(" ", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out sphere);
                decimal.TryParse(osString.Substring(6, 6).Replace(" ", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out cylinder);
                int axis;
                int.TryParse(osString.Substring(12, 3).Replace(" ", ""), out axis);
                objectiveMessage.OS = new ObjectiveValue { Sphere = sphere, Cylinder = cylinder, Axis = axis };
            }
            // Returns null when neither eye matched, so text without a refraction gives no entry.
            if (objectiveMessage.OD == null && objectiveMessage.OS == null)
                return null;
            return objectiveMessage;
        }

        #endregion

        #region Subjective

        private string FormatSubjective(SubjectiveMessage message)
        {
            throw new NotSupportedException("Topcon EXT prototocol is receive only.");
        }

        private SubjectiveMessage ParseSubjective(string data)
        {
            return null;
        }

        #endregion

        #region keratometry

        private string FormatKeratometry(KeratometryMessage message)
        {
            throw new NotSupportedException("Topcon EXT prototocol is receive only.");
        }

        private KeratometryMessage ParseKeratometry(string data)
        {
            var km = new KeratometryMessage();
            // Each match has 26 characters of digits, spaces and dots: radius, dioptre and axis in
            // fields of 5, 5 and 3, twice, e.g. " 7.8543.00180 7.7043.75 90" gives 7.85, 43.00,
            // 180 and 7.70, 43.75, 90.
            var reR = new Regex(@"[\d .]{10}[\d ]{3}[\d .]{10}[\d ]{3}");
            // Any 26-character run of those characters matches, blanks included, and fields that
            // fail to parse stay 0.
            var matches = reR.Matches(data);
            if (matches.Count > 0)
            {
                var odString = matches[0].Value;
                decimal odRadius1, odDioptre1, odRadius2, odDioptre2;
                decimal.TryParse(odString.Substring(0, 5).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out odRadius1);
                decimal.TryParse(odString.Substring(5, 5).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out odDioptre1);
                int odAxis1, odAxis2;
                int.TryParse(odString.Substring(10, 3).Trim(), out odAxis1);
                decimal.TryParse(odString.Substring(13, 5).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out odRadius2);
                decimal.TryParse(odString.Substring(18, 5).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out odDioptre2);
                int.TryParse(odString.Substring(23, 3).Trim(), out odAxis2);
                km.OD = new KeratometryValue
                {
                    Radius1 = odRadius1,
                    Radius2 = odRadius2,
                    Dioptrine1 = odDioptre1,
                    Dioptrine2 = odDioptre2,
                    Axis1 = odAxis1,
                    Axis2 = odAxis2
                };
            }
            // The second match fills OS with the same offsets, and matches after it are ignored.
            if (matches.Count > 1)
            {
                var osString = matches[1].Value;
 
                decimal osRadius1, osDioptre1, osRadius2, osDioptre2;
                decimal.TryParse(osString.Substring(0, 5).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out osRadius1);
                decimal.TryParse(osString.Substring(5, 5).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out osDioptre1);
                int osAxis1, osAxis2;
                int.TryParse(osString.Substring(10, 3).Trim(), out osAxis1);
                decimal.TryParse(osString.Substring(13, 5).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out osRadius2);
                decimal.TryParse(osString.Substring(18, 5).Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out osDioptre2);
                int.TryParse(osString.Substring(23, 3).Trim(), out osAxis2);
                km.OS = new KeratometryValue
                {
                    Radius1 = osRadius1,
                    Radius2 = osRadius2,
                    Dioptrine1 = osDioptre1,
                    Dioptrine2 = osDioptre2,
                    Axis1 = osAxis1,
                    Axis2 = osAxis2
                };
            }
            // As in the objective parser, no match means no keratometry entry in Parse's result.
            if (km.OD == null && km.OS == null)
                return null;
            return km;
        }

        #endregion
    }
}
