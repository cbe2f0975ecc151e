using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Belvinix.Common.Config;
using Belvinix.Common.Data;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Intermediary;

namespace Belvinix.DataAccess
{
    /// <summary>
    /// Invoices, their states and positions, services, blocks and favourites, and the accounting
    /// lists and statistics. An invoice's state is its latest status. Positions are priced from
    /// their service's price valid on their date; a TARMED price is (medical tax points x medical
    /// weight + technical tax points x technical weight) x the tax point value of the invoice's
    /// billing law and the biller's canton (else any canton) valid on that date. The PDFs of an
    /// invoice lie in its folder (InvoiceFolder); sending and reminding hand them to the
    /// intermediary of the accounting configuration.
    /// </summary>
    public class AccountingRepository : Repository, IAccountingRepository
    {
        private const int SuggestionCount = 10;

        private readonly ISettingsRepository _settingsRepository;
        private readonly IAuthService _authService;
        private readonly IAccountingBusinessEngine _businessEngine;

        public AccountingRepository(BelvinixContextFactory contextFactory, ISettingsRepository settingsRepository, IAuthService authService,
            IAccountingBusinessEngine businessEngine)
            : base(contextFactory)
        {
            _settingsRepository = settingsRepository;
            _authService = authService;
            _businessEngine = businessEngine;
        }

        /// <summary>
        /// Where an invoice's PDFs lie: Invoices\{invoiceId} in the patient files folder, the
        /// invoice as {invoiceId}.pdf and its reminders as {invoiceId}_Reminder{level}.pdf.
        /// </summary>
        public static string InvoiceFolder(BelvinixServerConfig config, int invoiceId)
        {
            return Path.Combine(config.FullPatientFilesPath, "Invoices", invoiceId.ToString(CultureInfo.InvariantCulture));
        }

        #region Command

        /// <summary>
        /// An invoice with severe warnings gets the state Incorrect with them as its reason;
        /// otherwise it is priced, written and handed to the intermediary, and is Sent.
        /// </summary>
        public async Task SendInvoice(int invoiceId, string language)
        {
            var invoice = await Printable(invoiceId);
            if (!invoice.CurrentState.CanSend)
                throw new InvalidOperationException($"Invoice {invoiceId} cannot be sent in the state {invoice.State.DisplayName}.");
            var config = await _settingsRepository.GetServerConfig();
            var intermediary = IntermediaryOf(config);
            var severe = (await Validate(invoice, language)).Where(w => w.WarningType == WarningType.Severe.Value).ToList();
            if (severe.Any())
                AddStatus(invoice, new InvoiceStatusError { Reason = string.Join("\n", severe.Select(w => $"{w.Title}: {w.Text}")) });
            else
            {
                var path = await Write(invoice, null, language, config);
                AddSent(invoice, await intermediary.Transmit(Path.GetFileName(path), File.ReadAllBytes(path)), InvoiceSendType.Electronic);
            }
            await Save();
        }

        /// <summary>
        /// A sent or reminded invoice gets its next reminder, written and handed to the
        /// intermediary.
        /// </summary>
        public async Task RemindInvoice(int invoiceId, string language)
        {
            var invoice = await Printable(invoiceId);
            if (!invoice.State.CanRemind)
                throw new InvalidOperationException($"Invoice {invoiceId} cannot be reminded in the state {invoice.State.DisplayName}.");
            var config = await _settingsRepository.GetServerConfig();
            var intermediary = IntermediaryOf(config);
            var level = invoice.States.OfType<InvoiceStatusReminded>().Select(r => r.ReminderLevel).DefaultIfEmpty().Max() + 1;
            var path = await Write(invoice, level, language, config);
            await intermediary.Transmit(Path.GetFileName(path), File.ReadAllBytes(path));
            AddStatus(invoice, new InvoiceStatusReminded { ReminderLevel = level });
            await Save();
        }

        /// <summary>
        /// A rejected invoice is copied, with its positions and diagnoses, into a new open one.
        /// </summary>
        public async Task<int> ReopenInvoice(int invoiceId)
        {
            var source = await LoadOne(c => Invoices(c).Include(i => i.DiagnosisEntries).First(i => i.Id == invoiceId));
            if (!source.CurrentState.CanReopen)
                throw new InvalidOperationException($"Invoice {invoiceId} cannot be reopened in the state {source.State.DisplayName}.");
            var copy = new Invoice
            {
                Created = source.Created, Length = source.Length, RemarksInternal = source.RemarksInternal, RemarksExternal = source.RemarksExternal,
                BillingMode = source.BillingMode, BillingLaw = source.BillingLaw, TreatmentReasonType = source.TreatmentReasonType,
                CaseNumber = source.CaseNumber, Price = source.Price, PatientId = source.PatientId, Patient = source.Patient,
                BillerId = source.BillerId, Biller = source.Biller, States = new List<InvoiceStatus>(),
                InvoicePositions = source.InvoicePositions.Select(p => new InvoicePosition
                {
                    Amount = p.Amount, Date = p.Date, SortIndex = p.SortIndex, Session = p.Session, Reference = p.Reference, Side = p.Side,
                    Price = p.Price, ServiceId = p.ServiceId, Service = p.Service, ServiceProviderId = p.ServiceProviderId, ServiceProvider = p.ServiceProvider
                }).ToList(),
                DiagnosisEntries = source.DiagnosisEntries.Select(d => new DiagnosisEntry { DiagnosisId = d.DiagnosisId, Diagnosis = d.Diagnosis }).ToList()
            };
            foreach (var position in copy.InvoicePositions)
                position.Invoice = copy;
            foreach (var entry in copy.DiagnosisEntries)
                entry.Invoice = copy;
            AddDeep(copy);
            AddStatus(copy, new InvoiceStatusOpen());
            await Save();
            return copy.Id;
        }

