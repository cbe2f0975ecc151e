/*
 * Renders an invoice, or one of its reminders, as PDF bytes with PDFsharp, with labels looked up
 * in the culture's resources. The write closure draws at the shared y, and newPage swaps the
 * shared graphics for a fresh A4 page and resets y, so every step draws where the last one left y.
 * Biller, patient and invoice data come first in rows of four cells, then the positions table,
 * which starts a page with repeated column titles once y passes Bottom, then the total. The
 * document is saved to memory and returned as bytes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Language;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// The PDF of an invoice or of one of its reminders (PDFsharp 6.2.4), in the given language:
    /// biller, patient, the invoice's data, its positions with their priced total.
    /// </summary>
    public static class InvoiceDocument
    {
        /// <summary>
        /// Left is the x of the first column in points; Bottom is the y past which the next
        /// position row goes on a new page (an A4 page is 842 points tall).
        /// </summary>
        private const double Left = 50;
        private const double Bottom = 790;

        static InvoiceDocument()
        {
            // Arial from Windows; where Windows' fonts are missing, the font PDFsharp ships.
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            GlobalFontSettings.FallbackFontResolver = new FailsafeFontResolver();
        }

        /// <summary>
        /// The invoice needs its patient and biller with their addresses, and its positions with
        /// their services and texts.
        /// </summary>
        public static byte[] Render(Invoice invoice, int? reminderLevel, CultureInfo culture)
        {
            Func<string, string> text = key => Strings.Singleton.ResourceManager.GetString(key, culture);
            var font = new XFont("Arial", 9);
            var bold = new XFont("Arial", 9, XFontStyleEx.Bold);
            var document = new PdfDocument();
            document.Info.Title = $"{text("Invoice")} {invoice.Id}";
            XGraphics graphics = null;
            var y = 0d;
            // Null values draw as empty text, so missing biller or patient fields leave blanks;
            // graphics is null until newPage first runs.
            Action<string, XFont, double> write = (value, style, x) => graphics.DrawString(value ?? "", style, XBrushes.Black, x, y);
            Action newPage = () =>
            {
                // Disposing the previous page's graphics ends drawing on it; on the first call
                // graphics is still null.
                graphics?.Dispose();
                var page = document.AddPage();
                page.Size = PageSize.A4;
                graphics = XGraphics.FromPdfPage(page);
                y = 60;
            };

            newPage();
            // With reminderLevel 2 the 16-point title reads the Reminder text followed by 2.
            write(reminderLevel == null ? text("Invoice") : $"{text("Reminder")} {reminderLevel}", new XFont("Arial", 16, XFontStyleEx.Bold), Left);
            y += 30;
            var biller = invoice.Biller;
            var patient = invoice.Patient;
            foreach (var line in new[]
            {
                new[] { text("Biller"), biller?.FullName, text("Patient"), patient?.FullName },
                new[] { "", biller?.Address?.Street1, text("BirthDate"), patient?.BirthDate.ToString("d", culture) },
                new[] { "", $"{biller?.Address?.Zip} {biller?.Address?.City}", "", patient?.Address?.Street1 },
                new[] { text("ZsrNumber"), biller?.ZsrNumber, "", $"{patient?.Address?.Zip} {patient?.Address?.City}" },
                new[] { text("EanNumber"), biller?.EanNumber, "", "" },
                new[] { text("InvoiceNumber"), invoice.Id.ToString(), text("BillingLaw"), invoice.BillingLawType.DisplayName },
                new[] { text("DateFrom"), invoice.Created.ToString("d", culture), text("BillingMode"), invoice.BillingModeType.DisplayName },
                new[] { text("DateTo"), invoice.End.ToString("d", culture), "", "" }
            })
            {
                // Each row is label, value, label, value at x = 50, 140, 310 and 400, then y moves
                // down 14.
                write(line[0], bold, Left);
                write(line[1], font, Left + 90);
                write(line[2], bold, Left + 260);
                write(line[3], font, Left + 350);
                y += 14;
            }

            // Offsets from Left, one per column in the order of the titles and cells, so Date sits
            // at x 50 and Price at x 520.
            var columns = new[] { 0d, 60, 95, 150, 400, 430, 470 };
            Action header = () =>
            {
                y += 10;
                var titles = new[] { "Date", "Tariff", "Code", "Text", "Side", "Quantity", "Price" };
                for (var i = 0; i < titles.Length; i++)
                    write(text(titles[i]), bold, Left + columns[i]);
                y += 14;
            };
            header();
            foreach (var position in invoice.InvoicePositions.OrderBy(p => p.Date).ThenBy(p => p.SortIndex))
            {
                // Checked before a row is drawn: after rows 12 apart, a row at y 790 stays on the
                // page and the next, at 802, opens a new one.
                if (y > Bottom)
                {
                    newPage();
                    header();
                }
                var service = position.Service;
                // The service text in the culture's language wins over service.Text; a side named
                // None shows blank; 1.5 prints as 1.5 and a price of 12 as 12.00.
                var cells = new[]
                {
                    position.Date.ToString("d", culture), service?.Tariff, service?.Code,
                    service?.ServiceTexts?.FirstOrDefault(t => t.Language == culture.TwoLetterISOLanguageName)?.Text ?? service?.Text,
                    position.SideType.DisplayName == "None" ? "" : position.SideType.DisplayName,
                    position.Amount.ToString("0.##", culture), position.Price.ToString("0.00", culture)
                };
                for (var i = 0; i < cells.Length; i++)
                    write(cells[i], font, Left + columns[i]);
                y += 12;
            }
            y += 10;
            // The total's label sits in the Side column and its amount in the Price column.
            write(text("TotalChf"), bold, Left + columns[4]);
            write(invoice.Price.ToString("0.00", culture), bold, Left + columns[6]);
            // The last page's graphics is disposed before the document is saved.
            graphics.Dispose();

            using (var stream = new MemoryStream())
            {
                document.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
