/*
 * Turns Nidek NCP10 serial text into device messages and encodes outgoing messages for the same
 * device. Parse runs one parser per message kind over the whole input and keeps the non-null
 * results. Only the objective (DRM block) and keratometry (DKM block) parsers build messages; the
 * glasses and subjective parsers return null. Format accepts exactly one non-null message and
 * hands it, by type, to a new NidekProtocol. NidekHelper holds the fixed-width field parsers and
 * formatters used on both paths. The serial defaults and the send and receive behaviors are plain
 * properties, and each behavior property builds a new object on every read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Belvinix.Common.Config.Device;
using Common.Enums;
using Common.Extensions;
using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Behaviors;
using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Enums;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Client.Libs.DeviceOpht.Message.Opht;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon;
using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;

namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Nidek
{
    /// <summary>
    ///     Represents the Nidek NCP10 protocol.
    /// </summary>
    [Protocol(Name = "NCP10", CompatibleWith = Manufacturer.Nidek)]
    public class Ncp10Protocol : IProtocol
    {
        /// <summary>
        ///     Gets or sets the logging service.
        /// </summary>
        public ILoggingService LoggingService { get; set; }

        public Ncp10Protocol()
        {
            // Parse's catch block logs through this service, so it must be resolved before Parse
            // runs.
            LoggingService = BelvinixInject.Get<ILoggingService>();
        }

        /// <summary>
        /// First throws if the Protocol attribute is removed from the class.
        /// </summary>
        public string DisplayName => GetType().GetCustomAttributes(false).OfType<ProtocolAttribute>().First().Name;

        public Type Type => GetType();

        public IEnumerable<DeviceData> Parse(string data)
        {
            // Empty input yields an empty list because neither block pattern matches. Null input
            // or any parse error, such as a short line or a zero radius, is logged and returns
            // null rather than a list, so callers must handle null.
            try {
                // Parse each result by itself.
                return new List<DeviceData> {ParseGlasses(data), ParseObjective(data), ParseSubjective(data),ParseKeratometry(data)}
                        .Where(x => x != null).ToList();
            }
            catch(Exception ex) {
                LoggingService.Log(ex);
                return null;
            }
        }
        
        private GlassesMessage ParseGlasses(string data)
        {
            return null;
        }
        private ObjectiveMessage ParseObjective(string data)
        {
            // The greedy ".+" with Singleline runs from the Soh marker and "DRM" to the last Eot
            // in the input, across line breaks, so there is at most one match and Matches[0] is
            // that match.
            var objectReg = new Regex(AsciiChar.Soh + "DRM" + ".+" + AsciiChar.Eot, RegexOptions.Singleline);
            if (objectReg.IsMatch(data)) {
                // The block is split on the first character of AsciiChar.Cr, which gives one
                // record per line.
                var strings = objectReg.Matches(data)[0].ToString().Split(AsciiChar.Cr.ToCharArray()[0]);
                var directMessage = new ObjectiveMessage() {OD = new ObjectiveValue(), OS = new ObjectiveValue()};
                foreach (var s in strings) {
                    if (s.StartsWith("OR")||s.StartsWith("OL")) {
                        // The record layout is fixed: a two-character tag, sphere in columns 2 to
                        // 7, cylinder in 8 to 13 and axis in 14 to 16. For example, "OR- 1.25-
                        // 0.50180" gives -1.25, -0.50 and 180. A line shorter than 17 characters
                        // makes Substring throw, and Parse then returns null.
                        var sphereText = s.Substring(2,6);                        
                        var cylinderText = s.Substring(8,6);
                        var axisText = s.Substring(14, 3);                        
                        var sph = NidekHelper.Sph6(sphereText);                        
                        // Cylinder uses the same six-character signed layout as sphere, so it is
                        // read with the sphere parser.
                        var cyl = NidekHelper.Sph6(cylinderText);
                        var axis = NidekHelper.Axs3(axisText);
                        
                        // The second character picks the eye: 'R' fills OD and anything else fills
                        // OS. A later line for the same eye overwrites an earlier one.
                        var eye = s[1] == 'R' ? directMessage.OD : directMessage.OS;
                        eye.Sphere = sph;
                        eye.Cylinder = cyl;
                        eye.Axis = axis;
                    }
                    if (s.StartsWith("PD")) {
                        string pdText = s.Substring(2, 2);
                        
                        // The PD is the two characters after the tag, so "PD62" gives 62. Text
                        // that does not parse falls back to 63.
                        directMessage.PupillaryDistance = NidekHelper.Pd2(pdText) ?? 63.0m;
                    }
                }
                // An explicit "PD00" parses to 0 and is replaced by the same 63 default here.
                if (directMessage.PupillaryDistance == 0m) {
                    directMessage.PupillaryDistance = 63.0m;
                }
                return directMessage;
            }

            return null;
        }

        private SubjectiveMessage ParseSubjective(string data)
        {
            return null;
        }

        private KeratometryMessage ParseKeratometry(string data)
        {
            // Same greedy Soh-to-last-Eot match as the objective parser, but for the "DKM" block.
            var objectReg = new Regex(AsciiChar.Soh + "DKM" + ".+" + AsciiChar.Eot, RegexOptions.Singleline);
            if (objectReg.IsMatch(data)) {
                // The block is cut at every separator in AsciiChar.All, and empty pieces are
                // dropped.
                var strings = objectReg.Matches(data)[0].ToString()
                    .Split(AsciiChar.All, StringSplitOptions.RemoveEmptyEntries);
                var directMessage = new KeratometryMessage()
                    {OD = new KeratometryValue(), OS = new KeratometryValue()};
                // The pattern is unanchored and finds, anywhere in a line, two radii of form
                // dd.dd, a three-digit axis, then a further dd.dd field.
                var regex = new Regex(@"(?<r1>\d{2}[.]\d{2})(?<r2>\d{2}[.]\d{2})(?<axis1>\d{3})(?<avg>\d{2}[.]\d{2})");
                // Each radius is converted to dioptres by dividing this number by it and rounding
                // to two places. For example, 332.10 / 7.80 = 42.58 and 332.10 / 7.65 = 43.41.
                var index = 332.10m;
                foreach (var s in strings) {
                    if (regex.IsMatch(s)) {
                        var match = regex.Match(s);
                        var radius1 = match.Groups["r1"].Value;
                        var radius1Value = NidekHelper.Rad5(radius1);
                        var radius2 = match.Groups["r2"].Value;
                        var radius2Value = NidekHelper.Rad5(radius2);
                        var axis1Text = match.Groups["axis1"].Value;
                        var axis1 = NidekHelper.Axs3(axis1Text);
                     

                        // A line is stored only when both radii and the axis parse. A radius of
                        // "00.00" makes the division throw, and Parse then returns null.
                        if (radius1Value.HasValue && radius2Value.HasValue && axis1.HasValue) {
                            var dioptre1 = Math.Round(index / radius1Value.Value, 2);
                            var dioptre2 = Math.Round(index / radius2Value.Value, 2);
                            
                            // workout axis2
                            var newdata = axis1 + 90;                            
                            // The second axis is the first one turned 90 degrees and wrapped below
                            // 180. For example, 30 gives 120, and 90 gives 180 % 180 = 0.
                            var axis2 = newdata % 180;

                            // Lines starting with "R" go to OD; every other matching line,
                            // including one with no eye letter, goes to OS.
                            if (s.StartsWith("R")) {
                                directMessage.OD.Radius1 = radius1Value.Value;
                                directMessage.OD.Radius2 = radius2Value.Value;
                                directMessage.OD.Dioptrine1 = dioptre1;
                                directMessage.OD.Dioptrine2 = dioptre2;
                                directMessage.OD.Axis1 = axis1.Value;
                                directMessage.OD.Axis2 = (int) axis2;
                            }
                            else {
                                directMessage.OS.Radius1 = radius1Value.Value;
                                directMessage.OS.Radius2 = radius2Value.Value;
                                directMessage.OS.Dioptrine1 = dioptre1;
                                directMessage.OS.Dioptrine2 = dioptre2;
                                directMessage.OS.Axis1 = axis1.Value;
                                directMessage.OS.Axis2 = (int) axis2;
                            }
                        }
                    }
                }
                // A DKM block with no matching line still returns a message with both eyes left at
                // their initial values.
                return directMessage;
            }
            return null;
        }

        /// <summary>
        ///     Encodes messages
        /// </summary>
        /// <param name="data">The data to encode.</param>
        /// <returns>The data formatted by the Nidek protocol.</returns>
        public string Format(params DeviceData[] data)
        {
            if (data == null) {
                throw new ArgumentNullException("data");
            }

            // The message count is checked before Single, so Single never throws here.
            if (data.Length != 1) {
                throw new InvalidOperationException("The Topcon New Protocol can only handle one message at the time.");
            }

            var message = data.Single();
            if (message == null) {
                throw new InvalidOperationException("Topcon New Protocol: Can't format null.");
            }

            // Type checks run in this order, so a message matching more than one type is formatted
            // by the first branch.
            if (message is ObjectiveMessage) {
                return FormatObjective(message as ObjectiveMessage);
            }

            if (message is SubjectiveMessage) {
                return FormatSubjective(message as SubjectiveMessage);
            }

            if (message is GlassesMessage) {
                return FormatGlasses(message as GlassesMessage);
            }

            if (message is KeratometryMessage)
            {
                return FormatKeratometry(message as KeratometryMessage);
            }
            // Any other message type throws, and the message names its runtime type.
            throw new InvalidOperationException("{0} is not supported by the Topcon New Protocol.".F(message.GetType().Name));
        }

        private string FormatGlasses(GlassesMessage message)
        {
            // Each Format method here delegates to a new NidekProtocol, so NCP10 output is the
            // same as that protocol's encoding.
            return new NidekProtocol().Format(message);
        }


        private string FormatObjective(ObjectiveMessage message)
        {
            return new NidekProtocol().Format(message);
        }

        private string FormatSubjective(SubjectiveMessage message)
        {
            return new NidekProtocol().Format(message);
        }

        private string FormatKeratometry(KeratometryMessage message)
        {
            return new NidekProtocol().Format(message);
        }

        /// <summary>
        ///     Gets the default protocol settings, the specified port settings is merged with these.
        /// </summary>
        /// <returns>The serial port settings.</returns>
        public SerialSetting GetDefaultProtocolSettings()
        {
            // Handshake.RequestToSendXOnXOff turns on both RTS/CTS hardware flow control and
            // XON/XOFF software flow control.
            return new SerialSetting
            {
                BaudRate = 9600,
                DataBits = 8,
                Encoding = Encoding.ASCII,
                Handshake = Handshake.RequestToSendXOnXOff,
                Parity = Parity.Odd,
                StopBits = StopBits.One
            };
        }

        /// <summary>
        ///     Gets the send behavior.
        /// </summary>
        public ISendBehavior SendBehavior => new NidekCommandSendBehavior();

        /// <summary>
        ///     Gets the receive behavior.
        /// </summary>
        public IReceiveBehavior ReceiveBehavior => new DefaultReceiveBehavior();
    }

    /// <summary>
    /// Each field has a pair of methods: the decimal? or int? overload writes a fixed-width field,
    /// using blanks for null, and the string overload reads that field back, returning null when it
    /// can't parse it.
    /// </summary>
    public static class NidekHelper
    {
        /// <summary>Sphere formatter for the Nidek protocols.</summary>
        /// <param name="value">The Sphere value as a nullable decimal.</param>
        /// <returns>Sphere formatted as a string.</returns>
        public static string Sph6(decimal? value)
        {
            if (!value.HasValue) {
                // Six spaces keep the field width when there is no value.
                return "      ";
            }

            // Zero is written without a sign. Decimal negative zero equals 0, so it also takes
            // this branch.
            if (value == 0 || value == -0)
            {
                return "  0.00";
            }
            // The sign is written separately and the magnitude is padded to five characters, so
            // -1.25 becomes "- 1.25" and 12.5 becomes "+12.50".
            return (value < 0 ? "-{0}" : "+{0}").F(string.Format(CultureInfo.InvariantCulture, "{0:0.00}", value).Replace("-", "").PadLeft(5));
        }

        /// <summary>Sphere parser for the Nidek protocols.</summary>
        /// <param name="data">The data to parse.</param>
        /// <returns>An optional Sphere.</returns>
        public static decimal? Sph6(string data)
        {
            // Removing '+' and spaces turns "+ 1.25" into "1.25" and "- 1.25" into "-1.25". A
            // blank field becomes empty, fails TryParse and returns null.
            data = data.Replace('+', ' ').Replace(" ", "").Trim();
            decimal d;
            return decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? (decimal?)d : null;
        }

        public static string Axs3(int? value)
        {
            if (!value.HasValue) {
                return "   ";
            }

            // The axis is right-aligned in three characters, so 5 becomes "  5".
            return string.Format(CultureInfo.InvariantCulture, "{0:0}", value).PadLeft(3);
        }

        public static int? Axs3(string data)
        {
            // A blank field becomes empty here and parses to null.
            data = data.Replace('+', ' ').Replace(" ", "");

            int d;
            return int.TryParse(data, out d) ? (int?)d : null;
        }

        /// <summary>Pupillary distance.</summary>
        /// <param name="value">The value of 0 to 199 mm</param>
        /// <returns>The formatted PD.</returns>
        public static string Pd4(decimal? value)
        {
            const int MINIMUM_PD = 5;
            const int DEFAULT_PD = 64;

            if (!value.HasValue) {
                return "    ";
            }

            // Values below 5 mm, including 0, are replaced with the 64 mm default before
            // formatting.
            if (value < MINIMUM_PD) {
                value = DEFAULT_PD;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", value).PadLeft(4);
        }

        public static decimal? Pd4(string data)
        {
            data = data.Replace('+', ' ').Replace(" ", "");
            decimal d;
            return decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? (decimal?)d : null;
        }

        public static string Pd2(decimal? value)
        {
            const int MINIMUM_PD = 5;
            const int DEFAULT_PD = 64;

            if (!value.HasValue)
            {
                return "  ";
            }

            // The same rule as Pd4: values below 5 become 64, so 3 is written as "64".
            if (value < MINIMUM_PD)
            {
                value = DEFAULT_PD;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0:0}", value).PadLeft(2);
        }

        public static decimal? Pd2(string data)
        {
            // Spaces are removed first, so a left-padded " 6" parses as 6.
            data = data.Replace('+', ' ').Replace(" ", "");
            decimal d;
            return decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? (decimal?)d : null;
        }
        /// <summary>Visual acuity with 5 decimals.</summary>
        /// <param name="value">The optional VA value.</param>
        /// <returns></returns>
        public static string Va5(decimal? value)
        {
            // A missing value and one whose GetLower result is zero are both written as "<0.05".
            if (!value.HasValue) {
                return "<0.05";
            }

            value = value.Value.GetLower();
            string returnValue;
            if (value == 0) {
                return "<0.05";
            }
            // This interpolation uses the current culture, unlike the invariant formatting in the
            // other helpers.
            returnValue = $"{value:0.00}";

            return " " + returnValue;
        }

        public static decimal? Va5(string data)
        {
            // Any '<', '>' or '-' makes the field a special value of 0, which Va5(decimal?) writes
            // back as "<0.05".
            if (data.Contains('>') || data.Contains('<') || data.Contains('-')) {
                // Special value.
                return 0;
            }

            data = data.Trim();
            decimal d;
            return decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? (decimal?)d : null;
        }

        /// <summary>Addition with 6 decimals with a sign in front.</summary>
        /// <param name="value">The value.</param>
        /// <returns>The formatted decimal value.</returns>
        public static string Add6(decimal? value)
        {
            // Addition uses the same signed six-character layout as sphere.
            return Sph6(value);
        }

        public static decimal? Add6(string data)
        {
            return Sph6(data);
        }

        /// <summary>Radius with 5 decimals.</summary>
        /// <param name="value">The optional Radius value.</param>
        /// <returns></returns>
        public static string Rad5(decimal? value)
        {
            if (!value.HasValue) {
                return "     ";
            }
            // For example, 7.8 becomes "7.80" and is padded to " 7.80".
            return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", value).PadLeft(5);
        }

        public static decimal? Rad5(string data)
        {
            // Only spaces are removed, so "07.80" parses to 7.80. A '+' sign is left in place for
            // TryParse to handle.
            data = data.Replace(" ", "");
            decimal d;
            return decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? (decimal?)d : null;
        }
    }
}
