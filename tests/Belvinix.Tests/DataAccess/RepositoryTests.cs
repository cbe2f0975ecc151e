/*
 * Tests the unit of work that repositories share, mostly through UserRepository over an in-memory
 * store. Loaded entities start unchanged. Edits, additions and removals stay pending until Save,
 * Cancel or Recycle. Operations started together wait their turn on the context, and adding an
 * entity that refers to a copy of a loaded one swaps in the loaded instance. The last test uses a
 * real EF context through a PatientRepository subclass that attaches entities and reads their EF
 * state.
 */
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;
using Belvinix.DataAccess;
using Moq;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    /// <summary>
    /// The unit of work behind every repository, through the user repository.
    /// </summary>
    public class RepositoryTests
    {
        [Fact]
        public async Task LoadedEntitiesAreUnchangedAndAnEditCountsUntilSavedOrCancelled()
        {
            var doctor = new DoctorBuilder().Get();
            var repository = new UserRepository(new InMemoryContextFactory(doctor));

            var loaded = await repository.Get<IDoctor>(1);

            // The in-memory store hands back the seeded instance itself, so checks on doctor see
            // the repository's entity.
            Assert.Same(doctor, loaded);
            Assert.False(doctor.IsChanged || doctor.Address.IsChanged || repository.HasChanges());
            loaded.Token = "xy";
            Assert.True(repository.HasChanges());
            repository.Cancel();
            // Cancel restores the builder's original token.
            Assert.Equal("fm", doctor.Token);
            Assert.False(doctor.IsChanged || repository.HasChanges());

            (await repository.Get<IUser>(1)).Token = "xy";
            // The same row, reached through IUser; Save then clears the change flags.
            await repository.Save();
            Assert.False(doctor.IsChanged || repository.HasChanges());
            // A missing id gives null rather than an exception.
            Assert.Null(await repository.Get<IUser>(2));
        }

        [Fact]
        public async Task AdditionsAndRemovalsAreStoredOnlyBySave()
        {
            var database = new InMemoryContextFactory(new UserBuilder().Get());
            var repository = new UserRepository(database);
            var todo = new EntityFactory().Create<ITodo>();

            repository.Add(todo);

            Assert.True(repository.HasChanges());
            // Added but unsaved entities are not returned by queries.
            Assert.Empty(await repository.GetAll<ITodo>());
            await repository.Save();
            Assert.False(repository.HasChanges());
            Assert.Same(todo, Assert.Single(await new UserRepository(database).GetAll<Todo>()));
            Assert.Equal(2, todo.Id);

            repository.Remove(todo);
            Assert.True(repository.HasChanges());
            repository.Recycle();
            Assert.False(repository.HasChanges());
            Assert.Single(await repository.GetAll<ITodo>());
            repository.Remove(todo);
            await repository.Save();
            Assert.Empty(await repository.GetAll<ITodo>());
        }

        [Fact]
        public async Task OperationsStartedTogetherTakeTurnsOnTheContext()
        {
            var user = new HeldUser { Id = 1 };
            var repository = new UserRepository(new InMemoryContextFactory(user));
            // Closed only after seeding, just before the two operations below.
            user.Gate.Reset();

            var loading = repository.Get<IUser>(1);
            // Started while the load is held at the gate, so Save has to wait for the context.
            var saving = repository.Save();

            Assert.False(saving.IsCompleted);
            // Opening the gate lets the load finish, after which the save runs.
            user.Gate.Set();
            await saving;
            Assert.Same(user, await loading);
        }

        /// <summary>
        /// A user whose id is read only while the gate is open, so a query that reads it runs on
        /// until then.
        /// </summary>
        private class HeldUser : User
        {
            /// <summary>
            /// Starts set, so seeding and any read outside the held test pass straight through.
            /// </summary>
            public ManualResetEventSlim Gate { get; } = new ManualResetEventSlim(true);

            public override int Id
            {
                get
                {
                    Gate.Wait();
                    return base.Id;
                }
                set { base.Id = value; }
            }
        }

        [Fact]
        public async Task AStoredEntityLoadedElsewhereGivesWayToTheUnitsOwnCopy()
        {
            var repository = new UserRepository(new InMemoryContextFactory(new UserBuilder().Get()));
            var own = await repository.Get<IUser>(1);
            var todo = new Todo { Creator = (User)own.Copy() };

            repository.Add(todo);

            // Add replaced the copied creator with the instance this unit already loaded for user
            // 1.
            Assert.Same(own, todo.Creator);
        }

        /// <summary>
        /// On EF's own change tracker: a context as the factory makes it, which builds its model
        /// with no server (see OfflineSqlServer).
        /// </summary>
        [Fact]
        public async Task ACancelledRemovalPutsTheChildBackAndLeavesBothAsLoaded()
        {
            // Mock.Of with a predicate makes GetConfig return this config.
            var factory = new BelvinixContextFactory(Mock.Of<IConfigService<BelvinixConfig>>(s => s.GetConfig() == new BelvinixConfig { ServerAddress = "localhost" }));
            var repository = new AttachingRepository(factory);
            var cover = new PatientInsurance { Id = 2, PatientId = 1 };
            var patient = new Patient { Id = 1, PatientInsurances = new ObservableCollection<PatientInsurance> { cover } };
            cover.Patient = patient;
            // Attach registers the patient and its insurance as if loaded, so both start
            // Unchanged.
            await repository.Attach(patient);

            // The removal goes through the repository, so Cancel can undo it.
            patient.RemovePatientInsurance(cover, repository);
            repository.Cancel();

            Assert.Same(cover, patient.PatientInsurances.Single());
            Assert.Equal((EntityState.Unchanged, EntityState.Unchanged), (repository.StateOf(patient), repository.StateOf(cover)));
            Assert.False(repository.HasChanges());
        }

        /// <summary>
        /// Takes in an entity as if it had loaded it.
        /// </summary>
        private class AttachingRepository : PatientRepository
        {
            /// <summary>
            /// Only the factory is passed; the two other dependencies are null, as these tests
            /// reach just the context.
            /// </summary>
            public AttachingRepository(BelvinixContextFactory factory)
                : base(factory, null, null)
            {
            }

            /// <summary>
            /// LoadOne runs the attach on the repository's context as it would a query.
            /// </summary>
            public Task<T> Attach<T>(T entity) where T : Entity => LoadOne(c => c.Set<T>().Attach(entity));

            public EntityState StateOf(Entity entity) => Context.Entry(entity).State;
        }
    }
}
