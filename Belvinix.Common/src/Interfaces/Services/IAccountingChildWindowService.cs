using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.Common.Interfaces.Services
{

    /// <summary>
    /// Custom accounting child window methods.
    /// </summary>
    public interface IAccountingChildWindowService
    {
        /// <summary>
        /// Shows the invoice history child window.
        /// </summary>
        Task ShowInvoiceHistory(int invoiceId);

        /// <summary>
        /// Shows a special dialog (<see cref="InvoiceManualDialog"/>) to manual configure the status.
        /// </summary>
        /// <param name="type">The type of the status to be configured and saved.</param>
        Task<IInvoiceStatus> ShowManualStatusChange(InvoiceStatusType type);

        /// <summary>
        /// Shows the side select dialog <see cref="QuestionSideDialog"/> with a question of which side of the body is seeking.
        /// </summary>
        Task<SideTypeResult> SelectSide();

        /// <summary>
        /// Shows the invoice select dialog <see cref="QuestionSideDialog"/> with a question to choose an invoice.
        /// All open invoices from all patients are shown.
        /// </summary>
        Task<IInvoice> SelectInvoice();

        /// <summary>
        /// Asks for the statistc password from the doctor.
        /// </summary>
        /// <param name="doctorId">The id of the doctor.</param>
        Task<bool?> AskForStatisticsPassword(int doctorId);

        /// <summary>
        /// Shows <see cref="QuestionDateDialog"/> to provide a choice to which date a sended invoice should be reverted to open.
        /// </summary>
        /// <param name="choices">The collection of dates to choose from.</param>
        Task<DateTime?> SelectDate(IEnumerable<DateTime> choices);

        /// <summary>
        /// Shows the invoice pdf inside <see cref="InvoicePdfDialog"/>.
        /// </summary>
        /// <param name="invoiceId">Unique identifier of the invoice.</param>
        /// <param name="accountingRepository">Instance of the accounting repository.</param>
        Task ShowPdfAsync(int invoiceId, IAccountingRepository accountingRepository);
    }
}
