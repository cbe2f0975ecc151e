using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.AccountingModule.Tools
{
    public partial class EsrReader
    {
        /// <summary>
        /// The CSV form of the payment file: one payment a line, "invoice number;amount;payment
        /// date", e.g. "1234;125.50;15.03.2024" (the amount with a point, the date as dd.MM.yyyy).
        /// It names the invoice itself, so no participant number is matched. As in V11, lines of
        /// another shape (a header) are skipped uncounted, and a line that fits but does not parse
        /// counts as Bad.
        /// </summary>
        private void ReadCsv(string data)
        {
            var regex = new Regex(@"^(?<InvoiceId>\d+);(?<Amount>\d+(\.\d+)?);(?<Date>\d{2}\.\d{2}\.\d{4})$");
            foreach (var line in data.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var match = regex.Match(line);
                if (!match.Success)
                {
                    continue;
                }

                this.Total++;
                try
                {
                    var result = this.EntityFactory.Create<IInvoiceStatusPaid>();
                    result.InvoiceId = int.Parse(match.Groups["InvoiceId"].Value);
                    result.Amount = decimal.Parse(match.Groups["Amount"].Value, CultureInfo.InvariantCulture);
                    result.Date = DateTime.ParseExact(match.Groups["Date"].Value, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                    result.ProcessDate = DateTime.Today;
                    result.ReadType = (int?)BookingReadingType.Esr;
                    this.Result.Add(result);
                    this.Good++;
                }
                catch
                {
                    this.Bad++;
                }
            }
        }
    }
}