        public async Task UpdateInvoiceStatusToPaid(int invoiceId, DateTime paymentDate, DateTime processDate, decimal amount, int? readType, string comment)
        {
            AddStatus(await LoadOne(c => Invoices(c).First(i => i.Id == invoiceId)), new InvoiceStatusPaid
            {
                Date = paymentDate, ProcessDate = processDate, Amount = amount, ReadType = readType, Reason = comment
            });
            await Save();
        }

        /// <summary>
        /// An open invoice from today for the patient's billing mode, billed by the fixed biller of
        /// the signed-in user's accounting setting (else the practice's), else by the patient's
        /// attending doctor; it takes the length of the patient's last invoice where the setting
        /// says so.
        /// </summary>
        public async Task<int> CreateNewInvoice(int patientId)
        {
            var patient = await LoadOne(c => c.Set<Patient>().First(p => p.Id == patientId));
            var setting = (await _settingsRepository.GetServerConfig()).AccountingConfig.SettingFor(_authService.AuthenticatedUser.Id);
            var previous = await LoadOne(c => c.Set<Invoice>().Where(i => i.PatientId == patientId).OrderByDescending(i => i.Id)
                .Select(i => (int?)i.Length).FirstOrDefault());
            var invoice = new Invoice
            {
                Created = DateTime.Today,
                Length = setting.DefaultLengthType == DefaultLengthType.ApplyFromPrevious.Value ? previous ?? 0 : 0,
                PatientId = patientId,
                Patient = patient,
                BillingMode = patient.BillingMode,
                BillerId = setting.FixedBillerId ?? patient.AttendingId,
                States = new List<InvoiceStatus>(),
                InvoicePositions = new List<InvoicePosition>(),
                DiagnosisEntries = new List<DiagnosisEntry>()
            };
            Add(invoice);
            AddStatus(invoice, new InvoiceStatusOpen());
            await Save();
            return invoice.Id;
        }

        public async Task UpdateInvoiceStatusToSent(int invoiceId, string filename)
        {
            AddSent(await Printable(invoiceId), filename, InvoiceSendType.Manual);
            await Save();
        }

        /// <summary>
        /// The invoice stays, with the state Deleted.
        /// </summary>
        public async Task DeleteInvoice(int invoiceId)
        {
            var invoice = await LoadOne(c => Invoices(c).First(i => i.Id == invoiceId));
            if (!invoice.CurrentState.CanDelete)
                throw new InvalidOperationException($"Invoice {invoiceId} cannot be deleted in the state {invoice.State.DisplayName}.");
            AddStatus(invoice, new InvoiceStatusDeleted());
            await Save();
        }

        /// <summary>
        /// Prices the invoice's positions and the invoice (a position without a price keeps 0).
        /// </summary>
        public async Task<IEnumerable<IInvoicePosition>> UpdateInvoicePositions(int invoiceId)
        {
            var invoice = await Printable(invoiceId);
            await Price(invoice);
            await Save();
            return invoice.InvoicePositions.ToList();
        }

        /// <summary>
        /// Adds, on the day, a position of each active service whose code is the flat rate's name
        /// (EFR_A to EFR_F), provided by whoever provided that day's first position, else by the
        /// biller.
        /// </summary>
        public async Task GenerateEmergencyInvoicePositions(int invoiceId, DateTime day, int? emergencyCode)
        {
            var invoice = await LoadOne(c => Invoices(c).First(i => i.Id == invoiceId));
            var code = Enumeration.FromValue<EmergencyFlatRateType>(emergencyCode).DisplayName;
            var services = await Load(c => c.Set<Service>().Where(s => s.Code == code && !s.IsDeactivated));
            var provider = invoice.InvoicePositions.Where(p => p.Date == day.Date).OrderBy(p => p.SortIndex).Select(p => p.ServiceProvider).FirstOrDefault()
                           ?? await LoadOne(c => c.Set<Staff>().First(s => s.Id == invoice.BillerId));
            foreach (var service in services)
                Add(_businessEngine.AddServicetoInvoice(invoice, day.Date, provider, SideType.None, service));
            await Save();
        }

        public async Task PinService(int userId, int serviceId)
        {
            Add(new PinnedService { UserId = userId, ServiceId = serviceId });
            await Save();
        }

        public Task UnpinService(int pinnedServiceId)
        {
            return Change<PinnedService>(pinnedServiceId, p => Remove(p));
        }

        public Task SetProcessedFlag(int statusId, bool value)
        {
            return Change<InvoiceStatusRejected>(statusId, s => s.IsProcessed = value);
        }

        /// <summary>
        /// An open invoice is priced and written; it is then Sent, as printed.
        /// </summary>
        public async Task<string> PrintInvoice(int invoiceId, string language)
        {
            var invoice = await Printable(invoiceId);
            if (!invoice.CurrentState.CanPrint)
                throw new InvalidOperationException($"Invoice {invoiceId} cannot be printed in the state {invoice.State.DisplayName}.");
            var path = await Write(invoice, null, language, await _settingsRepository.GetServerConfig());
            AddSent(invoice, path, InvoiceSendType.Print);
            await Save();
            return path;
        }

        public Task<IEnumerable<IService>> SearchTarmedServices(string pattern)
        {
            return Search(pattern, s => s.Type == ServiceType.Tarmed.Value);
        }

        public Task<IEnumerable<IService>> ServiceSmartSearch(string pattern)
        {
            return Search(pattern, s => true);
        }

        public Task<IEnumerable<IService>> SearchDrugs(string pattern)
        {
            return Search(pattern, s => s.Type == ServiceType.Drug.Value);
        }

