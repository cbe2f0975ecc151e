/*
 * Feeds each protocol device text passed through AsciiChar.Parse and checks the messages it
 * builds. The checks cover kinds, each eye's sphere, cylinder and axis, additions, acuity, prisms,
 * keratometry radii, dioptres and axes, and pupillary distance. Several tests put two frames into
 * one read, in both orders, to show each message keeps its own values. The last test goes the
 * other way and formats an objective refraction for export in each layout. The constructor sets a
 * comma-decimal culture for every test.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Belvinix.Client.Libs.DeviceOpht.Core;
using Belvinix.Client.Libs.DeviceOpht.Interfaces;
using Belvinix.Client.Libs.DeviceOpht.Message.Opht;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.MoellerWedel;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Nidek;
using Belvinix.Client.Libs.DeviceOpht.Protocols.Opht.Topcon;
using Belvinix.Common.Classes;
using Belvinix.Tests.Common;
using Common.Enums;
using Moq;
using Xunit;

namespace Belvinix.Tests.Devices
{
    /// <summary>
    /// Device bytes in the formats of the protocols, parsed under de-DE (decimal comma): the
    /// protocols must read the devices' decimal points whatever the machine's culture.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public sealed class ProtocolTests : IDisposable
    {
        /// <summary>
        /// The header before each frame in the NewProtocol tests.
        /// </summary>
        private const string TopconHeader = "[SOH][CR]*TOPCON  KR-8800 OCT_12_2016 22 1337[CR]";

        private readonly KernelScope _scope = new KernelScope();

        public ProtocolTests()
        {
            // Under de-DE the dot is a group separator, so culture-dependent parsing would read
            // "1.25" as 125 and fail these asserts.
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
        }

        public void Dispose()
        {
            _scope.Dispose();
        }

        private static DeviceData[] Parse(IProtocol protocol, string data)
        {
            // ToArray runs a lazy parse at once; it throws on a null result, so the truncated case
            // below calls Parse directly.
            return protocol.Parse(AsciiChar.Parse(data)).ToArray();
        }

        private static void AssertEye(decimal? sphere, decimal? cylinder, decimal? axis, decimal? actualSphere, decimal? actualCylinder, decimal? actualAxis)
        {
            // Comparing the three as one array reports all of them when any one differs.
            Assert.Equal(new[] { sphere, cylinder, axis }, new[] { actualSphere, actualCylinder, actualAxis });
        }

        [Fact]
        public void Std1ReadsGlassesAndSubjectiveAndRefusesATruncatedLine()
        {
            var protocol = new Std1Protocol();

            // In "FR- 1.25+ 0.50 90" the fields are sign and sphere, sign and cylinder, then a
            // three-character axis; in "FL- 2.00+ 0.75180" the axis 180 fills its field with no
            // space before it.
            var glasses = (GlassesMessage)Assert.Single(Parse(protocol, "CL[CR]FR- 1.25+ 0.50 90[CR]FL- 2.00+ 0.75180[CR]AR+ 2.00[CR]AL+ 2.25[CR]PD63.5    [CR]*[CR][EOT]"));
            // The VF line holds three acuity values; the first two are checked as OD 1.0 and OS
            // 0.8.
            var subjective = (SubjectiveMessage)Assert.Single(Parse(protocol, "FC[CR]FR- 1.25- 0.50 90[CR]FL+ 0.75- 1.00 10[CR]VF1.0   0.8   1.0   [CR]AR+ 2.00[CR]AL+ 2.00[CR]PD62.0[CR]*[CR][EOT]"));
            // The FR line carries a sphere only, too short for its cylinder and axis, so Parse
            // returns null and logs an ArgumentOutOfRangeException as an error.
            var truncated = protocol.Parse(AsciiChar.Parse("CL[CR]FR- 1.25[CR]*[CR][EOT]"));

            AssertEye(-1.25m, 0.5m, 90, glasses.OD.Sphere, glasses.OD.Cylinder, glasses.OD.Axis);
            AssertEye(-2m, 0.75m, 180, glasses.OS.Sphere, glasses.OS.Cylinder, glasses.OS.Axis);
            Assert.Equal(new decimal?[] { 2m, 2.25m }, new[] { glasses.OD.Addition, glasses.OS.Addition });
            Assert.Equal(63.5m, glasses.PupillaryDistance);
            Assert.Equal(new decimal?[] { 1m, 0.8m }, new[] { subjective.OD.VisualAcuity, subjective.OS.VisualAcuity });
            Assert.Equal(62m, subjective.PupillaryDistance);
            Assert.Null(truncated);
            _scope.Logging.Verify(l => l.Log(It.IsAny<ArgumentOutOfRangeException>(), LogLevel.Error));
        }

        [Fact]
        public void NewReadsAnObjectiveRefractionAndAKeratometryFromOneTransmission()
        {
            // One transmission carries an RM and a KM section, each giving a message of its own.
            var data = Parse(new NewProtocol(), TopconHeader + "[STX]RM[CR][STX]OR- 1.25- 0.50 90[CR][STX]OL+ 0.75- 1.00 10[CR][STX]PD64.0[CR][STX]KM[CR]"
                + "[STX]CR07.8043.2718007.9042.72 90[CR][STX]CL07.7043.83 1007.8043.27100[CR][EOT]");

            var objective = data.OfType<ObjectiveMessage>().Single();
            var keratometry = data.OfType<KeratometryMessage>().Single();
            Assert.Equal(2, data.Length);
            AssertEye(-1.25m, -0.5m, 90, objective.OD.Sphere, objective.OD.Cylinder, objective.OD.Axis);
            AssertEye(0.75m, -1m, 10, objective.OS.Sphere, objective.OS.Cylinder, objective.OS.Axis);
            Assert.Equal(64m, objective.PupillaryDistance);
            // A keratometry line holds radius, dioptre and axis for one meridian, then the same
            // for the other: 07.80, 43.27, 180, then 07.90, 42.72, " 90".
            Assert.Equal(new decimal?[] { 7.8m, 7.9m, 43.27m, 42.72m }, new[] { keratometry.OD.Radius1, keratometry.OD.Radius2, keratometry.OD.Dioptrine1, keratometry.OD.Dioptrine2 });
            Assert.Equal(new int?[] { 180, 90, 10, 100 }, new[] { keratometry.OD.Axis1, keratometry.OD.Axis2, keratometry.OS.Axis1, keratometry.OS.Axis2 });
        }

        [Fact]
        public void ExtReadsABlankSignAndGivesNothingForJunk()
        {
            var protocol = new ExtProtocol();

            // There are no section tags: after the header line come the OD and OS refractions,
            // then the OD and OS keratometry, read by position; the OD sphere " 1.25" has a blank
            // sign and reads as +1.25.
            var data = Parse(protocol, "2016_03_15 PM 02:30 0001 64.5 12.00[CR]  1.25- 0.50 90[CR]+ 0.75- 1.00 10[CR]07.8043.2718007.9042.72 90[CR]07.7043.83 1007.8043.27100[CR]");
            // Junk gives an empty result, not the null that the truncated Std1 line gave.
            var junk = Parse(protocol, "garbage");

            var objective = data.OfType<ObjectiveMessage>().Single();
            var keratometry = data.OfType<KeratometryMessage>().Single();
            AssertEye(1.25m, -0.5m, 90, objective.OD.Sphere, objective.OD.Cylinder, objective.OD.Axis);
            AssertEye(0.75m, -1m, 10, objective.OS.Sphere, objective.OS.Cylinder, objective.OS.Axis);
            Assert.Equal(64.5m, objective.PupillaryDistance);
            Assert.Equal(new decimal?[] { 7.7m, 7.8m, 43.83m, 43.27m }, new[] { keratometry.OS.Radius1, keratometry.OS.Radius2, keratometry.OS.Dioptrine1, keratometry.OS.Dioptrine2 });
            Assert.Empty(junk);
        }

        [Fact]
        public void NidekReadsEachRecordAsOneMessageOfItsKind()
        {
            var protocol = new NidekProtocol();

            // The tag at the start of each record, @LM, @RT, DRM or DKM, decides its kind:
            // glasses, subjective, objective or keratometry.
            var glasses = Assert.IsType<GlassesMessage>(Assert.Single(Parse(protocol, "[SOH][STX]@LM[CR][STX] R- 1.25+ 0.50 90[CR][STX] L- 2.00+ 0.75180[CR][STX]AR+ 2.00[CR][STX]AL+ 2.25[CR][STX]PD63.0[CR][EOT]")));
            var subjective = Assert.IsType<SubjectiveMessage>(Assert.Single(Parse(protocol, "[SOH][STX]@RT[CR][STX]FR- 1.25- 0.50 90[CR][STX]FL+ 0.75- 1.00 10[CR][STX]AR+ 2.00[CR][STX]AL+ 2.00[CR][STX]VR 1.00[CR][STX]VL 0.80[CR][STX]PD62.0[CR][EOT]")));
            var objective = Assert.IsType<ObjectiveMessage>(Assert.Single(Parse(protocol, "[SOH]DRM[CR]OR- 1.25- 0.50 90[CR]OL+ 0.75- 1.00 10[CR]PD64.0[CR][EOT]")));
            // Here the CR/CL line holds both radii and one axis, and the dioptres sit on a DR/DL
            // line of their own.
            var keratometry = Assert.IsType<KeratometryMessage>(Assert.Single(Parse(protocol, "[SOH]DKM[CR][STX]CR 7.80 7.90180[CR][STX]DR43.2742.72[CR][STX]CL 7.70 7.80 10[CR][STX]DL43.8343.27[CR][EOT]")));

            AssertEye(-2m, 0.75m, 180, glasses.OS.Sphere, glasses.OS.Cylinder, glasses.OS.Axis);
            Assert.Equal(new decimal?[] { 2m, 2.25m }, new[] { glasses.OD.Addition, glasses.OS.Addition });
            Assert.Equal(63m, glasses.PupillaryDistance);
            Assert.Equal(new decimal?[] { 1m, 0.8m }, new[] { subjective.OD.VisualAcuity, subjective.OS.VisualAcuity });
            AssertEye(0.75m, -1m, 10, objective.OS.Sphere, objective.OS.Cylinder, objective.OS.Axis);
            Assert.Equal(64m, objective.PupillaryDistance);
            Assert.Equal(new decimal?[] { 7.8m, 7.9m, 43.27m, 42.72m }, new[] { keratometry.OD.Radius1, keratometry.OD.Radius2, keratometry.OD.Dioptrine1, keratometry.OD.Dioptrine2 });
            // Each record gives one axis per eye; the expected second axes, 90 for 180 and 100 for
            // 10, lie 90 degrees from it.
            Assert.Equal(new int?[] { 180, 90, 10, 100 }, new[] { keratometry.OD.Axis1, keratometry.OD.Axis2, keratometry.OS.Axis1, keratometry.OS.Axis2 });
        }

        [Fact]
        public void Ncp10ReadsAnObjectiveRefractionAndWorksOutTheKeratometryDioptres()
        {
            var protocol = new Ncp10Protocol();

            // PD64 has no decimals and still reads as 64.
            var objective = (ObjectiveMessage)Assert.Single(Parse(protocol, "[SOH]DRM[CR]OR- 1.25- 0.50 90[CR]OL+ 0.75- 1.00 10[CR]PD64[CR][EOT]"));
            // The R and L fields hold radius 1, radius 2 and a three-digit axis, then a fourth
            // value not checked here; the dioptres checked below are not in the text, so the
            // protocol works them out.
            var keratometry = (KeratometryMessage)Assert.Single(Parse(protocol, "[SOH]DKM[STX]R07.8007.9018007.85[ETB]L07.7007.8001007.75[ETB][EOT]"));

            AssertEye(-1.25m, -0.5m, 90, objective.OD.Sphere, objective.OD.Cylinder, objective.OD.Axis);
            Assert.Equal(64m, objective.PupillaryDistance);
            Assert.Equal(new decimal?[] { 7.8m, 7.9m, 42.58m, 42.04m }, new[] { keratometry.OD.Radius1, keratometry.OD.Radius2, keratometry.OD.Dioptrine1, keratometry.OD.Dioptrine2 });
            Assert.Equal(new int?[] { 180, 90, 10, 100 }, new[] { keratometry.OD.Axis1, keratometry.OD.Axis2, keratometry.OS.Axis1, keratometry.OS.Axis2 });
        }

        [Fact]
        public void MoellerWedelReadsASubjectiveRefractionWithPrismsInBothLayouts()
        {
            // The default layout tags each key with _R or _L and groups the keys under RIGHT, LEFT
            // and BOTH.
            var old = (SubjectiveMessage)Assert.Single(Parse(new MoellerWedelDefaultProtocol(), "[STX]LUNAPLUS[CR][LF]DATA[CR][LF]CO[CR][LF]RIGHT[CR][LF]SPH_F_R: - 1.25[CR][LF]CYL_R  : - 0.50[CR][LF]AXIS_R :     90[CR][LF]VIS_C_R:   1.00[CR][LF]PRISM_R:  1.50 IN[CR][LF]"
                + "LEFT[CR][LF]SPH_F_L: + 0.75[CR][LF]CYL_L  : - 1.00[CR][LF]AXIS_L :     10[CR][LF]VIS_C_L:   0.80[CR][LF]PRISM_L:  0.50 UP[CR][LF]BOTH[CR][LF]PD_G   :  64.00[CR][LF][ETX]"));
            // The new layout uses plain keys under R and L sections and has no acuity lines, which
            // is why acuity is checked on old only.
            var @new = (SubjectiveMessage)Assert.Single(Parse(new MoellerWedelNewProtocol(), "[STX]COMP[CR][LF]DATA[CR][LF]CO[CR][LF]R[CR][LF]SPH_F: - 1.25[CR][LF]CYL  : - 0.50[CR][LF]AXIS :     90[CR][LF]PRISM:   1.50 IN[CR][LF]"
                + "L[CR][LF]SPH_F: + 0.75[CR][LF]CYL  : - 1.00[CR][LF]AXIS :     10[CR][LF]PD   :     64[CR][LF][ETX]"));

            foreach (var message in new[] { old, @new })
            {
                AssertEye(-1.25m, -0.5m, 90, message.OD.Sphere, message.OD.Cylinder, message.OD.Axis);
                AssertEye(0.75m, -1m, 10, message.OS.Sphere, message.OS.Cylinder, message.OS.Axis);
                // A prism of 1.50 IN is horizontal, with its base stored as the first letter of
                // the direction.
                Assert.Equal(1.5m, message.OD.PrismH);
                Assert.Equal('I', message.OD.PrismHBase);
                Assert.Equal(64m, message.PupillaryDistance);
            }
            Assert.Equal(new decimal?[] { 1m, 0.8m }, new[] { old.OD.VisualAcuity, old.OS.VisualAcuity });
            Assert.Equal(0.5m, old.OS.PrismV);
            Assert.Equal('U', old.OS.PrismVBase);
        }

        [Fact]
        public void MoellerWedelStoresAPrismByItsBaseForEitherEye()
        {
            var old = (SubjectiveMessage)Assert.Single(Parse(new MoellerWedelDefaultProtocol(), "[STX]LUNAPLUS[CR][LF]DATA[CR][LF]CO[CR][LF]RIGHT[CR][LF]PRISM_R:  1.00 UP[CR][LF]LEFT[CR][LF]PRISM_L:  2.00 OUT[CR][LF][ETX]"));
            var @new = (SubjectiveMessage)Assert.Single(Parse(new MoellerWedelNewProtocol(), "[STX]COMP[CR][LF]DATA[CR][LF]CO[CR][LF]R[CR][LF]PRISM:   1.00 UP[CR][LF]L[CR][LF]PRISM:   2.00 OUT[CR][LF][ETX]"));

            foreach (var message in new[] { old, @new })
            {
                // The direction picks the component: UP fills PrismV, OUT fills PrismH, and the
                // other component stays null.
                Assert.Equal(new decimal?[] { null, 1m, 2m, null }, new[] { message.OD.PrismH, message.OD.PrismV, message.OS.PrismH, message.OS.PrismV });
                Assert.Equal(new char?[] { 'U', 'O' }, new[] { message.OD.PrismVBase, message.OS.PrismHBase });
            }
        }

        [Fact]
        public void NidekReadsAGlassesAndARefractionFrameOfOneReadEachWithItsOwnAdditionsAndPd()
        {
            const string glassesFrame = "[SOH][STX]@LM[CR][STX] R- 1.25+ 0.50 90[CR][STX] L- 2.00+ 0.75180[CR][STX]AR+ 2.00[CR][STX]AL+ 2.25[CR][STX]PD63.0[CR][EOT]";
            const string refractionFrame = "[SOH][STX]@RT[CR][STX]FR- 1.25- 0.50 90[CR][STX]FL+ 0.75- 1.00 10[CR][STX]AR+ 1.50[CR][STX]AL+ 1.75[CR][STX]VR 1.00[CR][STX]VL 0.80[CR][STX]PD62.0[CR][EOT]";

            // Both orders are read, so a value carried over from the first frame into the second
            // would show.
            foreach (var read in new[] { glassesFrame + refractionFrame, refractionFrame + glassesFrame })
            {
                var data = Parse(new NidekProtocol(), read);

                var glasses = data.OfType<GlassesMessage>().Single();
                var subjective = data.OfType<SubjectiveMessage>().Single();
                Assert.Equal(new decimal?[] { 2m, 2.25m, 63m }, new[] { glasses.OD.Addition, glasses.OS.Addition, glasses.PupillaryDistance });
                // The refraction frame's additions 1.50 and 1.75 and its PD of 62 stay apart from
                // the glasses' 2.00, 2.25 and 63.
                Assert.Equal(new decimal?[] { 1.5m, 1.75m, 62m }, new[] { subjective.OD.Addition, subjective.OS.Addition, subjective.PupillaryDistance });
            }
        }

        [Fact]
        public void NewReadsTheGlassesAdditionsWholeAndEachFrameOfOneReadWithItsOwnPd()
        {
            const string glassesFrame = TopconHeader + "[STX]LM[CR][STX] R- 1.25+ 0.50 90[CR][STX] L- 2.00+ 0.75180[CR][STX]AR+ 2.25 + 2.25[CR][STX]AL+ 1.75 + 1.75[CR][STX]PD63.031.531.5[CR][EOT]";
            const string refractionFrame = TopconHeader + "[STX]RM[CR][STX]OR- 1.25- 0.50 90[CR][STX]OL+ 0.75- 1.00 10[CR][STX]PD64.0[CR][EOT]";

            foreach (var read in new[] { glassesFrame + refractionFrame, refractionFrame + glassesFrame })
            {
                var data = Parse(new NewProtocol(), read);

                var glasses = data.OfType<GlassesMessage>().Single();
                AssertEye(-2m, 0.75m, 180, glasses.OS.Sphere, glasses.OS.Cylinder, glasses.OS.Axis);
                // The expected additions are 2.25 and 1.75, not the 4.50 and 3.50 that the two
                // fields of each line sum to, and PD is the 63.0 total.
                Assert.Equal(new decimal?[] { 2.25m, 1.75m, 63m }, new[] { glasses.OD.Addition, glasses.OS.Addition, glasses.PupillaryDistance });
                Assert.Equal(64m, data.OfType<ObjectiveMessage>().Single().PupillaryDistance);
            }
        }

        [Fact]
        public void AnObjectiveRefractionIsFormattedForExportInEachProtocolsLayout()
        {
            var message = new ObjectiveMessage { OD = new ObjectiveValue(-1.25m, -0.5m, 90), OS = new ObjectiveValue(0.75m, -1m, 10), PupillaryDistance = 64m };

            // Std1 export writes the whole frame, including a PD field padded with spaces as on
            // read.
            Assert.Equal(AsciiChar.Parse("@SETRM[CR]*[CR]RM[CR]FR- 1.25- 0.50 90[CR]FL+ 0.75- 1.00 10[CR]G  [CR]PD64.0    [CR]*[CR][EOT]"), new Std1Protocol().Format(message));
            // Only the part after the header is compared; PD is written as the total followed by
            // two equal halves, 32.0 each.
            Assert.EndsWith(AsciiChar.Parse("[CR]RM[CR][STX]OR- 1.25- 0.50 90[CR][STX]OL+ 0.75- 1.00 10[CR][STX]PD64.032.032.0[CR][EOT]"), new NewProtocol().Format(message));
            // The twelve digits after ID are masked before comparing; NidekProtocol writes PD
            // without decimals.
            Assert.Equal(AsciiChar.Parse("[SOH]DRL[STX]ID[ETB]DRM[STX]OR- 1.25- 0.50 90[ETB]OL+ 0.75- 1.00 10[ETB]PD64[ETB][EOT]"), Regex.Replace(new NidekProtocol().Format(message), @"ID\d{12}", "ID"));
            Assert.Equal(AsciiChar.Parse("[STX]LUNAPLUS[CR][LF]DATA[CR][LF]CO[CR][LF]RIGHT[CR][LF]SPH_F_R: - 1.25[CR][LF]CYL_R  : - 0.50[CR][LF]AXIS_R :     90[CR][LF]"
                + "LEFT[CR][LF]SPH_F_L: + 0.75[CR][LF]CYL_L  : - 1.00[CR][LF]AXIS_L :     10[CR][LF]BOTH[CR][LF]PD_G   :  64.00[CR][LF][ETX]"), new MoellerWedelDefaultProtocol().Format(message));
            // ExtProtocol has no export layout and refuses to format.
            Assert.Throws<NotSupportedException>(() => new ExtProtocol().Format(message));
        }
    }
}
