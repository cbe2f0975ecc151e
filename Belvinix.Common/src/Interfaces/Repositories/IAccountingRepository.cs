using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;


namespace Belvinix.Common.Interfaces.Repositories
{

    /// <summary>
    /// Interface representing the set of methods to handle accounting related data (invoice and service).
    /// </summary>
    public interface IAccountingRepository : IRepository
    {

        #region Command

        /// <summary>
        /// Send an open invoice to the TiersGarant.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the send invoice.</param>
        /// <param name="language">The language code to use.</param>
        Task SendInvoice(int invoiceId, string language);

        /// <summary>
        /// Update a status from sent to reminded.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the reminded invoice.</param>
        /// <param name="language">The language code to use.</param>
        Task RemindInvoice(int invoiceId, string language);

        /// <summary>
        /// Copy a given invoice and all its positions.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the source invoice.</param>
        /// <returns>The identifier of the new invoice.</returns>
        Task<int> ReopenInvoice(int invoiceId);

        /// <summary>
        /// Update a given invoice to paid, including additional manual entienties.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoice to update.</param>
        /// <param name="paymentDate">The date of the payment.</param>
        /// <param name="processDate">The date of the processing.</param>
        /// <param name="amount">The amount of paiment.</param>
        /// <param name="readType">The type of the card reader (optional).</param>
        /// <param name="comment">Any additional comment (optional).</param>
        Task UpdateInvoiceStatusToPaid(int invoiceId, DateTime paymentDate, DateTime processDate, decimal amount, int? readType, string comment);

        /// <summary>
        /// Creates a new open invoice.
        /// </summary>
        /// <param name="patientId">The unique identifier of the patient the invoice is for.</param>
        /// <returns>The unique identifier of the new created invoice.</returns>
        Task<int> CreateNewInvoice(int patientId);

        /// <summary>
        /// Updates the status of the invoice to <see cref="Enumerations.InvoiceStatusType.Sent"/> and adds the filename.
        /// </summary>
        /// <param name="invoiceId">The id of the invoice to edit.</param>
        /// <param name="filename">The filename to add.</param>
        Task UpdateInvoiceStatusToSent(int invoiceId, string filename);

        /// <summary>
        /// Delete an open or invalid invoice.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoice.</param>
        Task DeleteInvoice(int invoiceId);

        /// <summary>
        /// Generates new positions for the given invoice liking the system settings.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoice.</param>
        Task<IEnumerable<IInvoicePosition>> UpdateInvoicePositions(int invoiceId);

        /// <summary>
        /// Generates the emergency positions for the given invoice.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoice.</param>
        /// <param name="day">The day of the emergency invoice positions.</param>
        /// <param name="emergencyCode">The emergency code to be used.</param>
        Task GenerateEmergencyInvoicePositions(int invoiceId, DateTime day, int? emergencyCode);

        /// <summary>
        /// Add a new pinned service.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        /// <param name="serviceId">The unique identifier of the service.</param>
        Task PinService(int userId, int serviceId);

        /// <summary>
        /// Deletes the given pinned service.
        /// </summary>
        /// <param name="pinnedServiceId">The unique identifier of the pinned Service.</param>
        Task UnpinService(int pinnedServiceId);

        /// <summary>
        /// Sets the processed flag for the given invoice status.
        /// </summary>
        /// <param name="statusId">The unique identifier of the invoice Status.</param>
        /// <param name="value">The new value.</param>
        Task SetProcessedFlag(int statusId, bool value);

        /// <summary>
        /// Prints the given invoice as a pdf document and returns the fullpath to the file.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoice to print.</param>
        /// <param name="language">The language code to use.</param>
        /// <returns>The fullpath to the generated pdf.</returns>
        Task<string> PrintInvoice(int invoiceId, string language);

        /// <summary>
        /// Searches for Tarmed services with the given pattern.
        /// </summary>
        /// <param name="pattern">The pattern to search for in tarmed services.</param>
        Task<IEnumerable<IService>> SearchTarmedServices(string pattern);

        /// <summary>
        /// Searches for Services with the given pattern.
        /// </summary>
        /// <param name="pattern">The pattern to search for in tarmed services.</param>
        Task<IEnumerable<IService>> ServiceSmartSearch(string pattern);

        /// <summary>
        /// Searches for drugs with the given pattern.
        /// </summary>
        /// <param name="pattern">The pattern to search for in name, barcode, atc or product group.</param>
        Task<IEnumerable<IService>> SearchDrugs(string pattern);

        /// <summary>
        /// Checks if the given service can be deleted.
        /// </summary>
        /// <param name="serviceId">The id of the service that should be deleted.</param>
        Task<bool> CanDeleteService(int serviceId);