        /// <summary>
        /// Only a service that no position, block, favourite or pin uses.
        /// </summary>
        public Task<bool> CanDeleteService(int serviceId)
        {
            return LoadOne(c => !c.Set<InvoicePosition>().Any(p => p.ServiceId == serviceId) &&
                                !c.Set<InvoiceBlockPosition>().Any(p => p.ServiceId == serviceId) &&
                                !c.Set<InvoiceFavourite>().Any(f => f.ServiceId == serviceId) &&
                                !c.Set<PinnedService>().Any(p => p.ServiceId == serviceId));
        }

        /// <summary>
        /// A payment is booked on its invoice when that is Sent or Reminded; the others (no such
        /// invoice, not sent, already paid) are left out. Returns the number booked.
        /// </summary>
        public async Task<int> BookInvoices(IEnumerable<IInvoiceStatusPaid> bookings)
        {
            var booked = 0;
            foreach (var payment in bookings)
            {
                var invoice = await LoadOne(c => Invoices(c).FirstOrDefault(i => i.Id == payment.InvoiceId));
                if (invoice == null || invoice.State != InvoiceStatusType.Sent && invoice.State != InvoiceStatusType.Reminded)
                    continue;
                AddStatus(invoice, (InvoiceStatus)payment);
                // Saved at once: a later payment for the same invoice finds it paid.
                await Save();
                booked++;
            }
            return booked;
        }

        public async Task<IEnumerable<IWarning>> Validate(int invoiceId, string language)
        {
            return await Validate(await Printable(invoiceId), language);
        }

        /// <summary>
        /// The warnings of an invoice, severe first: no biller that can send invoices, no billing
        /// mode or law, no treatment reason, no positions, a position whose service is deactivated
        /// or has no price on its date, no insurance for the invoice's start, an insurance that
        /// does not provide the billing law or refuses tiers payant, TARMED positions without a
        /// TI diagnosis; else OK.
        /// </summary>
        private async Task<IEnumerable<IWarning>> Validate(Invoice invoice, string language)
        {
            var culture = CultureInfo.GetCultureInfo(language);
            var warnings = new List<IWarning>();
            Action<WarningType, string, string> warn = (type, title, text) => warnings.Add(
                new Warning(type, Strings.Singleton.ResourceManager.GetString(text, culture), Strings.Singleton.ResourceManager.GetString(title, culture) ?? title));
            if (invoice.Biller == null || !invoice.Biller.CanSendInvoices)
                warn(WarningType.Severe, "Biller", "NoBillerSelected");
            if (invoice.BillingModeType == BillingModeType.Undefined)
                warn(WarningType.Severe, "BillingMode", "Mandatory");
            if (invoice.BillingLawType == BillingLawType.Undefined)
                warn(WarningType.Severe, "BillingLaw", "Mandatory");
            if (invoice.TreatmentReasonType == null)
                warn(WarningType.Notice, "TreatmentReason", "Mandatory");
            if (!invoice.InvoicePositions.Any())
                warn(WarningType.Severe, "InvoicePositions", "EmptyList");
            var prices = await UnitPrices(invoice);
            foreach (var position in invoice.InvoicePositions.Where(p => p.Service.IsDeactivated || prices[p] == null))
                warn(WarningType.Severe, position.Service.Code, "ServiceNotAvailable");
            var insurance = InsuranceAt(invoice)?.Insurance;
            var tiersPayant = invoice.BillingModeType == BillingModeType.TiersPayant || invoice.BillingModeType == BillingModeType.TiersPayantPlusCopy;
            var law = invoice.BillingLawType;
            if (insurance == null)
                warn(tiersPayant ? WarningType.Severe : WarningType.Notice, "Insurance", "PatientNotInsured");
            else
            {
                if ((law == BillingLawType.Kvg || law == BillingLawType.KvgUv) && !insurance.ProvidesKvg || law == BillingLawType.Uvg && !insurance.ProvidesUvg ||
                    law == BillingLawType.Ivg && !insurance.ProvidesIvg || law == BillingLawType.Mvg && !insurance.ProvidesMvg ||
                    law == BillingLawType.Vvg && !insurance.ProvidesVvg)
                    warn(WarningType.Severe, "Insurance", "InsuranceDoesNotProvide");
                if (tiersPayant && !insurance.AcceptsTiersPayant)
                    warn(WarningType.Severe, "Insurance", "AllowOnlyTiersGarant");
            }
            if (invoice.InvoicePositions.Any(p => p.Service.Type == ServiceType.Tarmed.Value) &&
                !invoice.DiagnosisEntries.Any(d => d.Diagnosis?.Type == DiagnosisType.TiCode.Value))
                warn(WarningType.Notice, "Diagnosis", "Mandatory");
            if (!warnings.Any())
                warn(WarningType.Ok, "OK", "OK");
            return warnings.OrderByDescending(w => w.WarningType).ToList();
        }

        public async Task UpdateBlockOrder(IEnumerable<IBlockPositionUpdate> update)
        {
            foreach (var change in update)
                (await LoadOne(c => c.Set<InvoiceBlockUser>().First(u => u.Id == change.BlockUserId))).Position = change.Position;
            await Save();
        }

        public async Task UpdateInvoiceStatus(int id, InvoiceStatusType toStatus, string reason)
        {
            var invoice = await Printable(id);
            var status = InvoiceStatus.FromType(toStatus);
            // Processed now, as the status dialog stamps it (SQL Server's datetime holds no year 1).
            if (status is InvoiceStatusPaid paid)
                paid.ProcessDate = DateTime.Now;
            if (status is InvoiceStatusSent)
                status = AddSent(invoice, null, InvoiceSendType.Manual);
            else
                AddStatus(invoice, status);
            status.Reason = reason;
            await Save();
        }

