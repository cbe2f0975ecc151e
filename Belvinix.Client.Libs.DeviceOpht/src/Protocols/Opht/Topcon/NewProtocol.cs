/*
 * Converts between device data messages and serial text frames for one refraction and keratometry
 * device protocol. Parse runs four independent parsers over the same receive buffer. Each parser
 * finds its own frame by its tag (LM, RM, RT or KM) with a regex, splits the first match on CR and
 * reads fixed-width fields from each record through string helpers with nullable results. Format
 * dispatches a single message by its runtime type to one formatter. Each formatter builds an SOH,
 * a header line, the tag, STX-prefixed records and an EOT, joined by CR.
 * GetDefaultProtocolSettings supplies the matching serial line settings.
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

namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon
{
    /// <summary>
    /// DisplayName reads Name from this attribute, so changing Name here changes the name shown for
    /// the protocol.
    /// </summary>
    [Protocol(Name = "NEW", CompatibleWith = Manufacturer.Topcon)]
    public class NewProtocol : IProtocol
    {
        #region Properties

        /// <summary>
        /// Resolved from the container in the constructor; in this class it is used only by Parse
        /// to log exceptions.
        /// </summary>
        public ILoggingService LoggingService { get; set; }

        public NewProtocol()
        {
            LoggingService = BelvinixInject.Get<ILoggingService>();
        }

        public string DisplayName
        {
            get
            {
                // GetCustomAttributes(false) ignores inherited attributes, so a subclass must
                // carry its own ProtocolAttribute or First throws.
                return GetType().GetCustomAttributes(false).OfType<ProtocolAttribute>().First().Name;
            }
        }

        public Type Type
        {
            get { return GetType(); }
        }

        /// <summary>
        /// Each read returns a new instance; subclasses may override it to change how outgoing data
        /// is sent.
        /// </summary>
        public virtual ISendBehavior SendBehavior
        {
            get
            {
                return new DefaultSendBehavior();
            }
        }

        /// <summary>
        /// Each read returns a new instance; subclasses may override it to change how incoming data
        /// is received.
        /// </summary>
        public virtual IReceiveBehavior ReceiveBehavior
        {
            get
            {
                return new EnqAckReceiveBehavior();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every parser scans the whole buffer on its own, so one buffer can yield several message
        /// types in the order glasses, objective, subjective, keratometry. A buffer with no known
        /// frame gives an empty list. Any exception, such as Substring on a record shorter than its
        /// fixed layout or .Value on an unparsable keratometry field, is logged and turns the whole
        /// result into null rather than a partial list.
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
            catch (Exception e)
            {
                LoggingService.Log(e, LogLevel.Error);
                return null;
            }
        }

        /// <summary>
        /// Only one message per call is accepted. The checks below go by runtime type, so a
        /// subclass of a message type is formatted as its base type.
        /// </summary>
        public string Format(params DeviceData[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (data.Length != 1)
            {
                throw new InvalidOperationException("The Topcon New Protocol can only handle one message at the time.");
            }

            // Cannot throw here, because the length check above has already ensured exactly one
            // element.
            var message = data.Single();

            if (message == null)
            {
                throw new InvalidOperationException("Topcon New Protocol: Can't format null.");
            }

            if (message is ObjectiveMessage)
            {
                return FormatObjective(message as ObjectiveMessage);
            }

            if (message is SubjectiveMessage)
            {
                return FormatSubjective(message as SubjectiveMessage);
            }

            if (message is GlassesMessage)
            {
                return FormatGlasses(message as GlassesMessage);
            }

            if (message is KeratometryMessage)
            {
                return FormatKeratometry(message as KeratometryMessage);
            }

            // Reached for any DeviceData type without a formatter above.
            throw new InvalidOperationException("{0} is not supported by the Topcon New Protocol.".F(message.GetType().Name));
        }

        /// <summary>
        /// Output frames are plain ASCII with CR separators and one-byte control characters, sent
        /// at 9600 baud with 7 data bits, even parity and two stop bits.
        /// </summary>
        public SerialSetting GetDefaultProtocolSettings()
        {
            return new SerialSetting()
            {
                BaudRate = 9600,
                DataBits = 7,
                Encoding = Encoding.ASCII,
                Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff,
                Parity = System.IO.Ports.Parity.Even,
                StopBits = System.IO.Ports.StopBits.Two
            };
        }

        #endregion

        #region Glasses Message

        /// <summary>
        /// Builds a lens-meter frame: SOH, header, "LM", per-eye refraction records R and L,
        /// addition records AR and AL, a PD record and EOT.
        /// </summary>
        private string FormatGlasses(GlassesMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // Both eyes are required because every record below reads fields from them.
            if (message.OD == null) { throw new InvalidOperationException("message.OD is null"); }
            if (message.OS == null) { throw new InvalidOperationException("message.OS is null"); }

            var response = new List<string>();

            response.Add(AsciiChar.Soh);
            // Add other device label, model, date and message count.
            response.Add(string.Format(CultureInfo.InvariantCulture, "*TOPCON {0} {1:MMM_dd_yyyy} {2} {3}", " BELVINIX-1000", DateTime.Now, 22, 1337));
            response.Add("LM");

            // The space after STX is what ParseGlasses uses to recognise a refraction record.
            // After STX is dropped, index 1 holds the eye letter, sphere is at 2–7, cylinder at
            // 8–13 and axis at 14–16, so the helpers must produce 6, 6 and 3 characters.
            response.Add(@"<STX> R{0}{1}{2}".F(TopconHelper.Sph6(message.OD.Sphere), TopconHelper.Sph6(message.OD.Cylinder), TopconHelper.Axs3((int?)message.OD.Axis)));
            response.Add(@"<STX> L{0}{1}{2}".F(TopconHelper.Sph6(message.OS.Sphere), TopconHelper.Sph6(message.OS.Cylinder), TopconHelper.Axs3((int?)message.OS.Axis)));
            // The addition is written twice, separated by a space; ParseGlasses reads only the
            // first six characters after the tag.
            response.Add(@"<STX>AR{0} {0}".F(TopconHelper.Sph6(message.OD.Addition)));
            response.Add(@"<STX>AL{0} {0}".F(TopconHelper.Sph6(message.OS.Addition)));
            // Writes the full distance and then half of it twice; for example, 64 gives Pd4(64)
            // followed by Pd4(32) twice. Parsers read only the first four characters after "PD".
            response.Add(@"<STX>PD{0}{1}{1}".F(TopconHelper.Pd4(message.PupillaryDistance), TopconHelper.Pd4(message.PupillaryDistance / 2)));
            response.Add(AsciiChar.Eot);

            // The STX placeholder is replaced only after joining, so each record starts with STX
            // and is separated from the previous one by CR.
            return string.Join(AsciiChar.Cr, response).Replace("<STX>", AsciiChar.Stx);
        }

        private GlassesMessage ParseGlasses(string data)
        {
            // Singleline lets '.' cross CR, so the match runs from "LM" to the first EOT after
            // it, being lazy.
            var expr = new Regex("LM.+?" + AsciiChar.Eot, RegexOptions.Singleline);
            if (expr.IsMatch(data))
            {
                // Only the first match is used. Splitting on CR gives the "LM" line, the records
                // and a final piece holding just EOT, which becomes empty after its first
                // character is dropped and so matches no tag.
                var messages = expr.Matches(data)[0].ToString().Split(AsciiChar.Cr[0]);

                // Both eyes start as empty values, so eyes without records keep default fields.
                var result = new GlassesMessage()
                    {
                    OD = new GlassesValue(),
                    OS = new GlassesValue(),
                };

                // Every piece loses its first character, the STX for records, so tags start at
                // index 0 of subM.
                foreach (var m in messages)
                {
                    var subM = m.Substring(1);
                    if (subM.StartsWith(" "))
                    {
                        var sphStr = subM.Substring(2, 6);
                        var cylStr = subM.Substring(8, 6);
                        var axsStr = subM.Substring(14, 3);
                        var sph = sphStr.Sph6();
                        var cyl = cylStr.Sph6();
                        var axs = axsStr.Axs3();
                       
                        // A blank eye letter means the record applies to both eyes, so the same
                        // sphere, cylinder and axis are copied to OD and OS.
                        if (subM[1] == ' ')
                        {
                            result.OD.Sphere = sph;
                            result.OD.Cylinder = cyl;
                            result.OD.Axis = axs;
                            result.OS.Sphere = sph;
                            result.OS.Cylinder = cyl;
                            result.OS.Axis = axs;
                        }
                        else
                        {
                            // Any letter other than 'R' selects OS.
                            var eye = subM[1] == 'R' ? result.OD : result.OS;
                            eye.Sphere = sph;
                            eye.Cylinder = cyl;
                            eye.Axis = axs;
                        }
                    }
                    // This test is not exclusive with the one above, so a record is matched by tag
                    // letter alone; an addition record starts with "A" and is read as a
                    // 6-character field.
                    if (subM.StartsWith("A"))
                    {
                        // For " A" style records, a blank letter at index 1 applies the addition
                        // to both eyes.
                        var add = subM.Substring(2, 6).Sph6();
                        if (subM[1] == ' ')
                        {
                            result.OD.Addition = add;
                            result.OS.Addition = add;
                        }
                        else
                        {
                            var eye = subM[1] == 'R' ? result.OD : result.OS;
                            eye.Addition = add;
                        }
                    }
                    if (subM.StartsWith("PD"))
                    {
                        var pdStr = subM.Substring(2, 4);
                        // If Pd4 returns null, the distance falls back to 63.
                        result.PupillaryDistance = pdStr.Pd4() ?? 63.0m;
                    }
                }
                // This catches frames with no PD record, or one that parsed to 0; for example, a
                // frame with only R and L records gets 63.
                if (result.PupillaryDistance == 0)
                {
                    result.PupillaryDistance = 63.0m;
                }

                return result;
            }
            return null;
        }

        #endregion

        #region Objective Message

        /// <summary>
        /// Builds a refractometer frame like the glasses one, with tag "RM", records OR and OL
        /// without a leading space, no addition, and the same PD record.
        /// </summary>
        private string FormatObjective(ObjectiveMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (message.OD == null) { throw new InvalidOperationException("message.OD is null"); }
            if (message.OS == null) { throw new InvalidOperationException("message.OS is null"); }

            var response = new List<string>();

            response.Add(AsciiChar.Soh);
            // Add other device label, model, date and message count.
            response.Add(string.Format(CultureInfo.InvariantCulture, "*TOPCON {0} {1:MMM_dd_yyyy} {2} {3}", " BELVINIX-1000", DateTime.Now, 22, 1337));
            response.Add("RM");

            response.Add(@"<STX>OR{0}{1}{2}".F(TopconHelper.Sph6(message.OD.Sphere), TopconHelper.Sph6(message.OD.Cylinder), TopconHelper.Axs3((int?)message.OD.Axis)));
            response.Add(@"<STX>OL{0}{1}{2}".F(TopconHelper.Sph6(message.OS.Sphere), TopconHelper.Sph6(message.OS.Cylinder), TopconHelper.Axs3((int?)message.OS.Axis)));
            response.Add(@"<STX>PD{0}{1}{1}".F(TopconHelper.Pd4(message.PupillaryDistance), TopconHelper.Pd4(message.PupillaryDistance / 2)));
            response.Add(AsciiChar.Eot);

            return string.Join(AsciiChar.Cr, response).Replace("<STX>", AsciiChar.Stx);
        }

        private ObjectiveMessage ParseObjective(string data)
        {
            // Here the pattern starts with the STX character and ends at the first EOT or "KM" tag
            // after it, so a combined refraction and keratometry transmission still matches;
            // Multiline does not let '.' cross line breaks.
            var expr = new Regex(AsciiChar.Stx + "RM.+?(" + AsciiChar.Eot + "|KM)", RegexOptions.Multiline);
            if (expr.IsMatch(data))
            {
                // Only the first match is read; the first piece holds "RM", and a trailing "KM" or
                // EOT piece matches no record tag.
                var messages = expr.Matches(data)[0].ToString().Split(AsciiChar.Cr[0]);

                var result = new ObjectiveMessage()
                {
                    OD = new ObjectiveValue(),
                    OS = new ObjectiveValue(),
                };

                foreach (var m in messages)
                {
                    var subM = m.Substring(1);
                    // Records tagged O use the same layout as in ParseGlasses: eye letter at 1,
                    // sphere at 2–7, cylinder at 8–13, axis at 14–16. 'R' selects OD and any other
                    // letter selects OS.
                    if (subM.StartsWith("O"))
                    {
                        var sphStr = subM.Substring(2, 6);
                        var cylStr = subM.Substring(8, 6);
                        var axsStr = subM.Substring(14, 3);
                        var sph = sphStr.Sph6();
                        var cyl = cylStr.Sph6();
                        var axs = axsStr.Axs3();

                        var eye = subM[1] == 'R' ? result.OD : result.OS;
                        eye.Sphere = sph;
                        eye.Cylinder = cyl;
                        eye.Axis = axs;
                    }
                    if (subM.StartsWith("PD"))
                    {
                        var pdStr = subM.Substring(2, 4);
                        // A null Pd4 result falls back to 63, as does a zero value below.
                        result.PupillaryDistance = pdStr.Pd4() ?? 63.0m;
                    }
                }
                if (result.PupillaryDistance == 0)
                {
                    result.PupillaryDistance = 63.0m;
                }

                return result;
            }
            return null;
        }

        #endregion

        #region Subjective Message

        /// <summary>
        /// Builds a subjective frame with tag "RT". It contains FR and FL refraction records, AR
        /// and AL additions through Add4, and VR and VL acuity through Rad5. It ends with a PB
        /// record holding the full distance and half of it once each.
        /// </summary>
        private string FormatSubjective(SubjectiveMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (message.OD == null) { throw new InvalidOperationException("message.OD is null"); }
            if (message.OS == null) { throw new InvalidOperationException("message.OS is null"); }

            var response = new List<string>();

            response.Add(AsciiChar.Soh);
            // Add other device label, model, date and message count.
            response.Add(string.Format(CultureInfo.InvariantCulture, "*TOPCON {0} {1:MMM_dd_yyyy} {2} {3}", " BELVINIX-1000", DateTime.Now, 22, 1337));
            response.Add("RT");

            response.Add(@"<STX>FR{0}{1}{2}".F(TopconHelper.Sph6(message.OD.Sphere), TopconHelper.Sph6(message.OD.Cylinder), TopconHelper.Axs3((int?)message.OD.Axis)));
            response.Add(@"<STX>FL{0}{1}{2}".F(TopconHelper.Sph6(message.OS.Sphere), TopconHelper.Sph6(message.OS.Cylinder), TopconHelper.Axs3((int?)message.OS.Axis)));
            response.Add(@"<STX>AR{0}".F(TopconHelper.Add4(message.OD.Addition)));
            response.Add(@"<STX>AL{0}".F(TopconHelper.Add4(message.OS.Addition)));
            response.Add(@"<STX>VR{0}".F(TopconHelper.Rad5(message.OD.VisualAcuity)));
            response.Add(@"<STX>VL{0}".F(TopconHelper.Rad5(message.OS.VisualAcuity)));

            response.Add(@"<STX>PB{0}{1}".F(TopconHelper.Pd4(message.PupillaryDistance), TopconHelper.Pd4(message.PupillaryDistance / 2)));
            response.Add(AsciiChar.Eot);

            return string.Join(AsciiChar.Cr, response).Replace("<STX>", AsciiChar.Stx);
        }

        private SubjectiveMessage ParseSubjective(string data)
        {
            // Matches from "RT" to the first EOT after it, being lazy, so later frames in the same
            // buffer are left out.
            var expr = new Regex("RT.+?" + AsciiChar.Eot, RegexOptions.Singleline);
            if (expr.IsMatch(data))
            {
                // Only the first RT frame is read, split into CR-separated pieces.
                var messages = expr.Matches(data)[0].ToString().Split(AsciiChar.Cr[0]);

                var result = new SubjectiveMessage()
                {
                    OD = new SubjectiveValue(),
                    OS = new SubjectiveValue(),
                };

                foreach (var m in messages)
                {
                    var subM = m.Substring(1);
                    // F records share the refraction layout of the other parsers; 'R' selects OD,
                    // anything else OS.
                    if (subM.StartsWith("F"))
                    {
                        var sphStr = subM.Substring(2, 6);
                        var cylStr = subM.Substring(8, 6);
                        var axsStr = subM.Substring(14, 3);
                        var sph = sphStr.Sph6();
                        var cyl = cylStr.Sph6();
                        var axs = axsStr.Axs3();

                        var eye = subM[1] == 'R' ? result.OD : result.OS;
                        eye.Sphere = sph;
                        eye.Cylinder = cyl;
                        eye.Axis = axs;
                    }
                    if (subM.StartsWith("A"))
                    {
                        // Unlike ParseGlasses, the subjective addition is read as a 4-character
                        // field from index 2 and converted with Sph6. There is no blank-letter
                        // case for both eyes.
                        var add = subM.Substring(2, 4).Sph6();
                        var eye = subM[1] == 'R' ? result.OD : result.OS;
                        eye.Addition = add;
                    }
                    if (subM.StartsWith("V"))
                    {
                        // Visual acuity is read as four characters from index 2 and converted with
                        // Add4.
                        var va = subM.Substring(2, 4).Add4();
                        var eye = subM[1] == 'R' ? result.OD : result.OS;
                        eye.VisualAcuity = va;
                    }
                    if (subM.StartsWith("PD"))
                    {
                        var pdStr = subM.Substring(2, 4);
                        // Only a record starting "PD" sets the distance; otherwise it stays 0 and
                        // the check below sets 63.
                        result.PupillaryDistance = pdStr.Pd4() ?? 63.0m;
                    }
                }
                if (result.PupillaryDistance == 0)
                {
                    result.PupillaryDistance = 63.0m;
                }

                return result;
            }
            return null;
        }

        #endregion

        #region Keratometry Message

        /// <summary>
        /// Builds a keratometry frame with tag "KM" and one C record per eye. The record holds
        /// radius 1, dioptre 1 and axis 1, then radius 2, dioptre 2 and axis 2, in widths 5, 5, 3,
        /// 5, 5 and 3. These match the offsets read by ParseKeratometry.
        /// </summary>
        private string FormatKeratometry(KeratometryMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (message.OD == null) { throw new InvalidOperationException("message.OD is null"); }
            if (message.OS == null) { throw new InvalidOperationException("message.OS is null"); }

            var response = new List<string>();

            response.Add(AsciiChar.Soh);
            // Add other device label, model, date and message count.
            response.Add(string.Format(CultureInfo.InvariantCulture, "*TOPCON {0} {1:MMM_dd_yyyy} {2} {3}", " BELVINIX-1000", DateTime.Now, 22, 1337));
            response.Add("KM");

            // The format string uses only placeholders {0} to {5}, so the text comes from the
            // first six arguments.
            response.Add(@"<STX>CR{0}{1}{2}{3}{4}{5}".F(
                TopconHelper.Rad5(message.OD.Radius1), 
                TopconHelper.Rad5(message.OD.Dioptrine1), 
                TopconHelper.Axs3(message.OD.Axis1), 
                TopconHelper.Rad5(message.OD.Radius2), 
                TopconHelper.Rad5(message.OD.Dioptrine2), 
                TopconHelper.Axs3(message.OD.Axis2),
                TopconHelper.Rad5(((message.OD.Radius1 + message.OD.Radius2) / 2)),
                TopconHelper.Rad5(((message.OD.Dioptrine1 + message.OD.Dioptrine2) / 2)),
                TopconHelper.Axs3(message.OD.Axis1)
                ));
            response.Add(@"<STX>CL{0}{1}{2}{3}{4}{5}".F(
                TopconHelper.Rad5(message.OS.Radius1),
                TopconHelper.Rad5(message.OS.Dioptrine1),
                TopconHelper.Axs3(message.OS.Axis1),
                TopconHelper.Rad5(message.OS.Radius2),
                TopconHelper.Rad5(message.OS.Dioptrine2),
                TopconHelper.Axs3(message.OS.Axis2),
                TopconHelper.Rad5(((message.OS.Radius1 + message.OS.Radius2) / 2)),
                TopconHelper.Rad5(((message.OS.Dioptrine1 + message.OS.Dioptrine2) / 2)),
                TopconHelper.Axs3(message.OS.Axis1)
                ));
            response.Add(AsciiChar.Eot);

            return string.Join(AsciiChar.Cr, response).Replace("<STX>", AsciiChar.Stx);
        }

        private KeratometryMessage ParseKeratometry(string data)
        {
            // In .NET, '.' matches everything except '\n', so with CR separators this greedy match
            // runs from the first "KM" to the end of the buffer or to the first line feed.
            var expr = new Regex("KM.+", RegexOptions.Multiline);
            if (expr.IsMatch(data))
            {
                var messages = expr.Matches(data)[0].ToString().Split(AsciiChar.Cr[0]);

                var result = new KeratometryMessage()
                {
                    OD = new KeratometryValue(),
                    OS = new KeratometryValue(),
                };

                foreach (var m in messages)
                {
                    // Empty pieces, such as one between two consecutive CRs, are skipped because
                    // Substring(1) on an empty string throws.
                    if (m.Length < 1)
                    {
                        continue;
                    }

                    var subM = m.Substring(1);
                    if (subM.StartsWith("C"))
                    {
                        // Offsets follow the field widths after the C tag and eye letter: 2+5=7,
                        // 7+5=12, 12+3=15, 15+5=20, 20+5=25, ending at 28. A shorter record throws
                        // and makes Parse return null.
                        var radius1Str = subM.Substring(2, 5);
                        var dioptre1Str = subM.Substring(7, 5);
                        var axsStr = subM.Substring(12, 3);
                        var radius2Str = subM.Substring(15, 5);
                        var dioptre2Str = subM.Substring(20, 5);
                        var axs2Str = subM.Substring(25, 3);

                        var eye = subM[1] == 'R' ? result.OD : result.OS;
                        // Value throws when a helper returns null. Parse catches this, so one
                        // unparsable field discards every message in the buffer.
                        eye.Radius1 = radius1Str.Rad5().Value;
                        eye.Radius2 = radius2Str.Rad5().Value;
                        eye.Dioptrine1 = dioptre1Str.Rad5().Value;
                        eye.Dioptrine2 = dioptre2Str.Rad5().Value;
                        eye.Axis1 = axsStr.Axs3().Value;
                        eye.Axis2 = axs2Str.Axs3().Value;
                    }
                }

                return result;
            }
            return null;
        }

        #endregion
    }
}
