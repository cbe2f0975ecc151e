using Belvinix.Common.Data.BusinessEngines;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Repositories;
using Ninject.Modules;

namespace Belvinix.DataAccess.Ninject
{
    /// <summary>
    /// Binds the data access: a repository per screen (each its own unit of work), one cache and
    /// one insurance card store for the program, the entity factory and the business engines.
    /// </summary>
    public class DataAccessModule : NinjectModule
    {
        public override void Load()
        {
            Bind<BelvinixContextFactory>().ToSelf().InSingletonScope();
            Bind<IEntityFactory>().To<EntityFactory>().InSingletonScope();
            Bind<IUserRepository>().To<UserRepository>();
            Bind<ISettingsRepository>().To<SettingsRepository>();
            Bind<ICacheRepository>().To<CacheRepository>().InSingletonScope();
            Bind<IInsuranceCardRepository>().To<InsuranceCardRepository>().InSingletonScope();

            // Agenda and accounting.
            Bind<IAgendaRepository>().To<AgendaRepository>();
            Bind<IAccountingRepository>().To<AccountingRepository>();

            Bind<IAccountingBusinessEngine>().To<AccountingBusinessEngine>();
            Bind<IAgendaBusinessEngine>().To<AgendaBusinessEngine>();
            Bind<IConsultationOphtBusinessEngine>().To<ConsultationOphtBusinessEngine>();
            Bind<IPatientBusinessEngine>().To<PatientBusinessEngine>();
        }
    }
}