        #endregion Command

        #region Query

        /// <summary>
        /// With its states, positions (service with texts, service provider), diagnoses, biller and
        /// patient; a new invoice if there is none.
        /// </summary>
        public async Task<IInvoiceCh> GetInvoiceForEdit(int id)
        {
            return await LoadOne(c => Invoices(c).Include(i => i.InvoicePositions.Select(p => p.Service.ServiceTexts))
                       .Include(i => i.DiagnosisEntries.Select(d => d.Diagnosis)).FirstOrDefault(i => i.Id == id))
                   ?? new Invoice { States = new List<InvoiceStatus>(), InvoicePositions = new List<InvoicePosition>(), DiagnosisEntries = new List<DiagnosisEntry>() };
        }

        public async Task<IEnumerable<int>> GetCurrentInvoiceIds(int patientId)
        {
            return (await InvoicesOf(patientId)).Where(i => i.State == InvoiceStatusType.Open || i.State == InvoiceStatusType.Sent).Select(i => i.Id).ToList();
        }

        public async Task<IEnumerable<IInvoiceCh>> GetInvoicesByPatient(int patientId)
        {
            return await InvoicesOf(patientId);
        }

        /// <summary>
        /// The patient's invoices that are open, incorrect or have no state yet.
        /// </summary>
        public async Task<IEnumerable<IInvoice>> GetEditableInvoices(int patientId)
        {
            return (await InvoicesOf(patientId)).Where(i => i.CurrentState == null || i.CurrentState.CanEditInvoice).ToList();
        }

        public async Task<IInvoiceCh> GetInvoiceWithStates(int invoiceId)
        {
            return await LoadOne(c => c.Set<Invoice>().Include(i => i.States).FirstOrDefault(i => i.Id == invoiceId));
        }

        public Task<IEnumerable<IInvoiceFavourite>> GetInvoiceFavouritesForEdit(int userId)
        {
            return Favourites(userId);
        }

        /// <summary>
        /// Every block with its users and its positions' services.
        /// </summary>
        public Task<IEnumerable<IInvoiceBlock>> GetInvoiceBlocksForEdit()
        {
            return Blocks(b => true);
        }

        public Task<IInvoiceBookingSummary> GetInvoiceBookings(IInvoiceBookingFilter filter)
        {
            return GetBookingSummary(filter);
        }

        /// <summary>
        /// One summary per invoice of the patient, with its state, the sent or else the priced
        /// amount, and the latest state's reason.
        /// </summary>
        public async Task<IEnumerable<IInvoiceSummary>> GetSummariesForPatient(int patientId)
        {
            return (await InvoicesOf(patientId)).Select(i => new InvoiceSummary
            {
                Id = i.Id, BillingTypeValue = i.BillingMode, BillingLawValue = i.BillingLaw, InvoiceStatusValue = i.State.Value,
                StatusDate = i.CurrentState?.Date ?? i.Created, Amount = Due(i), InsuranceName = InsuranceAt(i)?.Insurance?.Name, BillerToken = i.Biller?.Token,
                Start = i.Created, Length = i.Length, AdditionalText = i.RemarksExternal, Reason = i.CurrentState?.Reason
            }).ToList();
        }

        /// <summary>
        /// The open invoices that have positions.
        /// </summary>
        public async Task<IEnumerable<IOpenInvoiceSummary>> GetOpenInvoices()
        {
            return (await InState<InvoiceStatusOpen>()).Where(i => i.InvoicePositions.Any())
                .Select(i => Summary<OpenInvoiceSummary>(i)).ToList();
        }

        public async Task<IEnumerable<IInvalidInvoiceSummary>> GetInvalidInvoices()
        {
            return (await InState<InvoiceStatusError>()).Select(i => Summary<InvalidInvoiceSummary>(i,
                s => s.AttemptDate = i.CurrentState.Date, s => s.Error = i.CurrentState.Reason)).ToList();
        }

        public async Task<IEnumerable<ISentInvoiceSummary>> GetSentInvoices()
        {
            return (await InState<InvoiceStatusSent>()).Select(i => Summary<SentInvoiceSummary>(i, s => s.Id = i.CurrentState.Id,
                s => s.Amount = ((InvoiceStatusSent)i.CurrentState).Amount, s => s.SendDate = i.CurrentState.Date)).ToList();
        }

        public async Task<IEnumerable<IRejectedInvoiceSummary>> GetRejectedInvoices()
        {
            return (await InState<InvoiceStatusRejected>()).Select(i =>
            {
                var rejected = (InvoiceStatusRejected)i.CurrentState;
                return Summary<RejectedInvoiceSummary>(i, s => s.StatusId = rejected.Id, s => s.Reason = rejected.Reason,
                    s => s.Contact = rejected.Contact, s => s.RejectiontDate = rejected.Date, s => s.IsProcessed = rejected.IsProcessed);
            }).ToList();
        }

        public async Task<IEnumerable<IRemindedInvoiceSummary>> GetRemindedInvoices()
        {
            return (await InState<InvoiceStatusReminded>()).Select(i => Summary<RemindedInvoiceSummary>(i,
                s => s.LastReminderDate = i.CurrentState.Date, s => s.ReminderLevel = ((InvoiceStatusReminded)i.CurrentState).ReminderLevel)).ToList();
        }

        public async Task<IEnumerable<IPaidInvoiceSummary>> GetPaidInvoices()
        {
            return (await InState<InvoiceStatusPaid>()).Select(i =>
            {
                var paid = (InvoiceStatusPaid)i.CurrentState;
                return Summary<PaidInvoiceSummary>(i, s => s.PaymentDate = paid.Date, s => s.ProcessDate = paid.ProcessDate,
                    s => s.AmountPaid = paid.Amount, s => s.AmountDue = Due(i));
            }).ToList();
        }

