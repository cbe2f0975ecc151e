/*
 * Runs AccountingRepository on an in-memory context built from entity rows, with mocked auth (the
 * doctor signed in) and settings (a server config under a fresh temporary folder, which Dispose
 * deletes). Invoice builds a KVG tiers payant invoice with states, one diagnosis and two priced
 * positions, and gives each part a new id from _nextId. Database gathers these and the entities
 * they refer to into an InvoiceFactory. Many tests make a new repository for each call over one
 * database, and later calls see what earlier ones stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Accounting;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.DataAccess;
using Moq;
using PdfSharp.Pdf.IO;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    public sealed class AccountingRepositoryTests : IDisposable
    {
        /// <summary>
        /// A fixed date for creation, state and position dates; checks against the clock use
        /// DateTime.Today instead.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2030, 3, 4);
        /// <summary>
        /// A unique folder for each test instance, so printed and sent files of one test never meet
        /// those of another.
        /// </summary>
        private readonly string _base = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly BelvinixServerConfig _config;
        /// <summary>
        /// The doctor can send invoices and is in canton ZH, which selects the 0.95 tax point value
        /// over the general 0.9.
        /// </summary>
        private readonly Doctor _doctor = new DoctorBuilder().With(d => d.CanSendInvoices = true).With(d => d.Canton = CantonType.Zh.Value).Get();
        /// <summary>
        /// Id 4 serves as the fixed biller in one test and as the other doctor in the validation
        /// and statistics tests.
        /// </summary>
        private readonly Doctor _colleague = new DoctorBuilder().With(d => d.Id = 4).With(d => d.LastName = "Kollega").Get();
        private readonly Assistant _assistant = new AssistantBuilder().With(a => a.Id = 2).Get();
        /// <summary>
        /// Insurance 20 provides KVG and accepts tiers payant; the validation test turns the latter
        /// off to get a warning.
        /// </summary>
        private readonly Insurance _insurance = new Insurance { Id = 20, Name = "Kasse", ProvidesKvg = true, AcceptsTiersPayant = true };
        private readonly Patient _patient;
        private readonly Service _tarmed = new ServiceBuilder().Tarmed().WithTexts().WithPrices().Get();
        private readonly Service _drug = new ServiceBuilder().Drug().WithTexts().WithPrices().With(s => s.Id = 2).With(s => s.Purpose = ServicePurpose.Injection.Value).Get();
        private readonly Diagnosis _diagnosis = new DiagnosisBuilder().Get();
        /// <summary>
        /// Starts at 100 so that generated ids do not collide with the small fixed ids given to
        /// entities in the tests.
        /// </summary>
        private int _nextId = 100;

        public AccountingRepositoryTests()
        {
            // Patient 3 has one cover, insurance 20 from 2000 on, and bills tiers payant.
            _patient = new PatientBuilder().With(p => p.Id = 3).WithAttending().With(p => p.BillingMode = BillingModeType.TiersPayant.Value)
                .With(p => p.PatientInsurances = new List<PatientInsurance> { new PatientInsurance { Id = 21, Insurance = _insurance, InsuranceId = 20, ValidFrom = new DateTime(2000, 1, 1) } })
                .Get();
            // Patient files go under the base folder in Patienten, where printing writes its PDFs.
            _config = new BelvinixServerConfig { BaseDirectory = _base, PatientFilesDirectory = "Patienten", AccountingConfig = new AccountingConfig() };
        }

        public void Dispose()
        {
            // Runs after each test, since xUnit disposes the instance it made for that test.
            if (Directory.Exists(_base))
                Directory.Delete(_base, true);
        }

        /// <summary>
        /// Builds a fresh repository over the given rows; the signed-in user is always the doctor.
        /// </summary>
        private AccountingRepository Repository(InMemoryContextFactory database)
        {
            var auth = new Mock<IAuthService>();
            auth.Setup(a => a.AuthenticatedUser).Returns(_doctor);
            var settings = new Mock<ISettingsRepository>();
            settings.Setup(s => s.GetServerConfig()).ReturnsAsync(_config);
            return new AccountingRepository(database, settings.Object, auth.Object, new AccountingBusinessEngine());
        }

        /// <summary>
        /// A KVG tiers payant invoice of the doctor from Day with a TI diagnosis and two priced
        /// positions: two TARMED units by the doctor (20 technical tax points x 0.4 x the canton's
        /// 0.95 = 7.60 each) and a drug (10.05) by the assistant; its states in their order.
        /// </summary>
        private Invoice Invoice(int id, params InvoiceStatus[] states)
        {
            var invoice = new Invoice
            {
                Id = id, Patient = _patient, PatientId = 3, Biller = _doctor, BillerId = 1, Created = Day, Length = 10,
                BillingMode = BillingModeType.TiersPayant.Value, BillingLaw = BillingLawType.Kvg.Value, TreatmentReasonType = TreatmentReasonType.Disease.Value,
                States = states.ToList(), InvoicePositions = new List<InvoicePosition>(), DiagnosisEntries = new List<DiagnosisEntry>()
            };
            foreach (var state in states)
            {
                state.Id = _nextId++;
                state.Invoice = invoice;
                state.InvoiceId = id;
                // A state keeps a date set by the test; only unset dates become Day.
                state.Date = state.Date == default(DateTime) ? Day : state.Date;
            }
            invoice.DiagnosisEntries.Add(new DiagnosisEntry { Id = _nextId++, Diagnosis = _diagnosis, DiagnosisId = _diagnosis.Id, Invoice = invoice });
            // The two positions total 15.2 + 10.05 = 25.25, the amount expected for the invoice in
            // many tests.
            Position(invoice, _tarmed, _doctor, 2, 15.2m);
            Position(invoice, _drug, _assistant, 1, 10.05m);
            return invoice;
        }

        private InvoicePosition Position(Invoice invoice, Service service, Staff provider, decimal amount, decimal price)
        {
            var position = new InvoicePosition
            {
                Id = _nextId++, Invoice = invoice, InvoiceId = invoice.Id, Service = service, ServiceId = service.Id, ServiceProvider = provider,
                ServiceProviderId = provider.Id, Amount = amount, Price = price, Date = Day, SortIndex = invoice.InvoicePositions.Count
            };
            invoice.InvoicePositions.Add(position);
            return position;
        }

        private InvoiceFactory Database(params Invoice[] invoices)
        {
            // Besides the invoices, the rows hold every entity they refer to.
            var rows = new List<object>
            {
                _doctor, _colleague, _assistant, _insurance, _patient, _tarmed, _drug, _diagnosis,
                new TaxPointValue { Id = 1, BillingLaw = BillingLawType.Kvg.Value, ValidFrom = new DateTime(2000, 1, 1), ValidTo = DateTime.MaxValue, Value = 0.9m },
                new TaxPointValue { Id = 2, BillingLaw = BillingLawType.Kvg.Value, Canton = CantonType.Zh.Value, ValidFrom = new DateTime(2000, 1, 1), ValidTo = DateTime.MaxValue, Value = 0.95m }
            };
            rows.AddRange(invoices);
            // States, positions and diagnosis entries are rows of their own as well as members of
            // their invoice's collections.
            rows.AddRange(invoices.SelectMany(i => i.States.Concat<object>(i.InvoicePositions).Concat(i.DiagnosisEntries)));
            return new InvoiceFactory(rows.ToArray());
        }

        private class InvoiceFactory : InMemoryContextFactory
        {
            public InvoiceFactory(object[] rows) : base(rows)
            {
            }

            /// <summary>
            /// Reads from Rows, so it also finds invoices that the repository adds, such as a new
            /// or reopened invoice.
            /// </summary>
            public Invoice Invoice(int id) => Rows.OfType<Invoice>().Single(i => i.Id == id);
        }

        [Fact]
        public async Task TheEditorGetsAnInvoiceTheEngineCanWorkOnAndANewOneIsOpenForTheUsersFixedBiller()
        {
            var open = Invoice(1, new InvoiceStatusOpen());
            var sent = Invoice(2, new InvoiceStatusOpen(), new InvoiceStatusSent());
            var paid = Invoice(3, new InvoiceStatusOpen(), new InvoiceStatusSent(), new InvoiceStatusPaid());
            var incorrect = Invoice(4, new InvoiceStatusError());
            // Invoice 4 is the only one with a length of 30, which a new invoice takes over later.
            incorrect.Length = 30;
            var database = Database(open, sent, paid, incorrect);
            var repository = Repository(database);
            var engine = new AccountingBusinessEngine();

            var edited = await repository.GetInvoiceForEdit(1);
            // The editor gets the stored instance itself, so the position added by the engine
            // lands in the stored invoice.
            Assert.Same(open, edited);
            engine.AddServicetoInvoice(edited, Day, _doctor, SideType.Left, _drug);
            // Id 99 does not exist, so a new invoice (id 0) comes back that the engine can give a
            // status to.
            var fresh = await repository.GetInvoiceForEdit(99);
            engine.ChangeInvoiceStatus(fresh, new InvoiceStatusOpen());
            Assert.Equal((0, 3), (fresh.Id, edited.InvoicePositions.Count()));
            // Open and sent invoices are current; the paid and incorrect ones are not.
            Assert.Equal(new[] { 1, 2 }, (await repository.GetCurrentInvoiceIds(3)).OrderBy(i => i));
            // The open and the incorrect invoices can be edited.
            Assert.Equal(new[] { 1, 4 }, (await repository.GetEditableInvoices(3)).Select(i => i.Id).OrderBy(i => i));
            Assert.Equal(4, (await repository.GetInvoicesByPatient(3)).Count());
            // The paid invoice is loaded with all three of its states.
            Assert.Equal(3, (await repository.GetInvoiceWithStates(3)).States.Count());

            // Doctor 1's new invoices are billed by the fixed biller 4 and take the length of a
            // previous invoice.
            _config.AccountingConfig.BillerSpecificSettings.Add(new AccountingSetting { BillerId = 1, FixedBillerId = 4, DefaultLengthType = DefaultLengthType.ApplyFromPrevious.Value });
            var created = database.Invoice(await Repository(database).CreateNewInvoice(3));
            // The new invoice has biller 4, length 30 from invoice 4, state Open, the patient's
            // billing mode and today's date.
            Assert.Equal((4, 30, InvoiceStatusType.Open, BillingModeType.TiersPayant.Value, DateTime.Today),
                (created.BillerId, created.Length, created.State, created.BillingMode, created.Created));
        }

        [Fact]
        public async Task EachListShowsTheInvoicesWhoseLatestStateIsItsAndOnlyRejectedOnesReopen()
        {
            var open = Invoice(1, new InvoiceStatusOpen());
            var empty = Invoice(2, new InvoiceStatusOpen());
            empty.InvoicePositions.Clear();
            var incorrect = Invoice(3, new InvoiceStatusOpen(), new InvoiceStatusError { Reason = "EAN" });
            var sent = Invoice(4, new InvoiceStatusOpen(), new InvoiceStatusSent { Amount = 25.25m });
            var rejected = Invoice(5, new InvoiceStatusSent(), new InvoiceStatusRejected { Reason = "Deckung", Contact = "Frau Meier" });
            var reminded = Invoice(6, new InvoiceStatusSent(), new InvoiceStatusReminded { ReminderLevel = 2 });
            var paid = Invoice(7, new InvoiceStatusSent { Amount = 25.25m }, new InvoiceStatusPaid { Amount = 20 });
            var database = Database(open, empty, incorrect, sent, rejected, reminded, paid);
            var repository = Repository(database);

            // Only invoice 1 is listed: invoice 2 is also open but has no positions.
            var openSummary = (await repository.GetOpenInvoices()).Single();
            // End is Created plus the length of 10 days, and the insurance is the name of the
            // patient's cover.
            Assert.Equal((1, 3, _patient.FullName, "fm", "Kasse", Day.AddDays(10)),
                (openSummary.InvoiceId, openSummary.PatientId, ((OpenInvoiceSummary)openSummary).PatientName, ((OpenInvoiceSummary)openSummary).Biller,
                    ((OpenInvoiceSummary)openSummary).Insurance, ((OpenInvoiceSummary)openSummary).End));
            // Each summary shows data of the invoice's latest state: the error reason, the sent
            // amount, the reminder level.
            Assert.Equal("EAN", ((InvalidInvoiceSummary)(await repository.GetInvalidInvoices()).Single(s => s.InvoiceId == 3)).Error);
            Assert.Equal(25.25m, ((SentInvoiceSummary)(await repository.GetSentInvoices()).Single(s => s.InvoiceId == 4)).Amount);
            Assert.Equal(2, ((RemindedInvoiceSummary)(await repository.GetRemindedInvoices()).Single(s => s.InvoiceId == 6)).ReminderLevel);
            var paidSummary = (PaidInvoiceSummary)(await repository.GetPaidInvoices()).Single(s => s.InvoiceId == 7);
            // Paid 20 of the 25.25 due from the sent state.
            Assert.Equal((20m, 25.25m), (paidSummary.AmountPaid, paidSummary.AmountDue));
            var rejection = (await repository.GetRejectedInvoices()).Single(s => s.InvoiceId == 5);
            // The flag is set by status id, and a new repository sees the stored value.
            await Repository(database).SetProcessedFlag(rejection.StatusId, true);
            Assert.True((await Repository(database).GetRejectedInvoices()).Single().IsProcessed);

            // Deleting adds a Deleted state, so the invoice leaves the open list and a second
            // delete is refused.
            await Repository(database).DeleteInvoice(1);
            Assert.Equal(InvoiceStatusType.Deleted, open.State);
            Assert.Empty(await Repository(database).GetOpenInvoices());
            await Assert.ThrowsAsync<InvalidOperationException>(() => Repository(database).DeleteInvoice(1));
            // Invoice 4 is sent, not rejected, so it cannot be reopened.
            await Assert.ThrowsAsync<InvalidOperationException>(() => Repository(database).ReopenInvoice(4));
            // Reopening returns the id of a new open copy with both positions and the diagnosis
            // entry, while the rejected invoice keeps its state.
            var copy = database.Invoice(await Repository(database).ReopenInvoice(5));
            Assert.Equal((InvoiceStatusType.Open, 2, 1, InvoiceStatusType.Rejected),
                (copy.State, copy.InvoicePositions.Count, copy.DiagnosisEntries.Count, rejected.State));
            // The copy's two positions are stored as rows of their own.
            Assert.Equal(database.Rows.OfType<InvoicePosition>().Count(p => p.Invoice == copy), 2);
        }

        [Fact]
        public async Task ValidationGivesTheWarningsOfTheRulesSevereFirstAndOkWhenNoneApplies()
        {
            var valid = Invoice(1, new InvoiceStatusOpen());
            var faulty = Invoice(2, new InvoiceStatusOpen());
            // The faulty invoice has the colleague as biller, no billing mode, the UVG law, no
            // treatment reason and no diagnosis.
            faulty.Biller = _colleague;
            faulty.BillingMode = null;
            faulty.BillingLaw = BillingLawType.Uvg.Value;
            faulty.TreatmentReasonType = null;
            faulty.DiagnosisEntries.Clear();
            var noPositions = Invoice(3, new InvoiceStatusOpen());
            noPositions.InvoicePositions.Clear();
            var repository = Repository(Database(valid, faulty, noPositions));
            Func<string, string> text = key => Strings.Singleton.ResourceManager.GetString(key);
            // Projects warnings to (type, title, text) tuples so that whole lists compare by value
            // and in order.
            Func<IEnumerable<IWarning>, object> shown = warnings => warnings.Select(w => ((int)w.WarningType, ((Warning)w).Title, ((Warning)w).Text)).ToList();

            // A valid invoice gives a single OK warning.
            Assert.Equal(shown(new[] { new Warning(WarningType.Ok, text("OK"), text("OK")) }), shown(await repository.Validate(1, "de")));
            // These change the shared entity objects, so the repository sees them in the next
            // validations.
            _drug.IsDeactivated = true;
            _insurance.AcceptsTiersPayant = false;
            // Severe warnings come before notices, and each unavailable service is named by its
            // code.
            Assert.Equal(shown(new[]
            {
                new Warning(WarningType.Severe, text("NoBillerSelected"), text("Biller")),
                new Warning(WarningType.Severe, text("Mandatory"), text("BillingMode")),
                new Warning(WarningType.Severe, text("ServiceNotAvailable"), _tarmed.Code), // no UVG tax point value
                new Warning(WarningType.Severe, text("ServiceNotAvailable"), _drug.Code),
                new Warning(WarningType.Severe, text("InsuranceDoesNotProvide"), text("Insurance")),
                new Warning(WarningType.Notice, text("Mandatory"), text("TreatmentReason")),
                new Warning(WarningType.Notice, text("Mandatory"), text("Diagnosis"))
            }), shown(await repository.Validate(2, "de")));
            // Invoice 3 has no positions, and with tiers payant refused by the insurance only
            // tiers garant is allowed.
            Assert.Equal(shown(new[]
            {
                new Warning(WarningType.Severe, text("EmptyList"), text("InvoicePositions")),
                new Warning(WarningType.Severe, text("AllowOnlyTiersGarant"), text("Insurance"))
            }), shown(await repository.Validate(3, "de")));
            _patient.PatientInsurances.Clear();
            // With no cover left, the patient is reported as not insured.
            Assert.Contains((2, text("Insurance"), text("PatientNotInsured")), (IEnumerable<(int, string, string)>)shown(await repository.Validate(3, "de")));
        }

        [Fact]
        public async Task PrintingWritesThePricedInvoiceIntoItsFolderAndSendsItAsPrinted()
        {
            var open = Invoice(1, new InvoiceStatusOpen());
            // The prices are set to 0 so that the test shows printing prices the positions again.
            open.InvoicePositions.ToList().ForEach(p => p.Price = 0);
            var database = Database(open);

            var path = await Repository(database).PrintInvoice(1, "de");

            // The PDF is written to Invoices/<id>/<id>.pdf under the patient files folder, which
            // InvoiceFolder also gives.
            Assert.Equal(Path.Combine(_base, "Patienten", "Invoices", "1", "1.pdf"), path);
            Assert.Equal(Path.GetDirectoryName(path), AccountingRepository.InvoiceFolder(_config, 1));
            using (var document = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                Assert.Equal(1, document.PageCount);
            // Repriced: 15.2 and 10.05, for an invoice total of 25.25.
            Assert.Equal((15.2m, 10.05m, 25.25m), (open.InvoicePositions.First().Price, open.InvoicePositions.Last().Price, open.Price));
            var sent = (InvoiceStatusSent)open.CurrentState;
            // A Sent state records printing, the amount, the file as Url, the signed-in user 1 and
            // insurance 20.
            Assert.Equal((InvoiceSendType.Print, 25.25m, path, 1, (int?)20), (sent.InvoiceSendType, sent.Amount, sent.Url, sent.UserId, sent.InsuranceId));
            // The invoice is no longer open, so it cannot be printed again.
            await Assert.ThrowsAsync<InvalidOperationException>(() => Repository(database).PrintInvoice(1, "de"));
        }

        [Fact]
        public async Task SendingAndRemindingHandTheInvoiceToTheIntermediaryAndAnInvalidOneBecomesIncorrect()
        {
            var open = Invoice(1, new InvoiceStatusOpen());
            var invalid = Invoice(2, new InvoiceStatusOpen());
            invalid.BillingMode = null;
            var database = Database(open, invalid);
            // Without a MediData configuration, sending is refused.
            await Assert.ThrowsAsync<InvalidOperationException>(() => Repository(database).SendInvoice(1, "fr"));
            _config.AccountingConfig.ServerConfig.MediDataConfig = new MediDataConfig();
            var outbox = Path.Combine(_base, "Outbox", "MediData");

            // Sends both invoices, then reminds invoice 1 twice.
            await Repository(database).SendInvoice(1, "fr");
            await Repository(database).SendInvoice(2, "fr");
            await Repository(database).RemindInvoice(1, "fr");
            await Repository(database).RemindInvoice(1, "fr");

            var sent = open.States.OfType<InvoiceStatusSent>().Single();
            Assert.Equal((InvoiceSendType.Electronic, Path.Combine(outbox, "1.pdf"), 25.25m), (sent.InvoiceSendType, sent.Url, sent.Amount));
            // The file in the outbox holds the same bytes as the PDF in the invoice folder.
            Assert.Equal(File.ReadAllBytes(Path.Combine(AccountingRepository.InvoiceFolder(_config, 1), "1.pdf")), File.ReadAllBytes(sent.Url));
            // Each reminder writes its own file, numbered by its reminder level.
            Assert.Equal(new[] { "1.pdf", "1_Reminder1.pdf", "1_Reminder2.pdf" }, Directory.GetFiles(outbox).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal((InvoiceStatusType.Reminded, 2), (open.State, ((InvoiceStatusReminded)open.CurrentState).ReminderLevel));
            // The invalid invoice is not sent but becomes Incorrect, and its reason names the
            // missing billing mode.
            Assert.Equal(InvoiceStatusType.Incorrect, invalid.State);
            Assert.Contains(Strings.Singleton.ResourceManager.GetString("BillingMode"), invalid.CurrentState.Reason);
            // An incorrect invoice cannot be reminded.
            await Assert.ThrowsAsync<InvalidOperationException>(() => Repository(database).RemindInvoice(2, "fr"));
        }

        [Fact]
        public async Task PaymentsAreBookedOnSentOrRemindedInvoicesOnlyAndListedPagedWithTheirDifference()
        {
            var sent = Invoice(1, new InvoiceStatusOpen(), new InvoiceStatusSent { Amount = 25.25m });
            var reminded = Invoice(2, new InvoiceStatusSent { Amount = 30 }, new InvoiceStatusReminded());
            var open = Invoice(3, new InvoiceStatusOpen());
            var database = Database(sent, reminded, open);
            var factory = new EntityFactory();
            // Makes an ESR-read payment of an amount for an invoice, dated a number of days after
            // Day.
            Func<int, decimal, int, IInvoiceStatusPaid> payment = (id, amount, day) =>
            {
                var paid = factory.Create<IInvoiceStatusPaid>();
                paid.InvoiceId = id;
                paid.Amount = amount;
                paid.Date = Day.AddDays(day);
                paid.ReadType = BookingReadingType.Esr;
                return paid;
            };

            // Invoices 1 and 2 are booked; the open invoice 3, the unknown invoice 9 and a second
            // payment for the now paid invoice 1 are not, so booked is 2.
            var booked = await Repository(database).BookInvoices(new[] { payment(1, 25.25m, 1), payment(2, 20, 2), payment(3, 5, 3), payment(9, 5, 4), payment(1, 25.25m, 5) });

            Assert.Equal(2, booked);
            Assert.Equal((InvoiceStatusType.Paid, InvoiceStatusType.Paid, InvoiceStatusType.Open), (sent.State, reminded.State, open.State));
            // With a page size of 1, the two bookings fill two pages.
            var all = await Repository(database).GetBookingSummary(new InvoiceBookingFilter { PageSize = 1, PageIndex = 0 });
            var booking = all.Bookings.Single();
            // Invoice 2 paid 20 of the 30 sent, a difference of -10.
            Assert.Equal((2, 0, 2, -10m, "fm", _patient.FullName), (all.TotalPages, all.CurrentPage, booking.InvoiceNumber, booking.PaymentDifference,
                ((InvoiceBooking)booking).User, ((InvoiceBooking)booking).Patient));
            // Only the booking without a difference (invoice 1, 25.25 of 25.25) remains, and the
            // upper-case name still matches the patient.
            var differing = await Repository(database).GetInvoiceBookings(new InvoiceBookingFilter { PageSize = 100, PaymentDifference = false, PatientName = "MÜSTER" });
            Assert.Equal(new[] { 1 }, differing.Bookings.Select(b => b.InvoiceNumber));
        }

        [Fact]
        public async Task EmergencyFlatRatesAreAddedOnTheDayByItsProvider()
        {
            var open = Invoice(1, new InvoiceStatusOpen());
            var flatRate = new Service { Id = 5, Code = EmergencyFlatRateType.B.DisplayName, StandardAmount = 1, Type = ServiceType.Tarmed.Value };
            var other = new Service { Id = 6, Code = EmergencyFlatRateType.A.DisplayName, StandardAmount = 1 };
            var database = Database(open);
            database.Rows.AddRange(new[] { flatRate, other });

            // Only the service whose code is flat rate B is added, not the one with the code of A.
            await Repository(database).GenerateEmergencyInvoicePositions(1, Day, EmergencyFlatRateType.B);

            var added = open.InvoicePositions.Single(p => p.Service == flatRate);
            // The position is dated Day, provided by the signed-in doctor with an amount of 1, and
            // stored exactly once with a positive id.
            Assert.Equal((Day, (Staff)_doctor, 1m, 1), (added.Date, added.ServiceProvider, added.Amount, open.InvoicePositions.Count(p => p.Id > 0 && p.ServiceId == 5)));
        }

        [Fact]
        public async Task ServicesAreSearchedListedAndDeletableWhenUnusedAndSuggestedByUse()
        {
            var unused = new Service { Id = 7, Code = "0050", Type = ServiceType.Custom.Value, ServiceTexts = new List<ServiceText> { new ServiceText { Language = "de", Text = "Milch" } } };
            var drop = new ServiceBuilder().Drug().With(s => s.Id = 8).With(s => s.Purpose = ServicePurpose.Drop.Value).WithTexts().Get();
            var icd = new DiagnosisBuilder().WithIcd10().With(d => d.Id = 9).Get();
            var database = Database(Invoice(1, new InvoiceStatusOpen()));
            database.Rows.AddRange(new object[] { unused, drop, icd });
            var repository = Repository(database);

            // The search term in capitals still finds the TARMED service.
            Assert.Equal(new object[] { _tarmed }, await repository.SearchTarmedServices("ERSTE"));
            Assert.Equal(new object[] { _drug, drop }, await repository.ServiceSmartSearch("diamox"));
            Assert.Equal(new object[] { unused }, await repository.ServiceSmartSearch("milch"));
            // The edit list holds the custom service and the drugs, but not the TARMED service.
            Assert.Equal(new object[] { unused, _drug, drop }, await repository.GetServicesForEdit());
            Assert.Equal(new object[] { _drug }, await repository.GetInjectableDrugs());
            Assert.Equal(new object[] { drop }, await repository.GetDropDrugs());
            // Drug 2 is used on an invoice and cannot be deleted; the unused service 7 can.
            Assert.Equal((false, true), (await repository.CanDeleteService(2), await repository.CanDeleteService(7)));
            // The TI chapter P finds the builder's diagnosis but not the ICD-10 one.
            Assert.Equal(new object[] { _diagnosis }, await repository.GetDiagnosesForTypeAndChapter(DiagnosisType.TiCode, TiChapterType.P));
            // The suggestions are the services used on patient 3's invoice.
            Assert.Equal(new object[] { _tarmed, _drug }, await repository.GetSuggestionsForPatient(3));
        }

        [Fact]
        public async Task BlocksAreReorderedForTheirUserAndFavouritesAreTheUsers()
        {
            var first = new InvoiceBlockUser { Id = 1, UserId = 1, Position = 0 };
            var second = new InvoiceBlockUser { Id = 2, UserId = 1, Position = 1 };
            var eyes = new InvoiceBlock { Id = 1, Name = "Visus", Entries = new List<InvoiceBlockUser> { first } };
            var laser = new InvoiceBlock { Id = 2, Name = "Laser", Entries = new List<InvoiceBlockUser> { second } };
            var mine = new InvoiceFavourite { Id = 1, StaffId = 1, Service = _tarmed, ServiceId = 1 };
            var others = new InvoiceFavourite { Id = 2, StaffId = 2, Service = _drug, ServiceId = 2 };
            var database = new InMemoryContextFactory(eyes, laser, first, second, mine, others);

            // The blocks are not listed in the order of their entries' positions: Laser's entry
            // has position 1 yet comes first.
            Assert.Equal(new object[] { laser, eyes }, await Repository(database).GetInvoiceBlocksForEdit());
            await Repository(database).UpdateBlockOrder(new[] { new BlockPositionUpdate { BlockUserId = 1, Position = 1 }, new BlockPositionUpdate { BlockUserId = 2, Position = 0 } });
            // The positions are swapped and saved, so the entry no longer counts as changed.
            Assert.Equal((1, 0, false), (first.Position, second.Position, first.IsChanged));
            // Only favourites of staff 1 are returned.
            Assert.Equal(new object[] { mine }, await Repository(database).GetInvoiceFavouritesForEdit(1));
        }

        [Fact]
        public async Task ACancelledBlockIsAsLoadedWithoutItsNewPositionAndItsNextEditCounts()
        {
            var block = new InvoiceBlock { Id = 1, Name = "Visus", Entries = new List<InvoiceBlockUser>(), InvoiceBlockPositions = new List<InvoiceBlockPosition>() };
            var repository = Repository(new InMemoryContextFactory(block));
            await repository.GetInvoiceBlocksForEdit();
            var position = new InvoiceBlockPosition { Service = _drug, ServiceId = 2 };
            block.AddBlockPosition(position);
            repository.Add(position);
            block.Name = "Laser";

            // Cancel restores the loaded name and drops the added position.
            repository.Cancel();

            Assert.Equal(("Visus", 0, false), (block.Name, block.InvoiceBlockPositions.Count, repository.HasChanges()));
            block.Name = "Laser";
            // After the cancel, a new edit counts as a change again.
            Assert.True(repository.HasChanges());
        }

        [Fact]
        public async Task ATickedDiagnosisIsNoChangeToSave()
        {
            var repository = Repository(Database());
            var diagnosis = (await repository.GetDiagnosesForTypeAndChapter(null, null)).Single();

            // Ticking a diagnosis changes no stored value, so there is nothing to save.
            diagnosis.IsSelected = true;

            Assert.False(repository.HasChanges());
        }

        [Fact]
        public async Task AnInvoiceDroppedOnPaidIsProcessedNow()
        {
            var invoice = Invoice(1, new InvoiceStatusSent());

            await Repository(Database(invoice)).UpdateInvoiceStatus(1, InvoiceStatusType.Paid, null);

            // Moving an invoice to Paid stamps the new state's process date with today.
            Assert.Equal(DateTime.Today, ((InvoiceStatusPaid)invoice.CurrentState).ProcessDate.Date);
        }

        [Fact]
        public async Task StatisticsCountTheBillersPositionsByProviderTheDrugsAndThisMonthsStates()
        {
            var billed = Invoice(1, new InvoiceStatusSent());
            Position(billed, _tarmed, _colleague, 1, 7.6m);
            // The doctor's own drug is dated the day after Day, outside the statistics range but
            // inside the drug statistics range.
            Position(billed, _drug, _doctor, 1, 10.05m).Date = Day.AddDays(1);
            var deleted = Invoice(2, new InvoiceStatusDeleted());
            var othersInvoice = Invoice(3, new InvoiceStatusSent());
            othersInvoice.BillerId = 4;
            var today = DateTime.Today;
            // States dated today fall into this month's statistics; the others stay at Day unless
            // set.
            var rejected = Invoice(4, new InvoiceStatusSent { Date = today }, new InvoiceStatusRejected { Date = today });
            var reminded = Invoice(5, new InvoiceStatusSent { Date = today.AddYears(-1) }, new InvoiceStatusReminded { ReminderLevel = 2 });
            var failed = Invoice(6, new InvoiceStatusError { Date = today });
            foreach (var invoice in new[] { rejected, reminded, failed })
                invoice.InvoicePositions.Clear();
            var repository = Repository(Database(billed, deleted, othersInvoice, rejected, reminded, failed));

            // For doctor 1 on Day: own TARMED 15.2, the assistant's drug 10.05, biller total
            // 25.25, the colleague's TARMED 7.6, and a total of 25.25 + 7.6 = 32.85. The deleted
            // invoice and the one billed by 4 add nothing.
            var statistic = (BillingStatistic)await repository.GetBillingStatisticForDoctor(1, Day, Day);
            Assert.Equal((_doctor.FullName, 15.2m, 10.05m, 25.25m, 7.6m, 32.85m),
                (statistic.BillerName, statistic.AmountPersonalTarmed, statistic.AmountNonDoctorsDrugs, statistic.AmountBillerTotal,
                    statistic.AmountOtherDoctorsTarmed, statistic.AmountTotalTotal));
            Assert.Equal((_assistant.FullName, 10.05m), (statistic.NonDoctorDetail.Single().Name, statistic.NonDoctorDetail.Single().Drugs));
            Assert.Equal(_colleague.FullName, statistic.OtherDoctorDetail.Single().Name);
            // From Day to Day + 1, the drug is counted twice: the assistant's on Day and the
            // doctor's on the next day.
            var drugs = (await repository.GetDrugStatistic(new[] { 1 }, Day, Day.AddDays(1), "de")).Single();
            Assert.Equal((_drug.ServiceTexts.First(t => t.Language == "de").Text, 2m), (drugs.DrugName, drugs.Amount));

            var month = (InvoiceStatistic)await repository.GetInvoiceStatistic();
            // One invoice each failed, was rejected and was reminded; the reminder at level 2
            // counts as more than once.
            Assert.Equal((1, 1, 1, 1), (month.AmountFailed, month.AmountRejected, month.AmountReminded, month.AmountRemindedMoreThanOnce));
            var day = month.DayStatistics.Single(d => d.Day == today);
            // Today has one successful send (invoice 4's), one failure and one rejection, all of
            // biller "fm".
            Assert.Equal((1, 1, 1, "fm"), (day.Successful, day.Failure, day.Rejected, day.BillerStatistic.Single().BillerToken));
        }
    }
}
