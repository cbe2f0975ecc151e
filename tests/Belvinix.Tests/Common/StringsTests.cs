/*
 * Checks the localized text holder through reflection. Every public string property of Strings
 * must be announced when the culture changes, must equal a static twin named with a Static suffix,
 * and must be read through the instance's own ResourceManager in that instance's culture. A
 * resource manager that echoes culture and key lets the last rule be seen without real
 * translations.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Belvinix.Common.Language;
using Xunit;

namespace Belvinix.Tests.Common
{
    public class StringsTests
    {
        /// <summary>
        /// Every public instance string property; the tests apply their rules to each one, so a
        /// text added to Strings is checked without editing these tests.
        /// </summary>
        private static readonly IEnumerable<PropertyInfo> Texts =
            typeof(Strings).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.PropertyType == typeof(string));

        /// <summary>
        /// Answers any key with culture and key joined by a colon, so culture it-CH and key Save
        /// read back as it-CH:Save.
        /// </summary>
        private class CultureEcho : ResourceManager
        {
            public override string GetString(string name, CultureInfo culture) => culture + ":" + name;
        }

        [Fact]
        public void ChangeCultureAnnouncesEveryTextAndItsStaticTwinBeforeCulture()
        {
            var strings = new Strings();
            var raised = new List<string>();
            strings.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            var culture = CultureInfo.GetCultureInfo("fr-CH");

            strings.ChangeCulture(culture);

            Assert.Same(culture, strings.Culture);
            // Only names raised before Culture count, so a text announced after Culture fails the
            // check.
            var texts = raised.Take(raised.IndexOf("Culture")).ToList();
            Assert.All(Texts, p => Assert.Contains(p.Name, texts));
            Assert.All(Texts, p => Assert.Contains(p.Name + "Static", texts));
        }

        [Fact]
        public void EveryStaticTwinReadsTheSingletonsTextUnderTheSameKey()
        {
            Assert.All(Texts, p => Assert.Equal(p.GetValue(Strings.Singleton), typeof(Strings).GetProperty(p.Name + "Static").GetValue(null)));
        }

        [Fact]
        public void AnInstanceReadsItsOwnResourcesInItsOwnCulture()
        {
            var strings = new Strings();
            typeof(Strings).GetProperty(nameof(Strings.ResourceManager)).SetValue(strings, new CultureEcho());

            strings.ChangeCulture(CultureInfo.GetCultureInfo("it-CH"));

            Assert.Equal("it-CH:Save", strings.Save);
            // The static twin still gives the resource text, so swapping one instance's resource
            // manager leaves the singleton as it was.
            Assert.Equal("Save", Strings.SaveStatic);
        }

        [Fact]
        public void TextsComeFromTheResourceAndAKeyWithoutTextGivesItsName()
        {
            Assert.Equal("Save and continue", Strings.Singleton.SaveAndContinue);
            Assert.Equal("Visual {0} from {1}", Strings.SubjectiveRefractionXOfYStatic);
            Assert.Equal("AcceptsTiersPayant", Strings.Singleton.AcceptsTiersPayant);
        }
    }
}
