/*
 * Converts between device-data message objects and the Topcon STD-1 text frames exchanged over a
 * serial line. On input, Parse passes the same received string to each block parser. The glasses,
 * objective and subjective parsers each find their block by a regex on a two-letter tag (CL, RM,
 * FC), split it on carriage returns and read fixed-column fields through TopconHelper. On output,
 * Format takes exactly one message and picks a builder by its runtime type; the builder writes a
 * header, a '*', a tag, fixed-width field lines and a closing '*', joined by CR and ended with
 * EOT. Because parsing reads the column offsets that formatting writes, a change to a field width
 * must be made on both sides.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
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
using Ninject;

namespace Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon
{
    /// <summary>
    /// Name is what DisplayName reads back by reflection; CompatibleWith ties the protocol to the
    /// Topcon manufacturer value.
    /// </summary>
    [Protocol(Name = "STD1", CompatibleWith = Manufacturer.Topcon)]
    public class Std1Protocol : IProtocol
    {
        /// <summary>
        /// Settable, so the logger resolved in the constructor can be replaced; Parse writes caught
        /// exceptions here.
        /// </summary>
        public ILoggingService LoggingService { get; set; }

        public Std1Protocol()
        {
            // Resolved through BelvinixInject at construction, so a logger exists before Parse can
            // fail.
            LoggingService = BelvinixInject.Get<ILoggingService>();
        }

        #region Properties

        public string DisplayName
        {
            get
            {
                // Reads the Name of the ProtocolAttribute on the runtime type, here "STD1";
                // because inherited attributes are not searched, First throws for a subclass that
                // carries no attribute of its own.
                return GetType().GetCustomAttributes(false).OfType<ProtocolAttribute>().First().Name;
            }
        }

        public Type Type
        {
            get
            {
                return GetType();
            }
        }

        /// <summary>
        /// Each read creates a new default behavior instance; no protocol-specific settings are
        /// applied.
        /// </summary>
        public ISendBehavior SendBehavior
        {
            get
            {
                return new DefaultSendBehavior();
            }
        }

        public IReceiveBehavior ReceiveBehavior
        {
            get
            {
                return new DefaultReceiveBehavior();
            }
        }

        #endregion

        /// <summary>
        /// Each parser scans the whole string independently, so one buffer can yield several
        /// messages, and parsers that find no block return null and are filtered out. Any
        /// exception, such as Substring on a line shorter than its fixed columns, is logged and
        /// makes the whole result null rather than an empty list, so callers must check for null.
        /// </summary>
        public IEnumerable<DeviceData> Parse(string data)
        {
            try
            {
                return new List<DeviceData>()
          {
            this.ParseGlasses(data),
            this.ParseObjective(data),
            this.ParseSubjective(data),
            this.ParseKeratometry(data)
          }.Where(x => x != null).ToList();
            }
            catch (Exception ex)
            {
                LoggingService.Log(ex, global::Common.Enums.LogLevel.Error);
                return null;
            }
        }

        /// <summary>
        /// Only a single non-null message is accepted; the type checks pick the builder, and any
        /// other DeviceData type raises InvalidOperationException naming that type.
        /// </summary>
        public string Format(params DeviceData[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (data.Length != 1)
                throw new InvalidOperationException("The Topcon STD-1 Protocol can only handle one message at the time.");
            DeviceData deviceData = data.Single();
            if (deviceData == null)
                throw new InvalidOperationException("Topcon STD-1 Protocol: Can't format null.");
            if (deviceData is ObjectiveMessage)
                return this.FormatObjective(deviceData as ObjectiveMessage);
            if (deviceData is SubjectiveMessage)
                return this.FormatSubjective(deviceData as SubjectiveMessage);
            if (deviceData is GlassesMessage)
                return this.FormatGlasses(deviceData as GlassesMessage);
            if (deviceData is KeratometryMessage)
                return this.FormatKeratometry(deviceData as KeratometryMessage);
            throw new InvalidOperationException("{0} is not supported by the Topcon STD-1 Protocol.".F(deviceData.GetType().Name));
        }

        /// <summary>
        /// The handshake combines hardware RTS/CTS with software XON/XOFF flow control, at 2400
        /// baud 8N1 with ASCII text.
        /// </summary>
        public SerialSetting GetDefaultProtocolSettings()
        {
            return new SerialSetting()
            {
                BaudRate = 2400,
                DataBits = 8,
                Encoding = Encoding.ASCII,
                Handshake = Handshake.RequestToSendXOnXOff,
                Parity = Parity.None,
                StopBits = StopBits.One
            };
        }

        #region Glasses

        /// <summary>
        /// Both eyes must be present, but null fields inside them are written as blanks of their
        /// field width rather than rejected.
        /// </summary>
        private string FormatGlasses(GlassesMessage message)
        {
            if (message == null)
                throw new ArgumentNullException("message");
            if (message.OD == null)
                throw new InvalidOperationException("message.OD is null");
            if (message.OS == null)
                throw new InvalidOperationException("message.OS is null");
            List<string> lines = new List<string>();
            lines.Add("@SETCL");
            lines.Add("*");
            lines.Add("CL");
            // Each refraction line is 17 characters: tag, 6-character sphere, 6-character
            // cylinder, 3-character axis; sphere -1.25, cylinder -0.50, axis 90 gives "FR- 1.25-
            // 0.50 90".
            lines.Add("FR{0}{1}{2}".F(TopconHelper.Sph6(message.OD.Sphere), TopconHelper.Sph6(message.OD.Cylinder), TopconHelper.Axs3((int?) message.OD.Axis)));
            lines.Add("FL{0}{1}{2}".F(TopconHelper.Sph6(message.OS.Sphere), TopconHelper.Sph6(message.OS.Cylinder), TopconHelper.Axs3((int?) message.OS.Axis)));
            lines.Add("AR{0}".F(TopconHelper.Sph6(message.OD.Addition)));
            lines.Add("AL{0}".F(TopconHelper.Sph6(message.OS.Addition)));
            // The PD field is four characters (blank when null) followed by four spaces.
            lines.Add("PD{0}    ".F(TopconHelper.Pd4(message.PupillaryDistance)));
            lines.Add("*");
            // Every line, including the final "*", ends in CR, and EOT closes the frame.
            return string.Join(AsciiChar.Cr, lines) + AsciiChar.Cr + AsciiChar.Eot;
        }

        /// <summary>
        /// Returns a message whose two eyes always exist even when the block has no refraction
        /// lines; fields without a line stay at their defaults.
        /// </summary>
        private GlassesMessage ParseGlasses(string data)
        {
            // Singleline lets '.' cross CRs and the greedy .+ runs to the last '*' in the data, so
            // the cut below is what limits the block to the text from the first "CL" to the next
            // '*'.
            Regex regex = new Regex("CL.+[*]", RegexOptions.Singleline);
            if (!regex.IsMatch(data))
                return null;
            string block = regex.Matches(data)[0].ToString();
            block = block.Substring(0, block.IndexOf('*'));
            // The "CL" tag line and any empty piece match none of the prefixes below and are
            // skipped.
            string[] lines = block.Split(new char[1] { AsciiChar.Cr[0] });
            GlassesMessage glassesMessage = new GlassesMessage() { OD = new GlassesValue(), OS = new GlassesValue() };
            foreach (string line in lines)
            {
                if (line.StartsWith("F"))
                {
                    // Offsets mirror FormatGlasses: sphere at 2-7, cylinder at 8-13, axis at
                    // 14-16; a shorter F line throws here and Parse returns null.
                    string sphere = line.Substring(2, 6);
                    string cylinder = line.Substring(8, 6);
                    string axis = line.Substring(14, 3);
                    // Any eye letter other than 'R' is stored on OS.
                    GlassesValue glassesValue = line[1] == 'R' ? glassesMessage.OD : glassesMessage.OS;
                    glassesValue.Sphere = TopconHelper.Sph6(sphere);
                    glassesValue.Cylinder = TopconHelper.Sph6(cylinder);
                    glassesValue.Axis = TopconHelper.Axs3(axis);
                }
                if (line.StartsWith("A"))
                {
                    string addition = line.Substring(2, 6);
                    GlassesValue glassesValue = line[1] == 'R' ? glassesMessage.OD : glassesMessage.OS;
                    glassesValue.Addition = TopconHelper.Sph6(addition);
                }
                if (line.StartsWith("PD"))
                {
                    string pupillaryDistance = line.Substring(2, 4);
                    // A blank or unparsable PD field falls back to 63.0.
                    glassesMessage.PupillaryDistance = TopconHelper.Pd4(pupillaryDistance) ?? 63.0M;
                }
            }
            return glassesMessage;
        }

        #endregion

        #region Objective

        private string FormatObjective(ObjectiveMessage message)
        {
            if (message == null)
                throw new ArgumentNullException("message");
            if (message.OD == null)
                throw new InvalidOperationException("message.OD is null");
            if (message.OS == null)
                throw new InvalidOperationException("message.OS is null");
            List<string> lines = new List<string>();
            lines.Add("@SETRM");
            lines.Add("*");
            lines.Add("RM");
            lines.Add("FR{0}{1}{2}".F(TopconHelper.Sph6(message.OD.Sphere), TopconHelper.Sph6(message.OD.Cylinder), TopconHelper.Axs3((int?) message.OD.Axis)));
            lines.Add("FL{0}{1}{2}".F(TopconHelper.Sph6(message.OS.Sphere), TopconHelper.Sph6(message.OS.Cylinder), TopconHelper.Axs3((int?) message.OS.Axis)));
            // Constant line between the refraction and PD lines; ParseObjective skips it because
            // it starts with neither F nor PD.
            lines.Add("G  ");
            lines.Add("PD{0}    ".F(TopconHelper.Pd4(message.PupillaryDistance)));
            lines.Add("*");
            return string.Join(AsciiChar.Cr, lines) + AsciiChar.Cr + AsciiChar.Eot;
        }

        private ObjectiveMessage ParseObjective(string data)
        {
            // Same greedy match and first-'*' cut as ParseGlasses, keyed on "RM".
            Regex regex = new Regex("RM.+[*]", RegexOptions.Singleline);
            if (!regex.IsMatch(data))
                return null;
            string block = regex.Matches(data)[0].ToString();
            block = block.Substring(0, block.IndexOf('*'));
            string[] lines = block.Split(new char[1] { AsciiChar.Cr[0] });
            ObjectiveMessage objectiveMessage = new ObjectiveMessage() { OD = new ObjectiveValue(), OS = new ObjectiveValue() };
            foreach (string line in lines)
            {
                if (line.StartsWith("F"))
                {
                    string sphere = line.Substring(2, 6);
                    string cylinder = line.Substring(8, 6);
                    string axis = line.Substring(14, 3);
                    ObjectiveValue objectiveValue = line[1] == 'R' ? objectiveMessage.OD : objectiveMessage.OS;
                    objectiveValue.Sphere = TopconHelper.Sph6(sphere);
                    objectiveValue.Cylinder = TopconHelper.Sph6(cylinder);
                    objectiveValue.Axis = TopconHelper.Axs3(axis);
                }
                if (line.StartsWith("PD"))
                {
                    string pupillaryDistance = line.Substring(2, 4);
                    objectiveMessage.PupillaryDistance = TopconHelper.Pd4(pupillaryDistance) ?? 63.0M;
                }
            }
            return objectiveMessage;
        }

        #endregion

        #region Subjective

        private string FormatSubjective(SubjectiveMessage message)
        {
            if (message == null)
                throw new ArgumentNullException("message");
            if (message.OD == null)
                throw new InvalidOperationException("message.OD is null");
            if (message.OS == null)
                throw new InvalidOperationException("message.OS is null");
            List<string> lines = new List<string>();
            lines.Add("@SETDB");
            lines.Add("*");
            lines.Add("DB");
            lines.Add("FR{0}{1}{2}".F(TopconHelper.Sph6(message.OD.Sphere), TopconHelper.Sph6(message.OD.Cylinder), TopconHelper.Axs3((int?) message.OD.Axis)));
            lines.Add("FL{0}{1}{2}".F(TopconHelper.Sph6(message.OS.Sphere), TopconHelper.Sph6(message.OS.Cylinder), TopconHelper.Axs3((int?) message.OS.Axis)));
            // Acuity fields are six characters each, OD first and OS second, which is what
            // ParseSubjective reads back; a null acuity is written as the "0.05 >" marker.
            lines.Add("VF{0}{1}{2}".F(TopconHelper.Va6(message.OD.VisualAcuity), TopconHelper.Va6(message.OS.VisualAcuity), TopconHelper.Va6(message.OD.VisualAcuity)));
            lines.Add("AR{0}".F(TopconHelper.Sph6(message.OD.Addition)));
            lines.Add("AL{0}".F(TopconHelper.Sph6(message.OS.Addition)));
            lines.Add("PD{0}".F(TopconHelper.Pd4(message.PupillaryDistance)));
            lines.Add("*");
            return string.Join(AsciiChar.Cr, lines) + AsciiChar.Eot;
        }

        private SubjectiveMessage ParseSubjective(string data)
        {
            // The block starts at "FC", and the match needs a CR directly after some '*'; the
            // block is still cut at its first '*'.
            Regex regex = new Regex("FC.+[*]" + AsciiChar.Cr, RegexOptions.Singleline);
            if (!regex.IsMatch(data))
                return null;
            string block = regex.Matches(data)[0].ToString();
            block = block.Substring(0, block.IndexOf('*'));
            string[] lines = block.Split(new char[1] { AsciiChar.Cr[0] });
            SubjectiveMessage subjectiveMessage = new SubjectiveMessage() { OD = new SubjectiveValue(), OS = new SubjectiveValue() };
            foreach (string line in lines)
            {
                // The tag line itself begins with F, so "FC" lines are excluded here to keep them
                // from being read as a refraction line.
                if (line.StartsWith("F") && !line.StartsWith("FC"))
                {
                    string sphere = line.Substring(2, 6);
                    string cylinder = line.Substring(8, 6);
                    string axis = line.Substring(14, 3);
                    SubjectiveValue subjectiveValue = line[1] == 'R' ? subjectiveMessage.OD : subjectiveMessage.OS;
                    subjectiveValue.Sphere = TopconHelper.Sph6(sphere);
                    subjectiveValue.Cylinder = TopconHelper.Sph6(cylinder);
                    subjectiveValue.Axis = TopconHelper.Axs3(axis);
                }
                if (line.StartsWith("A"))
                {
                    string addition = line.Substring(2, 6);
                    SubjectiveValue subjectiveValue = line[1] == 'R' ? subjectiveMessage.OD : subjectiveMessage.OS;
                    subjectiveValue.Addition = TopconHelper.Sph6(addition);
                }
                // Right acuity sits at columns 2-7 and left at 8-13; a field containing '>' reads
                // as zero.
                if (line.StartsWith("VF"))
                {
                    string rightAcuity = line.Substring(2, 6);
                    string leftAcuity = line.Substring(8, 6);
                    subjectiveMessage.OD.VisualAcuity = TopconHelper.Va6(rightAcuity);
                    subjectiveMessage.OS.VisualAcuity = TopconHelper.Va6(leftAcuity);
                }
                if (line.StartsWith("PD"))
                {
                    string pupillaryDistance = line.Substring(2, 4);
                    subjectiveMessage.PupillaryDistance = TopconHelper.Pd4(pupillaryDistance) ?? 63.0M;
                }
            }
            return subjectiveMessage;
        }

        #endregion

        #region Keratometry

        private string FormatKeratometry(KeratometryMessage message)
        {
            throw new NotSupportedException("Topcon STD-1: Formatting Keratometry data is not possible.");
        }

        /// <summary>
        /// No keratometry block is read, so Parse never yields a KeratometryMessage.
        /// </summary>
        private KeratometryMessage ParseKeratometry(string data)
        {
            return null;
        }

        #endregion
    }
}
