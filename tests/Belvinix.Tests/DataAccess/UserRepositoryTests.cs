using System;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.DataAccess;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.DataAccess
{
    public class UserRepositoryTests
    {
        [Fact]
        public async Task ActiveUsersOfEachKindForThePickersAndAllUsersForTheAdministration()
        {
            var doctor = new DoctorBuilder().Get();
            var assistant = new AssistantBuilder().With(a => a.Id = 2).With(a => a.IsInactive = true).Get();
            var user = new UserBuilder().With(u => u.Id = 3).Get();
            var section = new DignitySectionBuilder().Get();
            var repository = new UserRepository(new InMemoryContextFactory(doctor, assistant, user, section));

            // The assistant is inactive and the plain user is not staff, so only the doctor is
            // left.
            Assert.Equal(new object[] { doctor }, await repository.GetAllActive<IStaff>());
            Assert.Equal(new object[] { doctor }, await repository.GetAllActive<IDoctor>());
            Assert.Equal(new object[] { doctor, user }, await repository.GetAllActive<IUser>());
            // The administration list keeps inactive users.
            Assert.Equal(new object[] { doctor, assistant, user }, await repository.GetUsersForEdit());
            Assert.Equal(new object[] { section }, await repository.GetDignitySectionsForEdit());
        }

        [Fact]
        public async Task AUsersUndoneTodosAndTickingOneStoresIt()
        {
            var open = new TodoBuilder().WithUserId(1).With(t => t.Id = 1).Get();
            var done = new TodoBuilder().WithUserId(1).With(t => t.Id = 2).With(t => t.IsDone = true).Get();
            var others = new TodoBuilder().WithUserId(2).With(t => t.Id = 3).Get();
            var database = new InMemoryContextFactory(open, done, others);

            Assert.Equal(new object[] { open }, await new UserRepository(database).GetUndoneTodosForUser(1));
            await new UserRepository(database).TickTodo(1);
            Assert.True(open.IsDone && !open.IsChanged);
            Assert.Empty(await new UserRepository(database).GetUndoneTodosForUser(1));
            Assert.Same(done, await new UserRepository(database).GetTodoForEdit(2));
        }

        [Fact]
        public async Task APasswordIsStoredAsASaltedHashAndChecksOnlyWithItself()
        {
            var doctor = new DoctorBuilder().Get();
            var repository = new UserRepository(new InMemoryContextFactory(doctor));

            doctor.Password = await repository.Hash("geheim");
            doctor.StatisticsPassword = await repository.Hash("statistik");

            // the form and the salt and hash lengths of the builders' stored passwords
            Func<string, object> form = stored =>
            {
                var parts = stored.Split('.');
                // The first three parts are compared as they are, and parts 3 and 4 only by their
                // Base64-decoded lengths, since their bytes differ per hash.
                return (string.Join(".", parts.Take(3)), Convert.FromBase64String(parts[3]).Length, Convert.FromBase64String(parts[4]).Length);
            };
            Assert.Equal(form(new DoctorBuilder().Get().Password), form(doctor.Password));
            // Hashing the same password again gives a different string, so each hash gets its own
            // salt.
            Assert.NotEqual(doctor.Password, await repository.Hash("geheim"));
            Assert.True(await repository.CheckPassword(1, "geheim"));
            // Each check uses only its own stored field, so the other password fails.
            Assert.False(await repository.CheckPassword(1, "statistik"));
            Assert.True(await repository.CheckStatisticsPassowrd(1, "statistik"));
            Assert.False(await repository.CheckStatisticsPassowrd(1, "geheim"));
        }
    }
}
