/*
 * Tests logging in, through the login view model and through AuthService directly, against a user
 * repository mock that knows user "fm" with id 5 and password "secret", plus one case on a real
 * UserRepository over an in-memory context. A successful login through the view model saves the
 * entered server address, gives the cache the PSM name and builds it for the user, shows the main
 * window, closes the dialog with a true result and clears the password. The AuthService tests
 * count AuthenticationChanged: failed logins raise nothing, while login, logout and token
 * injection each raise it once.
 */
using System.Threading.Tasks;
using Belvinix.Client.Modules.UserModule.ViewModels;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Ninject;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Services;
using Belvinix.DataAccess;
using Belvinix.Tests.Common;
using Belvinix.Tests.DataAccess;
using Moq;
using Ninject;
using TestData.Builders;
using Xunit;

namespace Belvinix.Tests.Shell
{
    /// <summary>
    /// The tests bind into a kernel that AuthService reaches, so they run one after another with
    /// the other kernel tests.
    /// </summary>
    [Collection(KernelCollection.Name)]
    public class LoginTests
    {
        private readonly Mock<IUserRepository> _users = new Mock<IUserRepository>();
        /// <summary>
        /// The only user the mock knows; its id 5 links the name lookup to the CheckPassword setup.
        /// </summary>
        private readonly IUser _user = Mock.Of<IUser>(u => u.Id == 5);

        /// <summary>
        /// Every setup is placed on the shared mock before it is bound, so code resolving the
        /// repository sees "fm" and "secret" at once.
        /// </summary>
        private KernelScope Scope()
        {
            var scope = new KernelScope();
            _users.Setup(u => u.Get("fm")).ReturnsAsync(_user);
            _users.Setup(u => u.CheckPassword(5, "secret")).ReturnsAsync(true);
            scope.Kernel.Bind<IUserRepository>().ToConstant(_users.Object);
            return scope;
        }

        [Fact]
        public void ALoginSavesTheServerAddressBuildsTheUsersCacheAndOpensTheMainWindow()
        {
            using (var scope = Scope())
            {
                var cache = new Mock<ICacheRepository>();
                var config = new Mock<IConfigService<BelvinixConfig>>();
                config.Setup(c => c.GetConfig()).Returns(() => new BelvinixConfig());
                var bootstrapper = new Mock<IBootstrapper>();
                scope.Kernel.Bind<ICacheRepository>().ToConstant(cache.Object);
                // As a singleton, the AuthService handed to the view model is the same one checked
                // for the authenticated user at the end.
                scope.Kernel.Bind<IAuthService>().To<AuthService>().InSingletonScope();
                scope.Kernel.Bind<IBootstrapper>().ToConstant(bootstrapper.Object);
                var vm = new LoginVM(cache.Object, scope.Kernel.Get<IAuthService>(), new Mock<ILanguageService>().Object, config.Object);
                // Stays null unless CloseRequested is raised, so the assertion also proves the
                // event fired.
                bool? closed = null;
                vm.CloseRequested += (s, e) => closed = e.DialogResult;
                vm.Username = "fm";
                vm.Password = "secret";
                // This entered value is expected in the saved configuration as ServerAddress.
                vm.ServerIp = "db.praxis";
                vm.PsmName = "Empfang";

                // The command is not awaited, and the checks right after it rely on the login
                // having finished.
                vm.LoginCommand.Execute(null);

                config.Verify(c => c.SaveConfig(It.Is<BelvinixConfig>(b => b.ServerAddress == "db.praxis")));
                cache.VerifySet(c => c.PsmMachine = "Empfang");
                cache.Verify(c => c.BuildCache(5), Times.Once);
                bootstrapper.Verify(b => b.ShowMainWindow(), Times.Once);
                Assert.True(closed);
                Assert.Equal("", vm.Password);
                Assert.Same(_user, scope.Kernel.Get<IAuthService>().AuthenticatedUser);
            }
        }

        [Fact]
        public async Task AnUnknownUserOrAWrongPasswordIsRefused()
        {
            // The scope is needed only for the repository binding that Scope adds to it.
            using (Scope())
            {
                // Looked up by id when a token is injected for user 8.
                _users.Setup(u => u.Get<IUser>(8)).ReturnsAsync(Mock.Of<IUser>(u => u.Id == 8));
                // Constructed with no arguments, so the repository it uses is the mock that Scope
                // bound.
                var auth = new AuthService();
                var changes = 0;
                auth.AuthenticationChanged += (s, e) => changes++;

                // "niemand" has no setup, so the mock returns no user and the login fails before
                // any password check.
                Assert.False(await auth.Login("niemand", "secret"));
                Assert.False(await auth.Login("fm", "falsch"));
                Assert.False(auth.IsAuthenticated);
                Assert.Equal(0, changes);

                Assert.True(await auth.Login("fm", "secret"));
                await auth.Logout();
                Assert.Null(auth.AuthenticatedUser);
                auth.InjectToken("token", 8);
                Assert.Equal(8, auth.AuthenticatedUser.Id);
                // One change each for the successful login, the logout and the injected token; the
                // two refused logins raised none.
                Assert.Equal(3, changes);
            }
        }

        [Fact]
        public async Task AnEmptyPasswordFieldIsAFailedLogin()
        {
            using (var scope = new KernelScope())
            {
                // A real UserRepository over an in-memory context that holds this doctor.
                var doctor = new DoctorBuilder().Get();
                scope.Kernel.Bind<IUserRepository>().ToConstant(new UserRepository(new InMemoryContextFactory(doctor)));

                // A null password makes the login fail rather than throw.
                Assert.False(await new AuthService().Login(doctor.Username, null));
            }
        }
    }
}