        /// <summary>
        /// The drugs, consumables and custom services with their texts and prices; TARMED is not
        /// edited.
        /// </summary>
        public Task<IEnumerable<IService>> GetServicesForEdit()
        {
            return Services(s => s.Type != ServiceType.Tarmed.Value, false);
        }

        public Task<IEnumerable<IInvoiceFavourite>> GetFavouritesForUser(int userId)
        {
            return Favourites(userId);
        }

        public Task<IEnumerable<IService>> GetCustomServices()
        {
            return Services(s => s.Type == ServiceType.Custom.Value, true);
        }

        public Task<IEnumerable<IService>> GetConsumables()
        {
            return Services(s => s.Type == ServiceType.Consumable.Value, true);
        }

        public Task<IEnumerable<IService>> GetDrugs()
        {
            return Services(s => s.Type == ServiceType.Drug.Value, true);
        }

        public async Task<IEnumerable<IService>> GetFavouriteSuggestionsForUser(int userId)
        {
            return (await Favourites(userId)).Select(f => f.Service).ToList();
        }

        /// <summary>
        /// The services the user provided most often.
        /// </summary>
        public Task<IEnumerable<IService>> GetFrequentSuggestionsForUser(int userId)
        {
            return Frequent(p => p.ServiceProviderId == userId);
        }

        public async Task<IEnumerable<IService>> GetPinnedSuggestionsForUser(int userId)
        {
            return (await GetPinnedServicesForUser(userId)).Select(p => p.Service).ToList();
        }

        /// <summary>
        /// The services billed to the patient most often.
        /// </summary>
        public Task<IEnumerable<IService>> GetSuggestionsForPatient(int patientId)
        {
            return Frequent(p => p.Invoice.PatientId == patientId);
        }

        public Task<IEnumerable<IPinnedService>> GetPinnedServicesForUser(int userId)
        {
            return Load<IPinnedService>(c => c.Set<PinnedService>().Include(p => p.Service.ServiceTexts).Include(p => p.Service.ServicePrices)
                .Where(p => p.UserId == userId));
        }

        public Task<IEnumerable<IDiagnosis>> GetDiagnosesForTypeAndChapter(int? type, int? chapter)
        {
            return Load<IDiagnosis>(c => c.Set<Diagnosis>().Where(d => (type == null || d.Type == type) && (chapter == null || d.Chapter == chapter))
                .OrderBy(d => d.Code));
        }

        /// <summary>
        /// The invoices now incorrect, rejected and not processed, reminded (more than once), and
        /// for each day of this month with a state: the invoices sent (by biller), incorrect and
        /// rejected that day.
        /// </summary>
        public async Task<IInvoiceStatistic> GetInvoiceStatistic()
        {
            var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            var invoices = (await Load(c => c.Set<Invoice>().Include(i => i.States).Include(i => i.Biller))).ToList();
            var states = invoices.SelectMany(i => i.States.Select(s => new { s, Biller = i.Biller?.Token })).Where(x => x.s.Date >= month).ToList();
            return new InvoiceStatistic
            {
                AmountFailed = invoices.Count(i => i.CurrentState is InvoiceStatusError),
                AmountRejected = invoices.Count(i => i.CurrentState is InvoiceStatusRejected rejected && !rejected.IsProcessed),
                AmountReminded = invoices.Count(i => i.CurrentState is InvoiceStatusReminded),
                AmountRemindedMoreThanOnce = invoices.Count(i => i.CurrentState is InvoiceStatusReminded reminded && reminded.ReminderLevel > 1),
                DayStatistics = states.GroupBy(x => x.s.Date.Date).OrderBy(d => d.Key).Select(day => new InvoiceDayStatistic
                {
                    Day = day.Key,
                    Successful = day.Count(x => x.s is InvoiceStatusSent),
                    Failure = day.Count(x => x.s is InvoiceStatusError),
                    Rejected = day.Count(x => x.s is InvoiceStatusRejected),
                    BillerStatistic = day.Where(x => x.s is InvoiceStatusSent).GroupBy(x => x.Biller)
                        .Select(b => new InvoiceBillerStatistic { BillerToken = b.Key, Amount = b.Count() }).ToList()
                }).ToList()
            };
        }

        /// <summary>
        /// The priced positions from start to end (inclusive) of the doctor's invoices that are
        /// not deleted, by who provided them: the doctor (personal), a non-doctor, another doctor
        /// (each also by name); the biller's total is personal and non-doctors, the total adds
        /// the other doctors.
        /// </summary>
        public async Task<IBillingStatistic> GetBillingStatisticForDoctor(int doctorId, DateTime start, DateTime end)
        {
            var positions = (await Positions(c => c.Set<InvoicePosition>().Where(p => p.Invoice.BillerId == doctorId), start, end)).ToList();
            var biller = await LoadOne(c => c.Set<Doctor>().First(d => d.Id == doctorId));
            var personal = positions.Where(p => p.ServiceProviderId == doctorId).ToList();
            var nonDoctors = positions.Where(p => !(p.ServiceProvider is Doctor)).ToList();
            var otherDoctors = positions.Where(p => p.ServiceProvider is Doctor && p.ServiceProviderId != doctorId).ToList();
            var statistic = new BillingStatistic
            {
                BillerName = biller.FullName,
                NonDoctorDetail = Details(nonDoctors),
                OtherDoctorDetail = Details(otherDoctors),
                TotalPatientsSelf = personal.Select(p => p.Invoice.PatientId).Distinct().Count(),
                TotalPatientsTotal = positions.Select(p => p.Invoice.PatientId).Distinct().Count()
            };
            foreach (var group in new[]
            {
                ("Personal", personal), ("NonDoctors", nonDoctors), ("Biller", personal.Concat(nonDoctors).ToList()),
                ("OtherDoctors", otherDoctors), ("Total", positions)
            })
            {
                var amounts = Amounts(group.Item2);
                foreach (var kind in amounts)
                    typeof(BillingStatistic).GetProperty($"Amount{group.Item1}{kind.Key}").SetValue(statistic, kind.Value);
            }
            return statistic;
        }

