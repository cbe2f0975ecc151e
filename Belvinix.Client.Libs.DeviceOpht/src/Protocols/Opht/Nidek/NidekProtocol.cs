/*
 * Turns Nidek device text into ophthalmic messages and builds outgoing frames for two of those
 * message types. Parse runs four independent regex parsers over the same input string and keeps
 * the non-null messages they return. Each parser takes only its first regex match, splits it at CR
 * and reads fixed-width fields through NidekHelper, choosing the record by its leading letters and
 * the eye by the following character, where 'R' means OD and anything else OS. Format accepts
 * exactly one message and dispatches on its runtime type. The class also supplies default serial
 * settings and fresh send and receive behavior objects.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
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

namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Nidek
{
    [Protocol(Name = "NIDEK", CompatibleWith = Manufacturer.Nidek)]
    public class NidekProtocol : IProtocol
    {
        /// <summary>
        /// Read by reflection from the class's own ProtocolAttribute, so it yields "NIDEK". First()
        /// throws if that attribute is ever removed.
        /// </summary>
        public string DisplayName
        {
            get { return this.GetType().GetCustomAttributes(false).OfType<ProtocolAttribute>().First().Name; }
        }

        public Type Type
        {
            get { return GetType(); }
        }
        public ILoggingService LoggingService { get; set; }

        /// <summary>
        /// Every parser and the catch block in Parse log through this service, so it must be
        /// non-null whenever Parse runs.
        /// </summary>
        public NidekProtocol()
        {
            LoggingService = BelvinixInject.Get<ILoggingService>();
        }

        /// <summary>
        /// Each parser sees the whole string, so one input holding several frames can yield up to
        /// four messages, in the order glasses, objective, subjective, keratometry. With no match
        /// at all the result is an empty list. An exception in any parser, such as a line too short
        /// for Substring, discards every result and returns null instead.
        /// </summary>
        public IEnumerable<DeviceData> Parse(string data)
        {
            try
            {
                return new List<DeviceData>
                {
                    ParseGlasses(data),
                    ParseObjective(data),
                    ParseSubjective(data),
                    ParseKeratometry(data)
                }.Where(x => x != null).ToList();
            }
            catch (Exception ex)
            {
                LoggingService.Log(ex, LogLevel.Error);
            }
            return null;
        }

        private GlassesMessage ParseGlasses(string data)
        {
            // Singleline lets ".+?" span the CR-separated lines between STX and EOT; being lazy,
            // it stops at the first EOT after the tag.
            Regex regex = new Regex(AsciiChar.Stx + "@LM.+?" + AsciiChar.Eot, RegexOptions.Singleline);

            if (regex.IsMatch(data))
            {
                LoggingService.Log("[NidekProtocol] Data matches glasses.", LogLevel.Debug);
                // The match runs from the STX up to and including the first EOT after the tag.
                // Only that first glasses frame is read, even if more follow.
                string[] tokens = regex.Matches(data)[0].ToString().Split(AsciiChar.Cr[0]);
                GlassesMessage result = new GlassesMessage {OD = new GlassesValue(), OS = new GlassesValue()};

                foreach (string token in tokens)
                {
                    // Every token loses its first character before the prefix checks, which
                    // removes the STX from the first token. An empty token, as from two adjacent
                    // CRs, throws here and aborts Parse.
                    string line = token.Substring(1);
                    // Lens lines need at least 17 characters: eye at index 1, sphere at columns
                    // 2-7, cylinder at 8-13 and axis at 14-16. For example, " R-01.25-00.50180"
                    // splits into "-01.25", "-00.50" and "180".
                    if (line.StartsWith(" "))
                    {
                        string s, c;
                        s = line.Substring(2, 6);
                        c = line.Substring(8, 6);
                        string a = line.Substring(14, 3);

                        decimal? sphere = NidekHelper.Sph6(s);
                        decimal? cyl = NidekHelper.Sph6(c);
                        int? axs = NidekHelper.Axs3(a);

                        GlassesValue eye = (line[1] == 'R') ? result.OD : result.OS;

                        eye.Sphere = sphere;
                        eye.Cylinder = cyl;
                        eye.Axis = axs;
                    }

                    // Addition lines reuse the sphere reader on columns 2-7. The eye character is
                    // again index 1.
                    if (line.StartsWith("A"))
                    {
                        decimal? addition = NidekHelper.Sph6(line.Substring(2, 6));
                        GlassesValue eye = (line[1] == 'R') ? result.OD : result.OS;
                        eye.Addition = addition;
                    }

                    // PD occupies columns 2-5 and is read with Pd2. When it can't be parsed, the
                    // fallback is 63.0.
                    if (line.StartsWith("PD"))
                    {
                        string s = line.Substring(2, 4);
                        result.PupillaryDistance = NidekHelper.Pd2(s) ?? 63.0m;
                    }
                }
                
                // A PD that parsed to exactly zero gets the same 63.0 fallback.
                if (result.PupillaryDistance == 0.0m)
                {
                    result.PupillaryDistance = 63.0m;
                }

                return result;
            }
            return null;
        }

        private ObjectiveMessage ParseObjective(string data)
        {
            // Both placeholders are EOT, so this matches a DRM/@RM or DAR/@AR tag followed by
            // non-EOT text up to the first EOT. The leading ".*" means the matched text may start
            // anywhere before the tag. The D or @ is required: without it the "AR" addition lines
            // of glasses and subjective data would match as well.
            Regex regex = new Regex(string.Format(@".*[D@](RM|AR)[^{0}]+{1}"
                                                    , AsciiChar.Eot
                                                    , AsciiChar.Eot), RegexOptions.Singleline);

            if (regex.IsMatch(data))
            {
                LoggingService.Log("[NidekProtocol] Data matches objective refraction.", LogLevel.Debug);
                // The leading ".*" is greedy and Singleline, and the regex looks for the leftmost
                // match. So the match starts at the beginning of data and ends at the EOT after
                // the last DRM/@RM or DAR/@AR tag. Lines before the tag are therefore scanned too,
                // and a later O or PD line overwrites an earlier one.
                string[] tokens = regex.Matches(data)[0].ToString().Split(AsciiChar.Cr[0]);
                ObjectiveMessage result = new ObjectiveMessage {OD = new ObjectiveValue(), OS = new ObjectiveValue()};

                foreach (string token in tokens)
                {
                    string line = token;
                    // Unlike the other parsers, this one removes the first character only when it
                    // is SOH. line[0] throws on an empty token, and Parse then returns null.
                    line = (String.Equals(line[0].ToString(), AsciiChar.Soh)) ? line.Substring(1) : line; //Apparently there may be a SOH character here.
                    

                    // Objective lens records start with 'O' and use the same 17-column layout as
                    // the glasses lens lines.
                    if (line.StartsWith("O"))
                    {
                        string s, c;
                        s = line.Substring(2, 6);
                        c = line.Substring(8, 6);
                        string a = line.Substring(14, 3);

                        decimal? sphere = NidekHelper.Sph6(s);
                        decimal? cyl = NidekHelper.Sph6(c);
                        int? axs = NidekHelper.Axs3(a);

                        ObjectiveValue eye = (line[1] == 'R') ? result.OD : result.OS;
                        
                        eye.Sphere = sphere;
                        eye.Cylinder = cyl;
                        eye.Axis = axs;
                    }

                    if ((line).StartsWith("PD"))
                    {
                        string s = line.Substring(2, 4);

                        // The same four columns are read with Pd4 here, whereas the glasses parser
                        // uses Pd2.
                        result.PupillaryDistance = NidekHelper.Pd4(s) ?? 63.0m;
                    }
                }
                if (result.PupillaryDistance == 0.0m)
                {
                    result.PupillaryDistance = 63.0m;
                }
                return result;
            }
            return null;
        }

        private SubjectiveMessage ParseSubjective(string data)
        {
            // The subjective frame is captured like the glasses one: from STX and "@RT" up to the
            // first EOT.
            Regex regex = new Regex(AsciiChar.Stx + "@RT.+?" + AsciiChar.Eot, RegexOptions.Singleline);

            if (regex.IsMatch(data))
            {
                LoggingService.Log("[NidekProtocol] Data matches subjective refraction.", LogLevel.Debug);
                string[] tokens = regex.Matches(data)[0].ToString().Split(AsciiChar.Cr[0]);
                LoggingService.Log("[NidekProtocol] Will parse {0} lines.".F(tokens.Count()), LogLevel.Debug);

                SubjectiveMessage result = new SubjectiveMessage {OD = new SubjectiveValue(), OS = new SubjectiveValue()};

                foreach (string token in tokens)
                {
                    string line = token.Substring(1);
                    LoggingService.Log("Parsing line: {0}".F(line), LogLevel.Debug);

                    // Subjective lens records start with 'F' and use the same sphere, cylinder and
                    // axis columns as the other lens lines.
                    if (line.StartsWith("F"))
                    {
                        string s,c;
                        s = line.Substring(2, 6);
                        c = line.Substring(8, 6);
                        string a = line.Substring(14, 3);

                        decimal? sphere = NidekHelper.Sph6(s);
                        decimal? cyl = NidekHelper.Sph6(c);
                        int? axs = NidekHelper.Axs3(a);
                        
                        LoggingService.Log("[NidekProtocol] Line parses from SCA:{0}|{1}|{2} to numeric SCA:{3}|{4}|{5}".F(s,c,a,sphere,cyl,axs), LogLevel.Debug);

                        SubjectiveValue eye = (line[1] == 'R') ? result.OD : result.OS;
                        
                        eye.Sphere = sphere;
                        eye.Cylinder = cyl;
                        eye.Axis = axs;
                    }

                    if ((line).StartsWith("A"))
                    {
                        decimal? addition = NidekHelper.Sph6(line.Substring(2, 6));

                        SubjectiveValue eye = (line[1] == 'R') ? result.OD : result.OS;

                        eye.Addition = addition;
                    }

                    // Visual acuity occupies columns 2-6 and is read with Va5. An eye character of
                    // 'B' gives both eyes the same value, 'R' sets OD and anything else sets OS.
                    if ((line).StartsWith("V"))
                    {
                        decimal? visualAcuity = NidekHelper.Va5(line.Substring(2, 5));
                        if (line[1] == 'B')
                        {
                            result.OD.VisualAcuity = visualAcuity;
                            result.OS.VisualAcuity = visualAcuity;
                        }
                        else
                        {
                            SubjectiveValue eye = (line[1] == 'R') ? result.OD : result.OS;
                            eye.VisualAcuity = visualAcuity;
                        }
                    }

                    if ((line).StartsWith("PD"))
                    {
                        string s = line.Substring(2, 4);
                        // The PD rules match the objective parser: Pd4 is used, and unparsable or
                        // zero values become 63.0.
                        result.PupillaryDistance = NidekHelper.Pd4(s) ?? 63.0m;
                    }
                }
                if (result.PupillaryDistance == 0.0m)
                {
                    result.PupillaryDistance = 63.0m;
                }
                return result; 
            }
            return null;
        }

        private KeratometryMessage ParseKeratometry(string data)
        {
            // Without Singleline, '.' stops only at '\n'. The match therefore runs from the first
            // "KM" to the next line feed or the end of data, CRs included, and is then split at
            // CR. Multiline has no effect here because the pattern uses no anchors.
            Regex regex = new Regex(@"KM.+", RegexOptions.Multiline);

            if (regex.IsMatch(data))
            {
                LoggingService.Log("[NidekProtocol] Data matches keratometry.", LogLevel.Debug);
                string[] tokens = regex.Matches(data)[0].ToString().Split(AsciiChar.Cr[0]);

                KeratometryMessage result = new KeratometryMessage {OD = new KeratometryValue(), OS = new KeratometryValue()};

                foreach (string token in tokens)
                {
                    // The guard skips empty tokens. A one-character token still passes and becomes
                    // an empty line, which matches neither prefix.
                    if (token.Length < 1)
                        continue;

                    string line = token.Substring(1);

                    // Curvature lines need at least 15 characters: eye at index 1, two 5-character
                    // radii at columns 2-6 and 7-11, and the axis at 12-14.
                    if (line.StartsWith("C"))
                    {
                        string s = line.Substring(2, 5),
                               c = line.Substring(7, 5),
                               a = line.Substring(12, 3);

                        KeratometryValue eye = (line[1] == 'R') ? result.OD : result.OS;

                        // .Value throws when a helper returns null, which aborts the whole Parse.
                        eye.Radius1 = NidekHelper.Rad5(s).Value;
                        eye.Radius2 = NidekHelper.Rad5(c).Value;
                        eye.Axis1 = NidekHelper.Axs3(a).Value;
                        // The second meridian is taken as perpendicular to the first and wrapped
                        // into 0-179. For example, 10 gives 100, 90 gives 0 and 120 gives 30.
                        eye.Axis2 = (NidekHelper.Axs3(a).Value + 90) % 180;
                    }

                    else if ((line).StartsWith("D"))
                    {
                        // Dioptre lines carry two 5-character values at columns 2-6 and 7-11. They
                        // are read with the same Rad5 reader as the radii.
                        string s = line.Substring(2, 5),
                               c = line.Substring(7, 5);

                        KeratometryValue eye = (line[1] == 'R') ? result.OD : result.OS;

                        eye.Dioptrine1 = NidekHelper.Rad5(s).Value;
                        eye.Dioptrine2 = NidekHelper.Rad5(c).Value;
                    }
                }
                return result;
            }

            return null;
        }

        /// <summary>
        /// Only a single non-null message is accepted. Objective and glasses messages produce a
        /// frame, subjective and keratometry messages reach methods that throw
        /// NotSupportedException, and any other type throws InvalidOperationException.
        /// </summary>
        public string Format(params DeviceData[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (data.Length != 1)
            {
                throw new InvalidOperationException("The Nidek Protocol can only handle one message at the time.");
            }

            var curData = data.Single();

            if (curData == null)
            {
                throw new InvalidOperationException("Nidek Protocol: Can't format null.");
            }

            if (curData is ObjectiveMessage)
            {
                return FormatObjective(curData as ObjectiveMessage);
            }

            if (curData is SubjectiveMessage)
            {
                return FormatSubjective(curData as SubjectiveMessage);
            }

            if (curData is GlassesMessage)
            {
                return FormatGlasses(curData as GlassesMessage);
            }

            if (curData is KeratometryMessage)
            {
                return FormatKeratometry(curData as KeratometryMessage);
            }

            throw new InvalidOperationException(
                "{0} is not supported by the Nidek Protocol.".F(curData.GetType().Name));
        }

        private string FormatGlasses(GlassesMessage message)
        {
            if(message == null)
            {
                throw new ArgumentNullException("message");
            }

            if(message.OD == null)
            {
                throw new InvalidOperationException("message.OD is null");
            }

            if(message.OS == null)
            {
                throw new InvalidOperationException("message.OS is null");
            }

            // The ID is "ID" followed by twelve digits for the local year, month, day, hour and
            // minute. The invariant culture keeps the digits independent of the machine's locale.
            var id = string.Format(CultureInfo.InvariantCulture, "ID{0:yyyyMMddHHmm}", DateTime.Now);
            // Bracketed control names stay literal text in each block. The assembled frame goes
            // through AsciiChar.Parse once at the end.
            var idBlock = "DRL[STX]{0}[ETB]".F(id);

            // Each eye's sphere, cylinder and axis are concatenated without separators. This
            // mirrors the column slicing that ParseGlasses reads back.
            var lensBlock = "DLM[STX] R{0}[ETB] L{1}[ETB]"
                            .F("{0}{1}{2}".F(NidekHelper.Sph6(message.OD.Sphere), NidekHelper.Sph6(message.OD.Cylinder), NidekHelper.Axs3((int?)message.OD.Axis))
                            ,  "{0}{1}{2}".F(NidekHelper.Sph6(message.OS.Sphere), NidekHelper.Sph6(message.OS.Cylinder), NidekHelper.Axs3((int?)message.OS.Axis)));
            
            // Additions are written with Add6, while ParseGlasses reads them with Sph6.
            var additionBlock = "AR{0}[ETB]AL{1}[ETB]".F(NidekHelper.Add6(message.OD.Addition), NidekHelper.Add6(message.OS.Addition));
            
            var pdBlock = "PD{0}[ETB]".F(NidekHelper.Pd2(message.PupillaryDistance));

           // Frame order is ID block, lens block, addition block, then PD, wrapped in SOH ... EOT.
           return AsciiChar.Parse("[SOH]{0}{1}{2}{3}[EOT]".F(idBlock, lensBlock, additionBlock, pdBlock));
        }

        private string FormatObjective(ObjectiveMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (message.OD == null)
            {
                throw new InvalidOperationException("message.OD is null");
            }

            if (message.OS == null)
            {
                throw new InvalidOperationException("message.OS is null");
            }

            var id = string.Format(CultureInfo.InvariantCulture, "ID{0:yyyyMMddHHmm}", DateTime.Now);
            var idBlock = AsciiChar.Parse("DRL[STX]{0}[ETB]".F(id));
            // The DRM tag and the OR/OL records match what ParseObjective searches for and its 'O'
            // line prefix.
            var refractionBlock = AsciiChar.Parse("DRM[STX]OR{0}[ETB]OL{1}[ETB]"
                .F("{0}{1}{2}".F(NidekHelper.Sph6(message.OD.Sphere), NidekHelper.Sph6(message.OD.Cylinder), NidekHelper.Axs3((int?)message.OD.Axis))
                ,  "{0}{1}{2}".F(NidekHelper.Sph6(message.OS.Sphere), NidekHelper.Sph6(message.OS.Cylinder), NidekHelper.Axs3((int?)message.OS.Axis))));
            // PD is written with Pd2, whereas ParseObjective reads it with Pd4.
            var pdBlock = AsciiChar.Parse("PD{0}[ETB]".F(NidekHelper.Pd2(message.PupillaryDistance)));
            
            // Unlike FormatGlasses, each block has already been passed through AsciiChar.Parse,
            // and the assembled frame is passed through it again.
            return AsciiChar.Parse("[SOH]{0}{1}{2}[EOT]".F(idBlock, refractionBlock, pdBlock));
        }

        /// <summary>
        /// Format routes subjective messages here, so formatting one always throws.
        /// </summary>
        protected string FormatSubjective(SubjectiveMessage message)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Format routes keratometry messages here, so formatting one always throws.
        /// </summary>
        protected string FormatKeratometry(KeratometryMessage message)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// A new settings object is returned on each call, so changing one doesn't affect later
        /// calls.
        /// </summary>
        public SerialSetting GetDefaultProtocolSettings()
        {
            return new SerialSetting
            {
                BaudRate = 9600,
                DataBits = 8,
                Encoding = Encoding.ASCII,
                Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff,
                Parity = System.IO.Ports.Parity.Odd,
                StopBits = System.IO.Ports.StopBits.One
            };
        }

        public ISendBehavior SendBehavior
        {
            // Each access creates a new instance, so no state is shared between two reads of this
            // property.
            get { return new NidekCommandSendBehavior(); }
        }

        public IReceiveBehavior ReceiveBehavior
        {
            // As with SendBehavior, every read returns a separate receive behavior object.
            get { return new NidekCommandReceiveBehavior(); }
        }

        
    }
}