        /// <summary>
        /// Books the given payments on their invoices.
        /// </summary>
        /// <param name="bookings">The payments to book.</param>
        Task<int> BookInvoices(IEnumerable<IInvoiceStatusPaid> bookings);

        /// <summary>
        /// Runs validations on the given invoice and returns errors and warnings.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoice to validate.</param>
        /// <param name="language">The language code to use.</param>
        Task<IEnumerable<IWarning>> Validate(int invoiceId, string language);

        /// <summary>
        /// Updates the order of the invoice blocks for a specific user.
        /// The given order will define the new order value of the relations.
        /// </summary>
        /// <param name="update">The update collection</param>
        Task UpdateBlockOrder(IEnumerable<IBlockPositionUpdate> update);

        /// <summary>
        /// Updates the status of an invoice.
        /// </summary>
        /// <param name="id">The id of the invoice.</param>
        /// <param name="toStatus">The status to switch to.</param>
        /// <param name="reason">The reason of why the decision was met (needed when setting something to rejected).</param>
        Task UpdateInvoiceStatus(int id, InvoiceStatusType toStatus, string reason);

        #endregion Command

        #region Query


        /// <summary>
        /// Gets the given invoice for editing.
        /// </summary>
        /// <param name="id">The id of the entity.</param>
        /// <returns>The entity if it is found; otherwhise a new entity with default values.</returns>
        Task<IInvoiceCh> GetInvoiceForEdit(int id);


        /// <summary>
        /// Gets the current invoices that are open or sent for the given patient.
        /// </summary>
        /// <param name="patientId">The unique identifier of the patient.</param>
        Task<IEnumerable<int>> GetCurrentInvoiceIds(int patientId);

        /// <summary>
        /// Get invoices for the given patient by the type.
        /// </summary>
        /// <param name="patientId">The unique identifier of the patient.</param>
        Task<IEnumerable<IInvoiceCh>> GetInvoicesByPatient(int patientId);

        /// <summary>
        /// Gets the editable invoices of the given patient.
        /// </summary>
        /// <param name="patientId">The unique identifier of the patient.</param>
        Task<IEnumerable<IInvoice>> GetEditableInvoices(int patientId);

        /// <summary>
        /// Gets the given invoice including its states.
        /// </summary>
        /// <param name="invoiceId">The unique identifier of the invoice.</param>
        Task<IInvoiceCh> GetInvoiceWithStates(int invoiceId);

        /// <summary>
        /// Gets all invoice favourites for a single user.
        /// </summary>
        /// <returns>An enumeration of Invoice favourites.</returns>
        Task<IEnumerable<IInvoiceFavourite>> GetInvoiceFavouritesForEdit(int userId);

        /// <summary>
        /// Gets all the invoice blocks for edit.
        /// </summary>
        /// <returns>The complete list of invoice blocks.</returns>
        Task<IEnumerable<IInvoiceBlock>> GetInvoiceBlocksForEdit();

        /// <summary>
        /// Gets the summary of booked invoices with the given filters applied.
        /// </summary>
        /// <param name="filter">The filter to use.</param>
        Task<IInvoiceBookingSummary> GetInvoiceBookings(IInvoiceBookingFilter filter);

        /// <summary>
        /// Gets all the different sumamries for a certain patient.
        /// </summary>
        /// <param name="patientId">The unique identifier of the patient.</param>
        Task<IEnumerable<IInvoiceSummary>> GetSummariesForPatient(int patientId);

        /// <summary>
        /// Gets all invoices, that are still open and have an amount greater zero.
        /// </summary>
        Task<IEnumerable<IOpenInvoiceSummary>> GetOpenInvoices();

        /// <summary>
        /// Gets all invoices, that are marked as invalid.
        /// </summary>
        Task<IEnumerable<IInvalidInvoiceSummary>> GetInvalidInvoices();

        /// <summary>
        /// Gets all invoices, that are marked as sent.
        /// </summary>
        Task<IEnumerable<ISentInvoiceSummary>> GetSentInvoices();

        /// <summary>
        /// Gets all rejected invoices.
        /// </summary>
        Task<IEnumerable<IRejectedInvoiceSummary>> GetRejectedInvoices();

        /// <summary>
        /// Gets all invoices, that are marked as reminded.
        /// </summary>
        Task<IEnumerable<IRemindedInvoiceSummary>> GetRemindedInvoices();

        /// <summary>
        /// Gets all invoices, that are marked as paid.
        /// </summary>
        Task<IEnumerable<IPaidInvoiceSummary>> GetPaidInvoices();