        /// <summary>
        /// The quantity of each drug on the doctors' invoices (all doctors' for null) that are not
        /// deleted, from start to end (inclusive), named in the language.
        /// </summary>
        public async Task<IEnumerable<IDrugStatistic>> GetDrugStatistic(int[] doctorIds, DateTime start, DateTime end, string lang)
        {
            var drug = ServiceType.Drug.Value;
            // Tested outside the query: EF cannot compare an array with null in SQL.
            var positions = await Positions(c =>
            {
                var drugs = c.Set<InvoicePosition>().Include(p => p.Service.ServiceTexts).Where(p => p.Service.Type == drug);
                return doctorIds == null ? drugs : drugs.Where(p => doctorIds.Contains(p.Invoice.BillerId));
            }, start, end);
            return positions.GroupBy(p => p.Service).Select(g => new DrugStatistic
            {
                DrugName = g.Key.ServiceTexts.FirstOrDefault(t => t.Language == lang)?.Text ?? g.Key.Text,
                Amount = g.Sum(p => p.Amount)
            }).ToList();
        }

        /// <summary>
        /// The blocks the user belongs to.
        /// </summary>
        public Task<IEnumerable<IInvoiceBlock>> GetInvoiceBlocksForUser(int userId)
        {
            return Blocks(b => b.Entries.Any(e => e.UserId == userId));
        }

        /// <summary>
        /// The payments, latest first, that match every filter value that is set (a payment
        /// difference is the payment less the amount due); one page of them.
        /// </summary>
        public async Task<IInvoiceBookingSummary> GetBookingSummary(IInvoiceBookingFilter filter)
        {
            var invoices = await Load(c => c.Set<Invoice>().Include(i => i.States).Include(i => i.Patient).Include(i => i.Biller)
                .Where(i => i.States.OfType<InvoiceStatusPaid>().Any()));
            var patient = filter.PatientName?.ToLower();
            var bookings = invoices.SelectMany(i => i.States.OfType<InvoiceStatusPaid>().Select(paid => new InvoiceBooking
                {
                    InvoiceNumber = i.Id, User = i.Biller?.Token, Patient = i.Patient?.FullName, PaymentDate = paid.Date, ProcessDate = paid.ProcessDate,
                    Amount = paid.Amount, ReadType = paid.ReadType, PaymentDifference = paid.Amount - Due(i)
                }))
                .Where(b => (filter.BillerToken == null || b.User == filter.BillerToken) && (filter.FromDate == null || b.PaymentDate >= filter.FromDate) &&
                            (filter.ToDate == null || b.PaymentDate <= filter.ToDate) && (filter.InvoiceNumber == null || b.InvoiceNumber == filter.InvoiceNumber) &&
                            (patient == null || (b.Patient ?? "").ToLower().Contains(patient)) && (filter.Amount == null || b.Amount == filter.Amount) &&
                            (filter.ReadType == null || b.ReadType == filter.ReadType) &&
                            (filter.PaymentDifference == null || (b.PaymentDifference != 0) == filter.PaymentDifference))
                .OrderByDescending(b => b.PaymentDate).ThenBy(b => b.InvoiceNumber).ToList();
            return new InvoiceBookingSummary
            {
                CurrentPage = filter.PageIndex,
                TotalPages = (bookings.Count + filter.PageSize - 1) / filter.PageSize,
                Bookings = bookings.Skip(filter.PageIndex * filter.PageSize).Take(filter.PageSize).ToList()
            };
        }

        public async Task<IService> GetServiceWithPrices(int id)
        {
            return await LoadOne(c => c.Set<Service>().Include(s => s.ServicePrices).Include(s => s.ServiceTexts).FirstOrDefault(s => s.Id == id));
        }

        public Task<IEnumerable<IService>> GetInjectableDrugs()
        {
            return Services(s => s.Type == ServiceType.Drug.Value && s.Purpose == ServicePurpose.Injection.Value, true);
        }

        /// <summary>
        /// The injectable drug last billed to the patient.
        /// </summary>
        public async Task<IService> GetLastInjection(int patientId)
        {
            var injection = ServicePurpose.Injection.Value;
            var id = await LoadOne(c => c.Set<InvoicePosition>().Where(p => p.Invoice.PatientId == patientId && p.Service.Purpose == injection)
                .OrderByDescending(p => p.Date).Select(p => (int?)p.ServiceId).FirstOrDefault());
            return id == null ? null : await GetServiceWithPrices(id.Value);
        }

        public Task<IEnumerable<IService>> GetDropDrugs()
        {
            return Services(s => s.Type == ServiceType.Drug.Value && s.Purpose == ServicePurpose.Drop.Value, true);
        }

        #endregion Query

        #region Helpers

        /// <summary>
        /// Invoices with their states, positions (service, service provider), patient and biller.
        /// </summary>
        private static IQueryable<Invoice> Invoices(BelvinixContext context)
        {
            return context.Set<Invoice>().Include(i => i.States).Include(i => i.InvoicePositions.Select(p => p.Service))
                .Include(i => i.InvoicePositions.Select(p => p.ServiceProvider)).Include(i => i.Patient).Include(i => i.Biller);
        }

