/*
 * Turns the text a Möller-Wedel device sends into a SubjectiveMessage, and turns ObjectiveMessage
 * or GlassesMessage values into a text frame the device can read. Parse first checks that the
 * input holds a STX…DATA…ETX frame. It then splits the frame on CR LF and matches each line
 * against a set of per-field patterns, using the line's _R or _L suffix to choose the eye. Format
 * accepts exactly one data point, builds a CR LF joined shell, and fills it with per-eye blocks
 * whose lines come from MoellerWedelHelper. The helper pads each line the same way the parse
 * patterns expect, so a value that is formatted can be read back.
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
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;

namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.MoellerWedel
{
    /// <summary>
    /// DisplayName reads this Name. The attribute list is read with inherit set to false, so any
    /// subclass needs its own ProtocolAttribute or DisplayName throws from First.
    /// </summary>
    [Protocol(Name = "Möller-Wedel Default", CompatibleWith = Manufacturer.MoellerWedel)]
    public class MoellerWedelDefaultProtocol : IProtocol
    {
        /// <summary>
        /// Resolved from the container in the constructor and used only by Parse's catch block. The
        /// public setter lets a caller swap in another logger.
        /// </summary>
        public ILoggingService LoggingService { get; set; }

        public MoellerWedelDefaultProtocol()
        {
            LoggingService = BelvinixInject.Get<ILoggingService>();
        }

        public string DisplayName { get { return GetType().GetCustomAttributes(false).OfType<ProtocolAttribute>().First().Name; } }

        public Type Type { get { return GetType(); } }

        /// <summary>
        /// Returns a list with one message, or an empty list when no frame is found. It returns
        /// null only when parsing throws, after logging the exception, so null means an error and
        /// empty means no data.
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
            // Singleline lets ".+" span the CR LF pairs, so the whole multi-line frame is checked
            // in one match before any field is read.
            var regex = new Regex(AsciiChar.Parse("[STX].+[CR][LF]DATA.+[ETX]"), RegexOptions.Singleline);

            if (regex.IsMatch(data))
            {
                var message = new SubjectiveMessage
                {
                    OD = new SubjectiveValue(),
                    OS = new SubjectiveValue()
                };

                // The sign is required and exactly one whitespace must follow the colon. The value
                // needs one or two integer digits and exactly two decimals, so "SPH_F_R: - 1.25"
                // matches but "SPH_F_R:-1.25" does not.
                var sph = new Regex(@"SPH_F_(?<side>[RL])\s*:\s(?<sph>[-+]\s?\d{1,2}[.]\d{2})");
                // A space is also accepted where the sign would be, so an unsigned cylinder such
                // as "CYL_L :  0.50" still matches.
                var cyl = new Regex(@"CYL_(?<side>[RL])\s*:\s*(?<cyl>[-+ ]\s?\d+[.]\d+)");
                var axs = new Regex(@"AXIS_(?<side>[RL])\s*:\s*(?<axs>\d{1,3})");
                var va = new Regex(@"VIS_C_(?<side>[RL])\s*:\s*(?<va>\d+[.]\d+)");
                // The prism amount is unsigned; its direction comes only from the base word
                // captured after it.
                var pr = new Regex(@"PRISM_(?<side>[RL])\s*:\s*\s?(?<prism>\d+[.]\d+)\s*(?<base>IN|OUT|DOWN|UP)");
                var pd = new Regex(@"PD_G\s*:\s*(?<pd>\d+[.]\d+)");


                // Empty entries are dropped, so a blank line between fields is skipped rather than
                // tested against the patterns.
                var arr = data.Split(new[] { AsciiChar.Cr + AsciiChar.Lf }, StringSplitOptions.RemoveEmptyEntries);

                // The patterns are tested in a fixed order and only the first match on a line is
                // used. If a field appears twice for the same eye, the later line overwrites the
                // earlier value.
                foreach (var str in arr)
                {
                    if (sph.IsMatch(str))
                    {
                        var match = sph.Match(str);

                        var value = match.Groups["sph"].Value;

                        // Any side other than R, compared without regard to case, goes to OS.
                        var v = match.Groups["side"].Value.ToLower() == "r" ? message.OD : message.OS;
                        // For "SPH_F_R: - 1.25" the group is "- 1.25". The helper removes the
                        // space and gives -1.25.
                        v.Sphere = MoellerWedelHelper.Sph(value);
                    }
                    else if (cyl.IsMatch(str))
                    {
                        var match = cyl.Match(str);

                        var value = match.Groups["cyl"].Value;

                        var v = match.Groups["side"].Value.ToLower() == "r" ? message.OD : message.OS;
                        v.Cylinder = MoellerWedelHelper.Cyl(value);
                    }
                    else if (axs.IsMatch(str))
                    {
                        var match = axs.Match(str);

                        var value = match.Groups["axs"].Value;

                        var v = match.Groups["side"].Value.ToLower() == "r" ? message.OD : message.OS;
                        // The pattern allows at most three digits, so this parse cannot fail on
                        // format.
                        v.Axis = decimal.Parse(value, CultureInfo.InvariantCulture);
                    }
                    else if (va.IsMatch(str))
                    {
                        var match = va.Match(str);

                        var value = match.Groups["va"].Value;

                        var v = match.Groups["side"].Value.ToLower() == "r" ? message.OD : message.OS;
                        v.VisualAcuity = decimal.Parse(value, CultureInfo.InvariantCulture);
                    }
                    else if (pr.IsMatch(str))
                    {
                        var match = pr.Match(str);

                        var prism = match.Groups["prism"].Value;
                        var side = match.Groups["side"].Value;
                        var @base = match.Groups["base"].Value;

                        var v = side.ToLower() == "r" ? message.OD : message.OS;

                        // An IN or OUT base is stored as horizontal and a DOWN or UP base as
                        // vertical, for either eye.
                        if (@base == "IN" || @base == "OUT")
                        {
                            v.PrismH = decimal.Parse(prism, CultureInfo.InvariantCulture);
                            // Only the first letter of the base is kept: IN gives 'I', OUT gives
                            // 'O', and in the other branch DOWN gives 'D' and UP gives 'U'.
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
                        var match = pd.Match(str);

                        var value = match.Groups["pd"].Value;

                        // The pupillary distance belongs to the message, not to an eye, so the
                        // line has no side suffix.
                        message.PupillaryDistance = decimal.Parse(value, CultureInfo.InvariantCulture);
                    }
                }

                return message;
            }

            // Returning null here is what makes Parse hand back an empty list.
            return null;
        }

        /// <summary>
        /// Exactly one data point is accepted. More than one throws here. An empty array throws
        /// from Single, and a null array throws at the Length check.
        /// </summary>
        public string Format(params DeviceData[] d)
        {
            var frameLines = new List<string> { "[STX]LUNAPLUS", "DATA", "CO", "{0}", "[ETX]" };

            if (d.Length > 1)
            {
                throw new InvalidOperationException("Only one data point can be sent with the {0} protocol.".F(DisplayName));
            }

            var data = d.Single();

            // The bracketed tokens are joined with "[CR][LF]" first, so a single AsciiChar.Parse
            // call handles the frame start, the line breaks and the frame end together.
            var shell = AsciiChar.Parse(string.Join("[CR][LF]", frameLines));

            // ObjectiveMessage is checked before GlassesMessage. Any other type falls through to
            // the exception below.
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
        /// Builds a RIGHT block, a LEFT block and a BOTH block, each line joined by CR LF. Missing
        /// sphere, cylinder or axis values are sent as 0. For example, a right sphere of -1.25
        /// becomes "SPH_F_R: - 1.25".
        /// </summary>
        private string FormatGlasses(GlassesMessage data, string shell)
        {
            var od = new[]
            {
                "RIGHT",
                MoellerWedelHelper.Sph(data.OD.Sphere ?? 0, SideType.Right),
                MoellerWedelHelper.Cyl(data.OD.Cylinder ?? 0, SideType.Right),
                MoellerWedelHelper.Axs(data.OD.Axis ?? 0, SideType.Right)
            };

            var os = new[]
            {
                "LEFT",
                MoellerWedelHelper.Sph(data.OS.Sphere ?? 0, SideType.Left),
                MoellerWedelHelper.Cyl(data.OS.Cylinder ?? 0, SideType.Left),
                MoellerWedelHelper.Axs(data.OS.Axis ?? 0, SideType.Left)
            };

            // The pupillary distance is passed straight through with no null fallback, and it is
            // formatted with two decimals.
            var oc = new[] { "BOTH", MoellerWedelHelper.Pd(data.PupillaryDistance) };

            var rightEyeBlock = string.Join(AsciiChar.Parse("[CR][LF]"), od);
            var leftEyeBlock = string.Join(AsciiChar.Parse("[CR][LF]"), os);
            var opSysData = string.Join(AsciiChar.Parse("[CR][LF]"), oc);
            var dataStr = string.Join(AsciiChar.Parse("[CR][LF]"), new[] { rightEyeBlock, leftEyeBlock, opSysData });

            return shell.F(dataStr);
        }

        /// <summary>
        /// Produces exactly the same layout as FormatGlasses, so an objective value and a glasses
        /// value give identical frames.
        /// </summary>
        private string FormatObjective(ObjectiveMessage data, string shell)
        {
            var od = new[]
            {
                "RIGHT",
                MoellerWedelHelper.Sph(data.OD.Sphere ?? 0, SideType.Right),
                MoellerWedelHelper.Cyl(data.OD.Cylinder ?? 0, SideType.Right),
                MoellerWedelHelper.Axs(data.OD.Axis ?? 0, SideType.Right)
            };

            var os = new[]
            {
                "LEFT",
                MoellerWedelHelper.Sph(data.OS.Sphere ?? 0, SideType.Left),
                MoellerWedelHelper.Cyl(data.OS.Cylinder ?? 0, SideType.Left),
                MoellerWedelHelper.Axs(data.OS.Axis ?? 0, SideType.Left)
            };

            var oc = new[] { "BOTH", MoellerWedelHelper.Pd(data.PupillaryDistance) };

            var rightEyeBlock = string.Join(AsciiChar.Parse("[CR][LF]"), od);
            var leftEyeBlock = string.Join(AsciiChar.Parse("[CR][LF]"), os);
            var opSysData = string.Join(AsciiChar.Parse("[CR][LF]"), oc);
            var dataStr = string.Join(AsciiChar.Parse("[CR][LF]"), new[] { rightEyeBlock, leftEyeBlock, opSysData });

            return shell.F(dataStr);
        }

        /// <summary>
        /// 2400 baud, 8 data bits, no parity and two stop bits, with ASCII text and both RTS and
        /// XOn/XOff handshaking.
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
