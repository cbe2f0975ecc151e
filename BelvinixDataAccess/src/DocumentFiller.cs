using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Belvinix.Common.Enumerations;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// Report documents, Word (docx) or OpenDocument (odt). A template names the values it shows
    /// as {Variable.Property}, for example {Patient.Address.City}: the variable is the name of a
    /// data source, the property a path through the record chosen for it. A record not chosen
    /// gives an empty text; a variable or property that does not exist stays as written.
    /// A value of several lines gives line breaks. A path through a collection gives one line per
    /// item, in the collection's order: {Day.Operations.Start} and {Day.Operations.PatientField}
    /// in two cells of a table list each operation's start beside its patient.
    /// </summary>
    public static class DocumentFiller
    {
        private static readonly Regex Placeholder = new Regex(@"\{([^{}.]+)\.([^{}]+)\}");
        private static readonly XNamespace Text = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
        private const string OdtMimeType = "application/vnd.oasis.opendocument.text";

        /// <summary>
        /// The format of a document: odt when it holds content.xml, else docx.
        /// </summary>
        public static string FormatOf(byte[] document)
        {
            using (var zip = new ZipArchive(new MemoryStream(document), ZipArchiveMode.Read))
                return zip.GetEntry("content.xml") != null ? DocumentFormatType.Odt.DisplayName : DocumentFormatType.Docx.DisplayName;
        }

        /// <summary>
        /// The template with its placeholders replaced by the values of the records, written in
        /// the culture.
        /// </summary>
        public static byte[] Fill(byte[] template, IDictionary<string, object> records, CultureInfo culture)
        {
            Func<string, string> replace = text => Placeholder.Replace(text, match =>
            {
                object record;
                if (!records.TryGetValue(match.Groups[1].Value, out record))
                    return match.Value;
                var values = new[] { record };
                foreach (var name in match.Groups[2].Value.Split('.'))
                {
                    values = values.SelectMany(v => v is IEnumerable items && !(v is string) ? items.Cast<object>() : new[] { v }).ToArray();
                    var properties = values.Select(v => v?.GetType().GetProperty(name)).ToArray();
                    if (values.Where((v, i) => v != null && properties[i] == null).Any())
                        return match.Value;
                    values = values.Select((v, i) => properties[i]?.GetValue(v)).ToArray();
                }
                return string.Join("\n", values.Select(value => value is DateTime date
                    ? date.ToString(date.TimeOfDay == TimeSpan.Zero ? "d" : "g", culture)
                    : Convert.ToString(value, culture) ?? ""));
            });
            return FormatOf(template) == DocumentFormatType.Odt.DisplayName ? FillOdt(template, replace) : FillDocx(template, replace);
        }

        private static byte[] FillDocx(byte[] template, Func<string, string> replace)
        {
            using (var stream = new MemoryStream())
            {
                stream.Write(template, 0, template.Length);
                using (var document = WordprocessingDocument.Open(stream, true))
                {
                    var main = document.MainDocumentPart;
                    var roots = new OpenXmlPartRootElement[] { main.Document }
                        .Concat(main.HeaderParts.Select(h => h.Header)).Concat(main.FooterParts.Select(f => f.Footer));
                    foreach (var paragraph in roots.SelectMany(r => r.Descendants<Paragraph>()).ToList())
                        FillParagraph(paragraph.Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>().ToList(), t => t.Text, (t, value) =>
                        {
                            var lines = value.Split('\n');
                            t.Text = lines[0];
                            t.Space = SpaceProcessingModeValues.Preserve;
                            OpenXmlElement last = t;
                            foreach (var line in lines.Skip(1))
                                last = last.InsertAfterSelf(new Break())
                                    .InsertAfterSelf(new DocumentFormat.OpenXml.Wordprocessing.Text(line) { Space = SpaceProcessingModeValues.Preserve });
                        }, replace);
                }
                return stream.ToArray();
            }
        }

        private static byte[] FillOdt(byte[] template, Func<string, string> replace)
        {
            using (var stream = new MemoryStream())
            {
                stream.Write(template, 0, template.Length);
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Update, true))
                    foreach (var entry in new[] { "content.xml", "styles.xml" }.Select(zip.GetEntry).Where(e => e != null))
                    {
                        XDocument xml;
                        using (var content = entry.Open())
                            xml = XDocument.Load(content, LoadOptions.PreserveWhitespace);
                        foreach (var paragraph in xml.Descendants().Where(e => e.Name == Text + "p" || e.Name == Text + "h").ToList())
                            FillParagraph(paragraph.DescendantNodes().OfType<XText>().ToList(), t => t.Value, (t, value) =>
                            {
                                var lines = value.Split('\n');
                                t.Value = lines[0];
                                XNode last = t;
                                foreach (var line in lines.Skip(1))
                                {
                                    var next = new XText(line);
                                    last.AddAfterSelf(new XElement(Text + "line-break"), next);
                                    last = next;
                                }
                            }, replace);
                        using (var content = entry.Open())
                        {
                            content.SetLength(0);
                            xml.Save(content, SaveOptions.DisableFormatting);
                        }
                    }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A paragraph's text is spread over pieces (runs). A placeholder within a piece is
        /// replaced there; one that an editor split over several pieces puts the paragraph's
        /// whole text into its first piece.
        /// </summary>
        private static void FillParagraph<T>(IList<T> pieces, Func<T, string> get, Action<T, string> set, Func<string, string> replace)
        {
            var whole = string.Concat(pieces.Select(get));
            var filled = replace(whole);
            if (filled == whole)
                return;
            var texts = pieces.Select(p => replace(get(p))).ToList();
            if (string.Concat(texts) != filled)
                texts = pieces.Select((p, i) => i == 0 ? filled : "").ToList();
            for (var i = 0; i < pieces.Count; i++)
                if (texts[i] != get(pieces[i]))
                    set(pieces[i], texts[i]);
        }

        /// <summary>
        /// An empty document of the format (docx unless odt).
        /// </summary>
        public static byte[] Empty(string format)
        {
            using (var stream = new MemoryStream())
            {
                if (format == DocumentFormatType.Odt.DisplayName)
                    using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                    {
                        Add(zip, "mimetype", OdtMimeType);
                        Add(zip, "META-INF/manifest.xml",
                            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\" manifest:version=\"1.2\">" +
                            $"<manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"{OdtMimeType}\"/>" +
                            "<manifest:file-entry manifest:full-path=\"content.xml\" manifest:media-type=\"text/xml\"/></manifest:manifest>");
                        Add(zip, "content.xml",
                            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" " +
                            $"xmlns:text=\"{Text}\" office:version=\"1.2\"><office:body><office:text><text:p/></office:text></office:body></office:document-content>");
                    }
                else
                    using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
                        document.AddMainDocumentPart().Document = new Document(new Body(new Paragraph()));
                return stream.ToArray();
            }
        }

        private static void Add(ZipArchive zip, string name, string content)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name, CompressionLevel.NoCompression).Open(), new UTF8Encoding(false)))
                writer.Write(content);
        }
    }
}