        /// <summary>
        /// An invoice with what its validation and its PDF read: also the prices and texts of its
        /// services, its diagnoses, the addresses and the patient's insurances.
        /// </summary>
        private Task<Invoice> Printable(int invoiceId)
        {
            return LoadOne(c => Invoices(c).Include(i => i.InvoicePositions.Select(p => p.Service.ServicePrices))
                .Include(i => i.InvoicePositions.Select(p => p.Service.ServiceTexts)).Include(i => i.DiagnosisEntries.Select(d => d.Diagnosis))
                .Include(i => i.Patient.Address).Include(i => i.Patient.PatientInsurances.Select(pi => pi.Insurance)).Include(i => i.Biller.Address)
                .First(i => i.Id == invoiceId));
        }

        private async Task<List<Invoice>> InvoicesOf(int patientId)
        {
            return (await Load(c => Invoices(c).Where(i => i.PatientId == patientId).OrderByDescending(i => i.Created))).ToList();
        }

        /// <summary>
        /// The invoices whose latest status is a TStatus, with the patient's insurances.
        /// </summary>
        private async Task<List<Invoice>> InState<TStatus>() where TStatus : InvoiceStatus
        {
            return (await Load(c => Invoices(c).Include(i => i.Patient.PatientInsurances.Select(pi => pi.Insurance))
                .Where(i => i.States.OrderByDescending(s => s.Id).FirstOrDefault() is TStatus))).ToList();
        }

        /// <summary>
        /// A list summary with the invoice's common values, then the given ones.
        /// </summary>
        private T Summary<T>(Invoice invoice, params Action<T>[] values) where T : new()
        {
            var summary = new T();
            foreach (var value in new Dictionary<string, object>
            {
                ["InvoiceId"] = invoice.Id, ["PatientId"] = invoice.PatientId, ["Start"] = invoice.Created, ["End"] = invoice.End,
                ["Length"] = invoice.Length, ["PatientName"] = invoice.Patient?.FullName, ["Biller"] = invoice.Biller?.Token,
                ["Insurance"] = InsuranceAt(invoice)?.Insurance?.Name, ["BillingType"] = invoice.BillingMode, ["BillingLaw"] = invoice.BillingLaw,
                ["PrivateRemarks"] = invoice.RemarksInternal, ["PublicRemarks"] = invoice.RemarksExternal
            })
                typeof(T).GetProperty(value.Key)?.SetValue(summary, value.Value);
            foreach (var set in values)
                set(summary);
            return summary;
        }

        /// <summary>
        /// The patient's insurance valid at the invoice's start.
        /// </summary>
        private static PatientInsurance InsuranceAt(Invoice invoice)
        {
            return invoice.Patient?.PatientInsurances?
                .FirstOrDefault(pi => pi.ValidFrom <= invoice.Created && (pi.ValidTo == null || pi.ValidTo >= invoice.Created));
        }

        /// <summary>
        /// The amount last sent, else the invoice's price.
        /// </summary>
        private static decimal Due(Invoice invoice)
        {
            return invoice.States.OfType<InvoiceStatusSent>().OrderByDescending(s => s.Id).FirstOrDefault()?.Amount ?? invoice.Price;
        }

        /// <summary>
        /// Stamps a new status (its date now, unless it has one) and adds it to the invoice.
        /// </summary>
        private void AddStatus(Invoice invoice, InvoiceStatus status)
        {
            if (status.Date == default(DateTime))
                status.Date = DateTime.Now;
            status.Invoice = invoice;
            status.InvoiceId = invoice.Id;
            invoice.States.Add(status);
            Add(status);
        }

        /// <summary>
        /// The state Sent by the signed-in user, with the invoice's amount, billing mode and law,
        /// the patient's insurance and where the invoice went.
        /// </summary>
        private InvoiceStatus AddSent(Invoice invoice, string url, InvoiceSendType sendType)
        {
            var sent = new InvoiceStatusSent
            {
                Url = url, Amount = invoice.Price, BillingMode = invoice.BillingMode, BillingLaw = invoice.BillingLaw, SendType = sendType.Value,
                UserId = _authService.AuthenticatedUser.Id,
                InsuranceId = InsuranceAt(invoice)?.InsuranceId
            };
            AddStatus(invoice, sent);
            return sent;
        }

        /// <summary>
        /// Prices the invoice and writes its PDF (or that of its reminder) into its folder.
        /// </summary>
        private async Task<string> Write(Invoice invoice, int? reminderLevel, string language, BelvinixServerConfig config)
        {
            await Price(invoice);
            var folder = InvoiceFolder(config, invoice.Id);
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, reminderLevel == null ? $"{invoice.Id}.pdf" : $"{invoice.Id}_Reminder{reminderLevel}.pdf");
            File.WriteAllBytes(path, InvoiceDocument.Render(invoice, reminderLevel, CultureInfo.GetCultureInfo(language)));
            return path;
        }

        /// <summary>
        /// The intermediary of the accounting configuration, its outbox Outbox\MediData or
        /// Outbox\Aerztekasse in the base directory.
        /// </summary>
        private static IntermediaryClient IntermediaryOf(BelvinixServerConfig config)
        {
            var server = config.AccountingConfig.ServerConfig;
            var type = server.MediDataConfig != null ? IntermediaryType.MediData : server.AerzteKasseConfig != null ? IntermediaryType.Aerztekasse : null;
            if (type == null)
                throw new InvalidOperationException("No intermediary is configured for sending invoices.");
            return new IntermediaryClient(Path.Combine(config.BaseDirectory, "Outbox", type == IntermediaryType.MediData ? "MediData" : "Aerztekasse"));
        }

