using System;

namespace Belvinix.Client.Modules.AccountingModule.Tools
{
    public partial class EsrReader
    {
        /// <summary>
        /// The CSV form of the payment file; its reading comes with the bookings screen.
        /// </summary>
        private void ReadCsv(string data)
        {
            throw new NotSupportedException();
        }
    }
}
