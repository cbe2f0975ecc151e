/*
 * Builds a kernel with mocked repositories, cache, dialogs and services, the real accounting
 * business engine, a logged-in doctor with Id 3, and invoice 5 of patient 8. While the scope
 * lives, it installs a recording SynchronizationContext. Dispose restores the previous context,
 * disposes the kernel, and only then throws the recorded errors as an AggregateException. Because
 * of this order, the test's state is undone even when the scope fails the test. OpenEditor drives
 * the invoice editor through the same navigation parameters the program passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Accounting;
using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Enums;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Belvinix.Tests.Common;
using Microsoft.Practices.Prism.Regions;
using Moq;
using TestData.Builders;

namespace Belvinix.Tests.Accounting
{
    /// <summary>
    /// The kernel as the program joins the accounting module: mocked repositories and dialogs, the
    /// real business engine, a logged-in doctor and invoice 5 of patient 8 to edit.
    /// </summary>
    internal sealed class EditorScope : IDisposable
    {
        private readonly KernelScope _kernel = new KernelScope();
        private readonly RecordingContext _context = new RecordingContext();
        /// <summary>
        /// This is captured at construction, before the constructor installs _context, so Dispose
        /// can put it back.
        /// </summary>
        private readonly SynchronizationContext _previous = SynchronizationContext.Current;

        public EditorScope()
        {
            // The commands run async void methods; what they throw reaches this context and fails
            // the test when the scope ends.
            SynchronizationContext.SetSynchronizationContext(_context);
            var kernel = _kernel.Kernel;
            // Property initializers run before the constructor body, so Repository, the other
            // mocks, User and Invoice already exist at this point.
            kernel.Bind<IAccountingRepository>().ToConstant(Repository.Object);
            kernel.Bind<IPatientRepository>().ToConstant(Patients.Object);
            kernel.Bind<ICacheRepository>().ToConstant(Cache.Object);
            kernel.Bind<IAccountingChildWindowService>().ToConstant(Dialogs.Object);
            // The engine is bound to its type, not to a constant, so the kernel builds a real one
            // each time it is resolved.
            kernel.Bind<IAccountingBusinessEngine>().To<AccountingBusinessEngine>();
            kernel.Bind<IAuthService>().ToConstant(Mock.Of<IAuthService>(a => a.AuthenticatedUser == User));
            kernel.Bind<ILanguageService>().ToConstant(Mock.Of<ILanguageService>(l => l.CurrentLanguageStringIso == "de"));
            kernel.Bind<IDocumentService>().ToConstant(Mock.Of<IDocumentService>());
            kernel.Bind<ISettingsRepository>().ToConstant(Mock.Of<ISettingsRepository>());

            // SetupProperty makes SelectedPatientId writable with a starting value of 8, the same
            // patient as Invoice.
            Patients.SetupProperty(p => p.SelectedPatientId, 8);
            Cache.Setup(c => c.AllUsers).Returns(new IUser[] { User });
            Cache.Setup(c => c.ServerConfig).Returns(new BelvinixServerConfig { AccountingConfig = new AccountingConfig() });
            // The default TI chapter is set so code reading the cached accounting setting finds a
            // value.
            Cache.Setup(c => c.AccountingSetting).Returns(new AccountingSetting { DefaultTiChapter = TiChapterType.P.Value });
            // Only Id 5 is set up, matching OpenEditor's default id.
            Repository.Setup(r => r.GetInvoiceForEdit(5)).ReturnsAsync(Invoice);
        }

        public Mock<IAccountingRepository> Repository { get; } = new Mock<IAccountingRepository>();
        public Mock<IPatientRepository> Patients { get; } = new Mock<IPatientRepository>();
        public Mock<ICacheRepository> Cache { get; } = new Mock<ICacheRepository>();
        public Mock<IAccountingChildWindowService> Dialogs { get; } = new Mock<IAccountingChildWindowService>();
        public Mock<INavigationService> Navigation => _kernel.Navigation;

        public Doctor User { get; } = new DoctorBuilder().With(d => d.Id = 3).Get();
        public Invoice Invoice { get; } = new InvoiceBuilder().With(i => i.Id = 5).With(i => i.PatientId = 8)
            .With(i => i.DiagnosisEntries = new List<DiagnosisEntry>()).Get();

        /// <summary>
        /// Navigates to the invoice editor as INavigationService.ToEditInvoice does.
        /// </summary>
        public async Task<AccountingMainVM> OpenEditor(AccountingMainAction action = AccountingMainAction.OpenInvoiceForEditing, int? id = 5)
        {
            // The default arguments open invoice 5 for editing. Other actions or ids go through
            // the same parameter names.
            var vm = BelvinixInject.Get<AccountingMainVM>();
            var parameters = new NavigationParameters();
            parameters.Add(NavigationParameterNames.AccountingMainAction, action);
            parameters.Add(NavigationParameterNames.Id, id);
            await vm.OnNavigatedToAsync(new NavigationContext(null, null, parameters));
            return vm;
        }

        /// <summary>
        /// The context is restored and the kernel disposed before any throw, so a failing scope
        /// still leaves the thread and kernel as they were.
        /// </summary>
        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(_previous);
            _kernel.Dispose();
            if (_context.Errors.Any())
                throw new AggregateException(_context.Errors);
        }
    }
}
