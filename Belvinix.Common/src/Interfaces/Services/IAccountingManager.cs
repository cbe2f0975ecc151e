using System;
using System.Collections.Generic;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Interfaces.Services
{
    /// <summary>
    /// Interface defining the accounting manager.
    /// The manger controlls the entire flow of an invoice and starts different tasks.
    /// </summary>
    public interface IAccountingManager
    {
        /// <summary>
        /// Initializes the accounting manager.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Prints the given invoice to pdf and asks the corresponding printer port provider to print it.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoce.</param>
        string PrintInvoice(int invoiceId);

        /// <summary>
        /// Prints the given invoice to pdf and asks the corresponding printer port provider to print it.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoce.</param>
        string PrintReminder(int invoiceId);

        /// <summary>
        /// Sends all open invoice that are not rejected.
        /// </summary>
        /// <param name="language">The language to use for the invoice.</param>
        void SendAllOpenInvoices(string language);

        /// <summary>
        /// Sends all openn invoices that are payed by a insurance.
        /// </summary>
        /// <param name="all">
        /// True to send all; otherwise false to send only the tiers garant invoices, that should be sent today.
        /// </param>
        /// <param name="language">The language to use for the invoice.</param>
        void SendAllTiersPayant(bool all, string language);

        /// <summary>
        /// Send all invoices until the given date regardless if the invoice is a tiers payant or not.
        /// </summary>
        /// <param name="until">The date until the invoices should be sent.</param>
        /// <param name="language">The language to use for the invoice.</param>
        void SendAllUntil(DateTime until, string language);

        /// <summary>
        /// Sends all sent invoices that are currently due.
        /// </summary>
        void SendDueInvoices();

        /// <summary>
        /// Sends the given invoice to the TG provider and shows any dialogs but notes those to send it at the day.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoice.</param>
        /// <param name="isMassSending">True if mass sending i.e. sendAll;otherwise false.</param>
        void SendInvoice(int invoiceId, bool isMassSending = false);

        /// <summary>
        /// Sends the given reminder to the TG provider.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoice.</param>
        void SendReminder(int invoiceId);

        /// <summary>
        /// Runs accounting validations for the given invoice and returns all collected errors and
        /// warnings that have been thrown by the internal verification components.
        /// </summary>
        /// <param name="invoiceId">The id of the invoice to validate.</param>
        /// <param name="language">The language code of the invoice.</param>
        IEnumerable<IValidationError> Validate(int invoiceId, string language);
    }
}
