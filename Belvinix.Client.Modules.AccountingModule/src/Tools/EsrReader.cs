/*
 * Turns payment data into paid-invoice status entities made by the injected factory, collecting
 * them in Result and counting matched, parsed and failed records. Read replaces Result and
 * dispatches on the data type. For V11, each line is checked against a fixed-width record pattern.
 * Each matching line is parsed into amount, credit date and invoice number, and the doctor list
 * supplies the biller whose participant number decides how many invoice digits to keep.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Enumerations;
using Common.Extensions;

namespace Belvinix.Client.Modules.AccountingModule.Tools
{
    public partial class EsrReader
    {
        public IList<IInvoiceStatusPaid> Result { get; private set; }

        /// <summary>
        /// Good plus Bad equals Total, which counts only V11 lines matching the record pattern;
        /// lines failing the pattern count in none of them.
        /// </summary>
        public int Good { get; set; }
        public int Bad { get; set; }
        public int Total { get; private set; }
        public IEntityFactory EntityFactory { get; private set; }

        public EsrReader(IEntityFactory entityFactory)
        {
            this.EntityFactory = entityFactory;
        }

        public void Read(string data, EsrDataType type, IEnumerable<IDoctorCh> doctors)
        {
            this.Result = new List<IInvoiceStatusPaid>();
            switch (type)
            {
                case EsrDataType.V11:
                    this.ReadV11(data, doctors);

                    break;
                case EsrDataType.Csv:
                    this.ReadCsv(data);

                    break;
                default:
                    // Any data type other than V11 and Csv is rejected.
                    throw new NotSupportedException();
            }
        }

        private void ReadV11(string data, IEnumerable<IDoctorCh> doctors)
        {
            // A record matches only as one exact fixed-width line of digits (ARef may also hold
            // spaces), optionally followed by 26 spaces.
            var regex = new Regex(@"^(?<TNr>\d{3})(?<PNr>\d{9})(?<RNr>\d{27})(?<Amount>\d{10})(?<ARef>[\d ]{10})(?<GDate>\d{6})(?<CDate>\d{6})\d{6}(?<MRef>\d{9})(?<RCode>\d)(?<VDate>\d{6})000(?<PTax>\d{4})([ ]{26}|)$");
            // Only CRLF separates records and empty entries are dropped; lines not matching the
            // pattern are skipped silently.
            var lines = data.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var line in lines)
            {
                if (regex.IsMatch(line))
                {
                    this.Total++;
                    if (this.ParseV11Line(regex, line, doctors))
                    {
                        this.Good++;
                    }
                    else
                    {
                        this.Bad++;
                    }
                }
            }
        }

        private bool ParseV11Line(Regex regex, string line, IEnumerable<IDoctorCh> doctors)
        {
            // Any failure below is swallowed and reported as false, and the entity is added only
            // after every field has parsed.
            try
            {
                var groups = regex.Match(line).Groups;
                var result = this.EntityFactory.Create<IInvoiceStatusPaid>();

                // The ten amount digits carry two implied decimals: 0000012550 becomes
                // 00000125.50, parsed invariantly as 125.50.
                var amount = groups["Amount"].Value.Substring(0, 8) + '.' + groups["Amount"].Value.Substring(8, 2);
                result.Amount = decimal.Parse(amount, CultureInfo.InvariantCulture);

                var dateString = groups["CDate"].Value;
                // The six digits are read as year, month, day with 20 prefixed to the year, so ab
                // cd ef becomes 20ab-cd-ef; an invalid date throws and the line counts as bad.
                var date = "20{0}-{1}-{2}".F(dateString.Substring(0, 2), dateString.Substring(2, 2), dateString.Substring(4, 2));
                result.Date = DateTime.Parse(date, CultureInfo.InvariantCulture);

                // Strips leading zeros and drops the final digit; if the digits have no leading
                // zero the match fails, the group is empty and int.Parse throws.
                var invoiceRegex = new Regex(@"^0+(?<InvoiceId>\d+)\d$");

                // The 27-digit reference splits into 10 participant digits and 17 invoice digits;
                // 00000000001234567 yields InvoiceId 123456.
                var invoiceData = groups["RNr"].Value.Substring(10);
                var participantDigits = groups["RNr"].Value.Substring(0, 10);
                var invoiceId = invoiceRegex.Match(invoiceData).Groups["InvoiceId"].Value;
                // The biller is the first doctor whose non-blank participant number occurs
                // anywhere inside the 10 participant digits.
                var biller = doctors.FirstOrDefault(d => !string.IsNullOrWhiteSpace(d.EsrParticipantNumber) && participantDigits.Contains(d.EsrParticipantNumber));
                if (biller != null && biller.EsrParticipantNumber.Length < 7)
                {
                    // A participant number shorter than 7 cuts that many fewer trailing digits:
                    // with 5 digits, 7 - 5 = 2 are dropped, so 123456 becomes 1234.
                    invoiceId = invoiceId.Substring(0, invoiceId.Length - (7 - biller.EsrParticipantNumber.Length));
                }

                result.InvoiceId = int.Parse(invoiceId);
                result.ProcessDate = DateTime.Today;
                result.ReadType = (int?)BookingReadingType.Esr;
                result.Text = groups["RNr"].Value;

                this.Result.Add(result);

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