        /// <summary>
        /// Gets all the different services for edit.
        /// </summary>
        Task<IEnumerable<IService>> GetServicesForEdit();

        /// <summary>
        /// Gets all invoice favourites for the given user.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        /// <returns>A collection of favourites.</returns>
        Task<IEnumerable<IInvoiceFavourite>> GetFavouritesForUser(int userId);

        /// <summary>
        /// Gets all custom services.
        /// </summary>
        /// <returns>A collection of custom services.</returns>
        Task<IEnumerable<IService>> GetCustomServices();

        /// <summary>
        /// Gets all consumables
        /// </summary>
        /// <returns>A collection of consumables.</returns>
        Task<IEnumerable<IService>> GetConsumables();

        /// <summary>
        /// Gets all drugs.
        /// </summary>
        /// <returns>A collection of drugs.</returns>
        Task<IEnumerable<IService>> GetDrugs();

        /// <summary>
        /// Gets the service suggestions based on the favourites from a user.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        Task<IEnumerable<IService>> GetFavouriteSuggestionsForUser(int userId);

        /// <summary>
        /// Gets the service suggestions for the how often they haven been used by the user.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        Task<IEnumerable<IService>> GetFrequentSuggestionsForUser(int userId);

        /// <summary>
        /// Gets the pinned service suggestions for the given user.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        Task<IEnumerable<IService>> GetPinnedSuggestionsForUser(int userId);

        /// <summary>
        /// Gets the suggested services for the given patient.
        /// </summary>
        /// <param name="patientId">The unique identifier of the patient.</param>
        Task<IEnumerable<IService>> GetSuggestionsForPatient(int patientId);

        /// <summary>
        /// Gets all pinned services for a specific user.
        /// </summary>
        /// <param name="userId">The unique identifier of the user.</param>
        Task<IEnumerable<IPinnedService>> GetPinnedServicesForUser(int userId);

        /// <summary>
        /// Gets all diagnoses that match the given type and chapter.
        /// </summary>
        /// <param name="type">The unique identifier of the type (optional).</param>
        /// <param name="chapter">The unique identifier of the chapter (optional).</param>
        Task<IEnumerable<IDiagnosis>> GetDiagnosesForTypeAndChapter(int? type, int? chapter);

        /// <summary>
        /// Gets all the invoice statistic for this year and month.
        /// </summary>
        Task<IInvoiceStatistic> GetInvoiceStatistic();

        /// <summary>
        /// Gets the billing statistics for a given doctor with the date range.
        /// </summary>
        /// <param name="doctorId">The unique identifier of the doctor.</param>
        /// <param name="start">Minimum date of bill items to include.</param>
        /// <param name="end">Maximum date of bill items to include.</param>
        Task<IBillingStatistic> GetBillingStatisticForDoctor(int doctorId, DateTime start, DateTime end);

        /// <summary>
        /// Gets the sold drugs that match the filtering paramteres.
        /// If any of them is null, all enities are taken.
        /// </summary>
        /// <param name="doctorIds">The unique identifier of the doctor.</param>
        /// <param name="start">Minimum date of bill items to include.</param>
        /// <param name="end">Maximum date of bill items to include.</param>
        /// <param name="lang">The language to include.</param>
        Task<IEnumerable<IDrugStatistic>> GetDrugStatistic(int[] doctorIds, DateTime start, DateTime end, string lang);

        /// <summary> 
        /// Gets all invoice blocks that have the state of certified and that have the batch value channel.
        /// </summary>
        /// <returns>A colleciton of invoice blocks.</returns>
        Task<IEnumerable<IInvoiceBlock>> GetInvoiceBlocksForUser(int userId);

        /// <summary>
        /// Gets the booking summary of the given filter.
        /// </summary>
        Task<IInvoiceBookingSummary> GetBookingSummary(IInvoiceBookingFilter filter);
        
        /// <summary>
        /// Get service including its prices.
        /// </summary>
        /// <param name="id">The id of the service to retrieve.</param>
        Task<IService> GetServiceWithPrices(int id);

        /// <summary>
        /// Returns all drugs that have IsInjection = true
        /// </summary>
        Task<IEnumerable<IService>> GetInjectableDrugs();

        /// <summary>
        /// Gets the last injection done for this patient.
        /// </summary>
        /// <param name="patientId">The id of the patient whose last injection is sought.</param>
        /// <returns>The service that was last injected.</returns>
        Task<IService> GetLastInjection(int patientId);

        /// <summary>
        /// Gets the list of drugs for drop.
        /// </summary>
        Task<IEnumerable<IService>> GetDropDrugs();

        #endregion Query
    }
}
