/*
 * Reads and writes the Möller-Wedel "New" frame. Here an eye is chosen by a line holding only R or
 * L, rather than by a suffix on each field. ParseSubjective checks for a STX…DATA…ETX frame,
 * splits it on CR LF, and keeps the current eye in a local variable that the following sphere,
 * cylinder, axis and prism lines write to. Format accepts one ObjectiveMessage or GlassesMessage
 * and builds a COMP frame from R and L blocks written by the MoellerWedelHelper ...New methods,
 * followed by a single PD line. Serial settings and send and receive behaviors match the default
 * Möller-Wedel protocol.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Common.Enums;
using Common.Extensions;
using Belvinix.Client.Libs.DeviceOpht.Attributes;
using Belvinix.Client.Libs.DeviceOpht.Behaviors;
using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Enums;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Client.Libs.DeviceOpht.Message.Opht;
using Belvinix.Common.Classes;
using Belvinix.Common.Config.Device;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;

namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.MoellerWedel
{
    /// <summary>
    /// DisplayName reads this Name with inherit set to false, so a subclass without its own
    /// attribute makes First throw.
    /// </summary>
    [Protocol(Name = "Möller-Wedel New", CompatibleWith = Manufacturer.MoellerWedel)]
    public class MoellerWedelNewProtocol : IProtocol
    {
        public ILoggingService LoggingService { get; set; }

        public MoellerWedelNewProtocol()
        {
            LoggingService = BelvinixInject.Get<ILoggingService>();
        }

        public string DisplayName { get { return GetType().GetCustomAttributes(false).OfType<ProtocolAttribute>().First().Name; } }

        public Type Type { get { return GetType(); } }

        /// <summary>
        /// Returns one message or an empty list when no frame is found. It returns null only after
        /// an exception has been logged.
        /// </summary>
        public IEnumerable<DeviceData> Parse(string data)
        {
            try
            {
                return new List<DeviceData>
                {
                    ParseSubjective(data)
                }.Where(x => x != null).ToList();
            }
            catch (Exception e)
            {
                LoggingService.Log(e, LogLevel.Error);

                return null;
            }
        }

        private SubjectiveMessage ParseSubjective(string data)
        {
            var regex = new Regex(AsciiChar.Parse("[STX].+[CR][LF]DATA.+[ETX]"), RegexOptions.Singleline);

            if (regex.IsMatch(data))
            {
                var message = new SubjectiveMessage
                {
                    OD = new SubjectiveValue(),
                    OS = new SubjectiveValue()
                };

                // The same value rules as the default protocol apply, but the names carry no side
                // suffix and there is no visual acuity pattern.
                var sph = new Regex(@"SPH_F\s*:\s(?<sph>[-+]\s?\d{1,2}[.]\d{2})");
                var cyl = new Regex(@"CYL\s*:\s*(?<cyl>[-+ ]\s?\d+[.]\d+)");
                var axs = new Regex(@"AXIS\s*:\s*(?<axs>\d{1,3})");
                var pr = new Regex(@"PRISM\s*:\s*\s?(?<prism>\d+[.]\d+)\s*(?<base>IN|OUT|DOWN|UP)");
                // Unlike the default protocol, the decimal part is optional, so the whole-number
                // "PD   :     64" written by PdNew can be read back.
                var pd = new Regex(@"PD\s*:\s*(?<pd>\d+[.]?\d*)");


                // Empty entries are dropped, so blank lines neither change the current eye nor
                // reach the patterns.
                var arr = data.Split(new[] { AsciiChar.Cr + AsciiChar.Lf }, StringSplitOptions.RemoveEmptyEntries);

                // Holds the eye that the following field lines write to. It stays null until the
                // first R or L line.
                SubjectiveValue v = null;
                foreach (var str in arr)
                {
                    // Only a line that is exactly "R" or "L" switches the eye, and that eye stays
                    // in effect for every later line until the next switch.
                    if (str == "R")
                    {
                        v = message.OD;
                    }
                    else if (str == "L")
                    {
                        v = message.OS;
                    }

                    // Sphere, cylinder, axis and prism lines that come before any R or L line are
                    // skipped.
                    if (v != null && sph.IsMatch(str))
                    {
                        var result = sph.Match(str);

                        var value = result.Groups["sph"].Value;

                        v.Sphere = MoellerWedelHelper.Sph(value);
                    }
                    else if (v != null && cyl.IsMatch(str))
                    {
                        var result = cyl.Match(str);

                        var value = result.Groups["cyl"].Value;

                        v.Cylinder = MoellerWedelHelper.Cyl(value);
                    }
                    else if (v != null && axs.IsMatch(str))
                    {
                        var result = axs.Match(str);

                        var value = result.Groups["axs"].Value;

                        v.Axis = decimal.Parse(value, CultureInfo.InvariantCulture);
                    }
                    else if (v != null && pr.IsMatch(str))
                    {
                        var result = pr.Match(str);

                        var prism = result.Groups["prism"].Value;
                        var @base = result.Groups["base"].Value;

                        // As in the default protocol, an IN or OUT base is stored as horizontal and
                        // a DOWN or UP base as vertical, for either eye.
                        if (@base == "IN" || @base == "OUT")
                        {
                            v.PrismH = decimal.Parse(prism, CultureInfo.InvariantCulture);
                            v.PrismHBase = @base.Substring(0, 1).ToUpper()[0];
                        }
                        else
                        {
                            v.PrismV = decimal.Parse(prism, CultureInfo.InvariantCulture);
                            v.PrismVBase = @base.Substring(0, 1).ToUpper()[0];
                        }
                    }
                    else if (pd.IsMatch(str))
                    {
                        var result = pd.Match(str);

                        var value = result.Groups["pd"].Value;

                        message.PupillaryDistance = decimal.Parse(value, CultureInfo.InvariantCulture);
                    }
                }

                return message;
            }

            return null;
        }

        public string Format(params DeviceData[] d)
        {
            // Same shell layout as the default protocol, but with COMP as the first token.
            var frameLines = new List<string> { "[STX]COMP", "DATA", "CO", "{0}", "[ETX]" };

            if (d.Length > 1)
            {
                throw new InvalidOperationException("Only one data point can be sent with the {0} protocol.".F(DisplayName));
            }

            var data = d.Single();

            var shell = AsciiChar.Parse(string.Join("[CR][LF]", frameLines));

            if (data is ObjectiveMessage)
            {
                return FormatObjective((data as ObjectiveMessage), shell);
            }

            if (data is GlassesMessage)
            {
                return FormatGlasses((data as GlassesMessage), shell);
            }

            throw new InvalidOperationException("{0} is not supported by the {1} protocol.".F(data.GetType().Name, DisplayName));
        }

        /// <summary>
        /// Writes an R block and an L block of sphere, cylinder and axis lines, then the PD line.
        /// Missing per-eye values are sent as 0, so a sphere of 0.5 becomes "SPH_F: + 0.50".
        /// </summary>
        private string FormatGlasses(GlassesMessage data, string shell)
        {
            var od = new[]
            {
                "R",
                MoellerWedelHelper.SphNew(data.OD.Sphere ?? 0),
                MoellerWedelHelper.CylNew(data.OD.Cylinder ?? 0),
                MoellerWedelHelper.AxsNew(data.OD.Axis ?? 0)
            };

            var os = new[]
            {
                "L",
                MoellerWedelHelper.SphNew(data.OS.Sphere ?? 0),
                MoellerWedelHelper.CylNew(data.OS.Cylinder ?? 0),
                MoellerWedelHelper.AxsNew(data.OS.Axis ?? 0)
            };

            // The PD line has no BOTH header in this format and is written as a whole number by
            // PdNew.
            var oc = new[] { MoellerWedelHelper.PdNew(data.PupillaryDistance) };

            var rightEyeBlock = string.Join(AsciiChar.Parse("[CR][LF]"), od);
            var leftEyeBlock = string.Join(AsciiChar.Parse("[CR][LF]"), os);
            var opSysData = string.Join(AsciiChar.Parse("[CR][LF]"), oc);
            var dataStr = string.Join(AsciiChar.Parse("[CR][LF]"), new[] { rightEyeBlock, leftEyeBlock, opSysData });

            return shell.F(dataStr);
        }

        /// <summary>
        /// Adds fixed zero lines for SPH_N, PRISM and ACC around the measured values. Their spacing
        /// follows the JoinNew layout of a 5-character name plus a 7-character value.
        /// </summary>
        private string FormatObjective(ObjectiveMessage data, string shell)
        {
            var od = new[]
            {
                "R",
                MoellerWedelHelper.SphNew(data.OD.Sphere ?? 0),
                "SPH_N: + 0.00",
                MoellerWedelHelper.CylNew(data.OD.Cylinder ?? 0),
                MoellerWedelHelper.AxsNew(data.OD.Axis ?? 0),
                "PRISM:   0.00",
                "ACC  :   0.00"
            };

            var os = new[]
            {
                "L",
                MoellerWedelHelper.SphNew(data.OS.Sphere ?? 0),
                "SPH_N: + 0.00",
                MoellerWedelHelper.CylNew(data.OS.Cylinder ?? 0),
                MoellerWedelHelper.AxsNew(data.OS.Axis ?? 0),
                "PRISM:   0.00",
                "ACC  :   0.00"
            };

            var oc = new[] { MoellerWedelHelper.PdNew(data.PupillaryDistance) };

            var rightEyeBlock = string.Join(AsciiChar.Parse("[CR][LF]"), od);
            var leftEyeBlock = string.Join(AsciiChar.Parse("[CR][LF]"), os);
            var opSysData = string.Join(AsciiChar.Parse("[CR][LF]"), oc);
            var dataStr = string.Join(AsciiChar.Parse("[CR][LF]"), new[] { rightEyeBlock, leftEyeBlock, opSysData });

            return shell.F(dataStr);
        }

        /// <summary>
        /// Same as the default protocol: ASCII at 2400 baud, 8 data bits, no parity, two stop bits,
        /// RTS plus XOn/XOff handshaking.
        /// </summary>
        public SerialSetting GetDefaultProtocolSettings()
        {
            return new SerialSetting
            {
                Encoding = Encoding.ASCII,
                BaudRate = 2400,
                DataBits = 8,
                Handshake = Handshake.RequestToSendXOnXOff,
                Parity = Parity.None,
                StopBits = StopBits.Two
            };
        }

        /// <summary>
        /// A new behavior object is created each time the property is read.
        /// </summary>
        public ISendBehavior SendBehavior { get { return new DefaultSendBehavior(); } }

        /// <summary>
        /// Incoming data is answered with the ACK control character.
        /// </summary>
        public IReceiveBehavior ReceiveBehavior { get { return new AckReceiveBehavior(AsciiChar.Ack); } }
    }
}