        private async Task Price(Invoice invoice)
        {
            var prices = await UnitPrices(invoice);
            foreach (var position in invoice.InvoicePositions)
                position.Price = Math.Round((prices[position] ?? 0) * position.Amount, 2);
            invoice.Price = invoice.InvoicePositions.Sum(p => p.Price);
        }

        /// <summary>
        /// Each position's price for one (null where none is valid on its date).
        /// </summary>
        private async Task<Dictionary<InvoicePosition, decimal?>> UnitPrices(Invoice invoice)
        {
            var law = invoice.BillingLaw;
            var values = (await LoadOne(c => c.Set<TaxPointValue>().Where(v => v.BillingLaw == law).ToList()))
                .Where(v => v.Canton == null || v.Canton == invoice.Biller?.Canton).OrderByDescending(v => v.Canton != null).ToList();
            return invoice.InvoicePositions.ToDictionary(p => p, p =>
            {
                var price = p.Service.ServicePrices?.Where(s => s.ValidFrom <= p.Date && p.Date <= s.ValidTo).OrderByDescending(s => s.ValidFrom).FirstOrDefault();
                if (!(price is TarmedServicePrice tarmed))
                    return price?.Price;
                var value = values.FirstOrDefault(v => v.ValidFrom <= p.Date && p.Date <= v.ValidTo);
                return (tarmed.TaxpointMedical * tarmed.WeightMedical + tarmed.TaxpointTechnical * tarmed.WeightTechnical) * value?.Value;
            });
        }

        private Task<IEnumerable<IService>> Search(string pattern, Expression<Func<Service, bool>> kind)
        {
            var text = pattern.ToLower();
            return Load<IService>(c => c.Set<Service>().Include(s => s.ServiceTexts).Include(s => s.ServicePrices).Where(kind)
                .Where(s => !s.IsDeactivated && (s.Code.ToLower().Contains(text) || s.ServiceTexts.Any(t => t.Text.ToLower().Contains(text))))
                .OrderBy(s => s.Code));
        }

        private Task<IEnumerable<IService>> Services(Expression<Func<Service, bool>> kind, bool activeOnly)
        {
            return Load<IService>(c => c.Set<Service>().Include(s => s.ServiceTexts).Include(s => s.ServicePrices).Where(kind)
                .Where(s => !activeOnly || !s.IsDeactivated).OrderBy(s => s.Code));
        }

        private async Task<IEnumerable<IService>> Frequent(Expression<Func<InvoicePosition, bool>> filter)
        {
            var ids = await LoadOne(c => c.Set<InvoicePosition>().Where(filter).GroupBy(p => p.ServiceId)
                .OrderByDescending(g => g.Count()).Take(SuggestionCount).Select(g => g.Key).ToList());
            var services = await Services(s => ids.Contains(s.Id), true);
            return services.OrderBy(s => ids.IndexOf(s.Id)).ToList();
        }

        private Task<IEnumerable<IInvoiceFavourite>> Favourites(int userId)
        {
            return Load<IInvoiceFavourite>(c => c.Set<InvoiceFavourite>().Include(f => f.Service.ServiceTexts).Include(f => f.Service.ServicePrices)
                .Where(f => f.StaffId == userId).OrderBy(f => f.SortIndex));
        }

        private Task<IEnumerable<IInvoiceBlock>> Blocks(Expression<Func<InvoiceBlock, bool>> filter)
        {
            return Load<IInvoiceBlock>(c => c.Set<InvoiceBlock>().Include(b => b.Entries)
                .Include(b => b.InvoiceBlockPositions.Select(p => p.Service.ServiceTexts)).Where(filter).OrderBy(b => b.Name));
        }

        /// <summary>
        /// The positions of the query from start to end (inclusive) whose invoice is not deleted,
        /// with their invoice, service and service provider.
        /// </summary>
        private async Task<IEnumerable<InvoicePosition>> Positions(Func<BelvinixContext, IQueryable<InvoicePosition>> query, DateTime start, DateTime end)
        {
            var from = start.Date;
            var to = end.Date;
            var positions = await Load(c => query(c).Include(p => p.Invoice.States).Include(p => p.Service).Include(p => p.ServiceProvider)
                .Where(p => p.Date >= from && p.Date <= to));
            return positions.Where(p => !(p.Invoice.CurrentState is InvoiceStatusDeleted)).ToList();
        }

        private static List<SubBillingStatistic> Details(IEnumerable<InvoicePosition> positions)
        {
            return positions.GroupBy(p => p.ServiceProvider?.FullName).Select(g =>
            {
                var amounts = Amounts(g);
                return new SubBillingStatistic
                {
                    Name = g.Key, Custom = amounts["Custom"], Consumable = amounts["Consumable"], Drugs = amounts["Drugs"],
                    Tarmed = amounts["Tarmed"], Total = amounts["Total"]
                };
            }).OrderBy(s => s.Name).ToList();
        }

        /// <summary>
        /// The priced amounts of the positions by kind of service, and their total.
        /// </summary>
        private static Dictionary<string, decimal> Amounts(IEnumerable<InvoicePosition> positions)
        {
            var list = positions.ToList();
            Func<ServiceType, decimal> of = type => list.Where(p => p.Service.Type == type.Value).Sum(p => p.Price);
            return new Dictionary<string, decimal>
            {
                ["Custom"] = of(ServiceType.Custom), ["Consumable"] = of(ServiceType.Consumable), ["Drugs"] = of(ServiceType.Drug),
                ["Tarmed"] = of(ServiceType.Tarmed), ["Total"] = list.Sum(p => p.Price)
            };
        }

        #endregion Helpers
    }
}
